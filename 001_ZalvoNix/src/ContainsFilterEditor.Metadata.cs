// The contains / does-not-contain editor, built as ContainsFilterEditor (ContainsFilterEditor.cs) beside the
// text-verification FilterEditor (FilterEditor.cs). The metadata filter panel reaches its two
// texts, its change handler and its placeholder check under these names.

using System;
using System.ComponentModel;

partial class ContainsFilterEditor
{
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string FirstFilterText
    {
        get => ContainsTemplate;
        set => ContainsTemplate = value;
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SecondFilterText
    {
        get => DoesNotContainTemplate;
        set => DoesNotContainTemplate = value;
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler Changed
    {
        get => ContentChanged;
        set => ContentChanged = value;
    }

    public bool IsFilterFieldCleared(bool extendedPlaceholders) => ValidatePlaceholders(extendedPlaceholders);

    // The attachment-name control reaches the same two texts and handler under these names.
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string FilterText { get => ContainsTemplate; set => ContainsTemplate = value; }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string FilterTextDNC { get => DoesNotContainTemplate; set => DoesNotContainTemplate = value; }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler ValueChanged { get => ContentChanged; set => ContentChanged = value; }
}
