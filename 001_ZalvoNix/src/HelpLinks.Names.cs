// The help links (HelpDialog, the main window's help topics) stand in VersionInfo.
global using HelpLinks = VersionInfo;
