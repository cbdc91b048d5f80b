// Names under which files of this part call DpiScaling; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The DPI helper (ScaleLength, ScaleControl, ScaleSize). (shared)
global using DpiScaler = DpiScaling;
