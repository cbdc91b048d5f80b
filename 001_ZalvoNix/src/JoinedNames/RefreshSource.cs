// Names under which files of this part call RefreshSource; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
global using dje_z4DB3KLFWR7NN4B7FWG3G8ACHE35A_ejd = RefreshSource;
