// Names the log filter's files use for types that stand under other names or namespaces.
global using dje_zABRXNLRV2PT7FMJVR6TTLQM5VZKEPLVHAC59M372FFYM482_ejd = LogLevelFilter;
global using ILogFilterEditor = ZalvoNix.Interfaces.ILogFilterEditor;
global using DesignSafeUserControl = PDFShared.CustomControls.DesignSafeUserControl;
