/*
 * Paints a small colored square before the text in one column of an owner-drawn ListView.
 * AttachColorColumn switches on owner drawing and hooks the header, item and subitem events. For
 * the chosen column it asks a caller-supplied selector for a color and hands painting to
 * DrawColorSwatch, which places the square and text with GetSwatchBounds and GetPadding. Cells in
 * other columns, and cells whose selector fails or returns no visible color, keep default drawing.
 * GetProfileColor can serve as a selector, yielding a profile's color only when it is shown and
 * visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes;

/// <summary>
/// Helpers for showing a colored color box inside a ListView subitem.
/// </summary>
public static class ListViewColorizer
{
    public static void AttachColorColumn(
        ListView listView,
        int columnIndex,
        Func<ListViewItem, Color?> colorSelector)
    {
        // A null list view or selector leaves the control unchanged, with no handlers and no owner
        // drawing.
        if (listView == null || colorSelector == null) return;

        listView.OwnerDraw = true;
        listView.DrawColumnHeader += (sender, e) => e.DrawDefault = true;
        listView.DrawItem += (sender, e) => { /* the row is painted per subitem in DrawSubItem */ };
        listView.DrawSubItem += (sender, e) =>
        {
            Color? color = null;
            if (e.ColumnIndex == columnIndex)
            {
                // A selector that throws is treated as returning no color, so the cell falls back
                // to default drawing instead of breaking the paint.
                try { color = colorSelector(e.Item); }
                catch { color = null; }
            }

            if (!color.HasValue || color.Value.IsEmpty || color.Value.A == 0)
            {
                // Nothing special to draw for this cell, defer to default for text.
                e.DrawDefault = true;
                return;
            }

            // The highlight is shown only when the control has focus or keeps its selection
            // visible while unfocused.
            bool isSelected =
                e.Item.Selected
                && (listView.Focused || !listView.HideSelection);
            Color foreColor = e.SubItem.ForeColor;
            Color backColor = e.SubItem.BackColor;

            DrawColorSwatch(e.Graphics,
                      e.Bounds,
                      e.SubItem.Text,
                      color.Value,
                      e.SubItem.Font ?? listView.Font,
                      isSelected,
                      listView.Focused,
                      foreColor,
                      backColor);
        };
    }

    public static void DrawColorSwatch(
        Graphics graphics,
        Rectangle bounds,
        string text,
        Color color,
        Font font,
        bool isSelected,
        bool isFocused,
        Color foreColor,
        Color backColor)
    {
        Color background;
        Color textColor;
        if (isSelected)
        {
            // A selected row in an unfocused control gets the muted Control colors instead of the
            // Highlight colors.
            background = isFocused ? SystemColors.Highlight : SystemColors.Control;
            textColor = isFocused ? SystemColors.HighlightText : SystemColors.ControlText;
        }
        else
        {
            background = backColor;
            textColor = foreColor;
        }

        using (SolidBrush backgroundBrush = new SolidBrush(background))
            graphics.FillRectangle(backgroundBrush, bounds);

        Rectangle swatch = GetSwatchBounds(bounds);
        using (SolidBrush swatchBrush = new SolidBrush(color))
            graphics.FillRectangle(swatchBrush, swatch);
        // The border is 25% darker than the fill and is shrunk by one pixel because DrawRectangle
        // reaches one pixel past the given width and height.
        using (Pen borderPen = new Pen(ControlPaint.Dark(color, 0.25f)))
            graphics.DrawRectangle(borderPen, swatch.X, swatch.Y, swatch.Width - 1, swatch.Height - 1);

        int padding = GetPadding(bounds);
        // Text begins one padding past the swatch, and its width is clamped at zero for columns
        // narrower than the swatch.
        Rectangle textBounds = new Rectangle(
            swatch.Right + padding,
            bounds.Top,
            Math.Max(0, bounds.Right - swatch.Right - padding),
            bounds.Height);
        TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;

        TextRenderer.DrawText(graphics, text ?? string.Empty, font, textBounds, textColor, flags);
    }

    public static Rectangle GetSwatchBounds(Rectangle bounds)
    {
        // For a 20 px row: size = round(11) = 11 and padding = 3, so the square is 11 px placed at
        // left+3, top+4. An 8 px row gives 4, raised to the 6 px minimum.
        int size = Math.Max(6, (int)Math.Round(bounds.Height * 0.55));
        int padding = GetPadding(bounds);
        return new Rectangle(
            bounds.Left + padding,
            bounds.Top + (bounds.Height - size) / 2,
            size,
            size);
    }

    private static int GetPadding(Rectangle bounds)
    {
        // The padding is a sixth of the height with a floor of 3 px, so a 30 px row gets 5.
        return Math.Max(3, bounds.Height / 6);
    }

    public static Color? GetProfileColor(Profile profile)
    {
        if (profile?.General == null) return null;
        if (!profile.General.ShowColor) return null;
        // An empty or fully transparent color returns null, which makes AttachColorColumn fall
        // back to default drawing.
        if (profile.General.Color.IsEmpty || profile.General.Color.A == 0) return null;
        return profile.General.Color;
    }
}
