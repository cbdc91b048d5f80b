/*
 * Shows a modal dialog with three clickable option panels and a cancel button, and returns the
 * option the user picked. Ask builds the dialog from the mismatch, shows it, and reads the stored
 * choice back after it closes. Closing the window without using a panel or the cancel button
 * leaves the initial value, Cancel. Clicking anywhere inside a panel calls Choose, which stores
 * the choice, sets DialogResult and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes._Service;

public sealed partial class ExchangeAccountChoiceDialog : Form
{
    static readonly Color NormalBackColor = SystemColors.Control;
    static readonly Color HoverBackColor = Color.FromArgb(225, 225, 225);
    static readonly Color BorderColor = Color.FromArgb(217, 217, 217);

    public ExchangeOnlineAccountChoice GetChoice()
    {
        return selectedChoice;
    }

    private void SetChoice(ExchangeOnlineAccountChoice value)
    {
        selectedChoice = value;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Runs after the constructor has set the font and filled in the texts, so the measured
        // height matches the final content.
        FitToContent();
    }

    void FitToContent()
    {
        mainLayout.PerformLayout();
        // Measuring at the current width with no height limit gives the height the wrapped labels
        // need. A result of zero or less keeps the designer height of 400.
        var height = mainLayout.GetPreferredSize(new Size(ClientSize.Width, 0)).Height;
        if (height > 0)
        {
            ClientSize = new Size(ClientSize.Width, height);
        }
    }

    public ExchangeAccountChoiceDialog(
        ExchangeOnlineAccountMismatch mismatch)
    {
        InitializeComponent();

        // The bold title fonts are derived from this font, so it must be set before that loop.
        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);

        string signedInAccount = mismatch?.SignedInAccount ?? string.Empty;
        string configuredSender = mismatch?.ConfiguredSender ?? string.Empty;

        foreach (var label in new[]
        {
            headerLabel,
            serviceTitleLabel,
            serviceDescriptionLabel,
            senderTitleLabel,
            senderDescriptionLabel,
            signedInTitleLabel,
            signedInDescriptionLabel
        })
        {
            // {0} in each resource text becomes the signed-in account and {1} the configured
            // sender. A null mismatch fills both with empty strings.
            label.Text = string.Format(label.Text, signedInAccount, configuredSender);
        }

        foreach (var label in new[] { serviceTitleLabel, senderTitleLabel, signedInTitleLabel })
        {
            label.Font = new Font(Font, FontStyle.Bold);
        }

        SetupOption(servicePanel, ExchangeOnlineAccountChoice.KeepAccount);
        SetupOption(senderPanel, ExchangeOnlineAccountChoice.SignInWithSender);
        SetupOption(signedInPanel, ExchangeOnlineAccountChoice.SendAsSignedInAccount);
    }

    public static ExchangeOnlineAccountChoice Ask(
        IWin32Window owner,
        ExchangeOnlineAccountMismatch mismatch)
    {
        using (var dialog = new ExchangeAccountChoiceDialog(mismatch))
        {
            dialog.ShowDialog(owner);
            return dialog.GetChoice();
        }
    }

    public void Choose(ExchangeOnlineAccountChoice choice)
    {
        SetChoice(choice);
        // Ask ignores this result and reads GetChoice instead.
        DialogResult = choice == ExchangeOnlineAccountChoice.Cancel ? DialogResult.Cancel : DialogResult.OK;
        Close();
    }

    void SetupOption(Panel panel, ExchangeOnlineAccountChoice choice)
    {
        panel.BackColor = NormalBackColor;
        panel.Cursor = Cursors.Hand;
        panel.Paint += (sender, e) =>
            ControlPaint.DrawBorder(e.Graphics, panel.ClientRectangle, BorderColor, ButtonBorderStyle.Solid);

        AttachHandlers(panel, panel, choice);
    }

    void AttachHandlers(Panel panel, Control control, ExchangeOnlineAccountChoice choice)
    {
        control.Click += (sender, e) => Choose(choice);
        control.MouseEnter += (sender, e) => panel.BackColor = HoverBackColor;
        control.MouseLeave += (sender, e) =>
        {
            // MouseLeave also fires when the cursor moves from the panel onto a child label. The
            // colour is reset only when the cursor is truly outside the panel.
            if (!panel.ClientRectangle.Contains(panel.PointToClient(Cursor.Position)))
            {
                panel.BackColor = NormalBackColor;
            }
        };

        // Clicks on a label go to the label, not the panel, so every descendant gets the same
        // handlers.
        foreach (Control child in control.Controls)
        {
            AttachHandlers(panel, child, choice);
        }
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        Choose(ExchangeOnlineAccountChoice.Cancel);
    }
}
