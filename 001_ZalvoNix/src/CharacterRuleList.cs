using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The character checks of a text verification: one CharacterVerificationEditor a check, a
/// button to add one; an editor's delete button removes its check.
/// </summary>
public class CharacterRuleList : UserControl
{
    private readonly FlowLayoutPanel list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };
    private readonly Button addButton = new Button { AutoSize = true, Text = "+" };
    private bool _loading;

    public CharacterRuleList()
    {
        AutoSize = true;
        list.Controls.Add(addButton);
        Controls.Add(list);
        addButton.Click += (s, e) =>
        {
            AddEditor(new CharacterVerification());
            changedHandler?.Invoke(this, EventArgs.Empty);
        };
    }

    private EventHandler changedHandler;

    public EventHandler GetChangedHandler() => changedHandler;

    public void SetChangedHandler(EventHandler handler) => changedHandler = handler;

    [System.ComponentModel.Browsable(false)]
    public CharacterVerifications CharacterVerifications
    {
        get => new CharacterVerifications { Items = list.Controls.OfType<CharacterVerificationEditor>().Select(c => c.GetVerification()).ToList() };
        set
        {
            _loading = true;
            foreach (var editor in list.Controls.OfType<CharacterVerificationEditor>().ToList())
            {
                list.Controls.Remove(editor);
                editor.Dispose();
            }
            foreach (var item in value.Items)
            {
                AddEditor(item);
            }
            _loading = false;
        }
    }

    private void AddEditor(CharacterVerification verification)
    {
        var editor = new CharacterVerificationEditor();
        list.Controls.Add(editor);
        list.Controls.SetChildIndex(addButton, list.Controls.Count - 1);
        editor.SetVerification(verification);
        editor.SetChangedHandler((s, e) =>
        {
            if (!_loading) changedHandler?.Invoke(this, EventArgs.Empty);
        });
        editor.SetConfirmHandler((s, e) =>
        {
            list.Controls.Remove(editor);
            editor.Dispose();
            changedHandler?.Invoke(this, EventArgs.Empty);
        });
    }
}
