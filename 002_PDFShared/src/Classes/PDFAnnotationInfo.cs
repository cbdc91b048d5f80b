/*
 * Holds the rectangle and three text fields of one PDF annotation and renders them as a block of
 * text with one field per line, either with a label before each field or without labels and with
 * repeated values dropped. The setters turn null into an empty string and trim whitespace, so the
 * rendering methods can compare and test the fields without null checks.
 */
using System;
using Patagames.Pdf.Net.Annotations;

namespace PDFShared.Classes;

public class PDFAnnotationInfo
{
  private Patagames.Pdf.FS_RECTF rectangle;
  private string contents = string.Empty;
  private string subject = string.Empty;
  private string text = string.Empty;

  public PDFAnnotationInfo()
  {
  }

  public Patagames.Pdf.FS_RECTF Rectangle
  {
    get => this.rectangle;
    set => this.rectangle = value;
  }

  public string Contents
  {
    get => this.contents;
    set => this.contents = (value ?? string.Empty).Trim();
  }

  public string Subject
  {
    get => this.subject;
    set => this.subject = (value ?? string.Empty).Trim();
  }

  public string Text
  {
    get => this.text;
    set => this.text = (value ?? string.Empty).Trim();
  }

  /// <summary>
  /// Both variants end every emitted line with Environment.NewLine and return an empty string when
  /// all three fields are blank.
  /// </summary>
  public string GetAsString(bool includeLabels)
  {
    if (includeLabels)
      return this.GetAsStringWithLabels();
    return this.GetAsStringWithoutLabels();
  }

  private string GetAsStringWithoutLabels()
  {
    string withoutLabels = string.Empty;
    // Contents is dropped when it equals Subject or Text (case-sensitive), and Subject when it
    // equals Text, so a repeated value appears once, on its last field; e.g. Contents "Note",
    // Subject "Note", Text "" yields just "Note" plus a newline.
    if (!string.IsNullOrWhiteSpace(this.Contents) && !this.Contents.Equals(this.Subject) && !this.Contents.Equals(this.Text))
      withoutLabels = withoutLabels + this.Contents + Environment.NewLine;
    if (!string.IsNullOrWhiteSpace(this.Subject) && !this.Subject.Equals(this.Text))
      withoutLabels = withoutLabels + this.Subject + Environment.NewLine;
    if (!string.IsNullOrWhiteSpace(this.Text))
      withoutLabels = withoutLabels + this.Text + Environment.NewLine;
    return withoutLabels;
  }

  private string GetAsStringWithLabels()
  {
    string asStringWithLabels = string.Empty;
    if (!string.IsNullOrWhiteSpace(this.Contents))
      asStringWithLabels = asStringWithLabels + SharedGlobalStrings.Inhalt + ": " + this.Contents + Environment.NewLine;
    if (!string.IsNullOrWhiteSpace(this.Subject))
      asStringWithLabels = asStringWithLabels + SharedGlobalStrings.Betreff + ": " + this.Subject + Environment.NewLine;
    if (!string.IsNullOrWhiteSpace(this.Text))
      asStringWithLabels = asStringWithLabels + SharedGlobalStrings.Text + ": " + this.Text + Environment.NewLine;
    return asStringWithLabels;
  }
}
