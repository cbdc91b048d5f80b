// Names under which files of this part call SubgroupListEditor; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
global using dje_zW86VX8FWFS7FF6L3E5V7ZGH6VSJC4JRAERMERKL7X8EMVP5QHCYWSTFBHGWA_ejd = SubgroupListEditor;
