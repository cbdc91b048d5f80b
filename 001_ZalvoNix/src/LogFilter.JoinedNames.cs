// The other version's name of the log filter row (IRuleCommands in Interfaces.cs names it): it means
// the program's row, LogFilterItemEditor.
global using FilterItemEditor = LogFilterItemEditor;
