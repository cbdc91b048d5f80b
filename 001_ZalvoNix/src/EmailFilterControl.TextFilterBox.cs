// TextFilterBox is EmailFilterControl: that control's designer loads its resources as TextFilterBox's.
// Its callers reach the two filter texts (contains / does not contain), the caption and the change
// handler under the names below.
global using TextFilterBox = EmailFilterControl;

using System;

partial class EmailFilterControl
{
    public string ToFilterString() => GetPrimaryDescription();

    public string ToNotFilterString() => GetSecondaryDescription();

    public void FromFilterString(string value) => SetPrimaryDescription(value);

    public void FromNotFilterString(string value) => SetSecondaryDescription(value);

    public void SetDescription(string value) => FilterDescription = value;

    public string GetContainsText() => GetPrimaryDescription();

    public string GetNotContainsText() => GetSecondaryDescription();

    public void SetContainsText(string value) => SetPrimaryDescription(value);

    public void SetNotContainsText(string value) => SetSecondaryDescription(value);

    public EventHandler GetAttachmentChanged() => GetFilterChanged();

    public void SetAttachmentChanged(EventHandler value) => SetFilterChanged(value);

    public string GetTextToContain() => GetPrimaryDescription();

    public string GetTextNotToContain() => GetSecondaryDescription();

    public void SetTextToContain(string value) => SetPrimaryDescription(value);

    public void SetTextNotToContain(string value) => SetSecondaryDescription(value);

    public EventHandler GetChangedHandler() => GetFilterChanged();

    public void SetChangedHandler(EventHandler value) => SetFilterChanged(value);

    public string GetSelectedTermSourceDC() => GetPrimaryDescription();

    public string GetSelectedTermSourceDNC() => GetSecondaryDescription();

    public void SetSelectedTermSourceDC(string value) => SetPrimaryDescription(value);

    public void SetSelectedTermSourceDNC(string value) => SetSecondaryDescription(value);

    public EventHandler GetSelectedTermChanged() => GetFilterChanged();

    public void SetSelectedTermChanged(EventHandler value) => SetFilterChanged(value);
}
