// Names that the filter editors use for classes that already exist under another name; each name
// below stands for the one class that does the job. (The names joined to a class that a new file
// of the rule editors writes or extends stand at the top of that file.)

// The date filters of the file filter (GetFilter; ApplyFilter loads one).
global using DateFilterEditor = DateFilterPanel;
