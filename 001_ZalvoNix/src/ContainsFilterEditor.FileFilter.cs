// The contains / does-not-contain editor ContainsFilterEditor (ContainsFilterEditor.cs): the file filter panel's
// folder-path editor reaches its two texts and its change handler under these names.

using System;
using System.ComponentModel;

partial class ContainsFilterEditor
{
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string PrimaryFilter { get => ContainsTemplate; set => ContainsTemplate = value; }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SecondaryFilter { get => DoesNotContainTemplate; set => DoesNotContainTemplate = value; }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler FilterChanged { get => ContentChanged; set => ContentChanged = value; }
}
