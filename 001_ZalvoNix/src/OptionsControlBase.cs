// The options dialog's name for the contract of its pages (Load, Save, IsValid).
global using OptionsControlBase = ICustomOptionsEditForm;
