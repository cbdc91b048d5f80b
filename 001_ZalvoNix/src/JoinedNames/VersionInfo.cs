// Names under which files of this part call VersionInfo; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The help and web links (OpenTarget, PathAlpha..PathEpsilon).
global using HelpLinks = VersionInfo;
global using HelpTargets = VersionInfo;
global using ShellLauncher = VersionInfo;
global using WebPDBIntegration = VersionInfo;
