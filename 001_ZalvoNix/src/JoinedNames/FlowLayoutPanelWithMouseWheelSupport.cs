// Names under which files of this part call FlowLayoutPanelWithMouseWheelSupport; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The scrolling panel that holds a section's or a task's editor (the older profile dialog's page) and keeps its scroll position.
global using SectionPanel = FlowLayoutPanelWithMouseWheelSupport;
global using EditorScrollPanel = FlowLayoutPanelWithMouseWheelSupport;
global using AutoScrollPanel = FlowLayoutPanelWithMouseWheelSupport;
