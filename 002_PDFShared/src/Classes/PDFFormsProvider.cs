/*
 * Collects the form fields of a PDF document into a flat list of FieldData entries, each with a
 * type, name, display value, page position and rectangle. The constructor picks one of two
 * sources. When the form has no fields or no controls, it reads an XML form stream from the
 * document root and turns each leaf element into a text entry. Otherwise it walks every page's
 * widget controls. Each FieldData keeps a reference back to its provider so that GetFullName can
 * compare it against the whole list when making a unique display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Patagames.Pdf;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.AcroForms;
using Patagames.Pdf.Net.BasicTypes;

namespace PDFShared.Classes
{
    public class PDFFormsProvider
    {
        private List<FieldData> _fields;
        private string _errorMessage;

        /// <summary>
        /// Any exception stops loading and leaves Fields holding whatever was added so far.
        /// ErrorMessage then holds the inner exception's message when one exists, otherwise the
        /// exception's own message.
        /// </summary>
        public PDFFormsProvider(PdfDocument pdfDocument, PdfForms forms)
        {
            Fields = new List<FieldData>();
            ErrorMessage = string.Empty;
            try
            {
                if (forms?.InterForm?.Fields == null || forms?.InterForm?.Controls?.Count == 0) LoadFieldsFromXml(pdfDocument);
                else
                    for (var pageIndex = 0; pageIndex < pdfDocument.Pages.Count; pageIndex++)
                    {
                        // Each page object is disposed at the end of its loop pass, after its
                        // controls have been read.
                        using var pdfPage = pdfDocument.Pages[pageIndex];
                        foreach (var fieldControl in pdfDocument.FormFill.InterForm.GetPageControls(pdfPage))
                        {
                            var field = CreateFieldData(fieldControl.Field);
                            field.Rect = fieldControl.Rect;
                            // Radio buttons appear once per widget but should count once per page.
                            // A group "R" with three widgets on page 1 adds only the first, and a
                            // later widget of "R" on page 3 is added again.
                            if (field.Type == FieldData.FieldTypes.RadioButton)
                            {
                                field.FieldIndex = Fields.Count(fld => fld.Name == field.Name);
                                field.PageIndex = pdfPage.PageIndex + 1;
                                field.PageCount = pdfDocument.Pages.Count;
                                // The PageIndex set just above is what this duplicate check
                                // compares against entries already in the list.
                                if (Fields.Any(fld => fld.PageIndex == field.PageIndex && fld.Name == field.Name))
                                    continue;
                            }

                            // Fields whose type CreateFieldData did not match keep None, so they
                            // are dropped here, as are fields with a blank name.
                            if (field.Type != FieldData.FieldTypes.None && !string.IsNullOrWhiteSpace(field.Name))
                            {
                                Fields.Add(field);
                                field.PageIndex = pdfPage.PageIndex + 1;
                                field.PageCount = pdfDocument.Pages.Count;
                                // This counts after the add, so the entry numbers itself. Two text
                                // fields named "A" on page 2 get FieldIndex 1 and 2, while an
                                // added radio button always gets 1.
                                field.FieldIndex = Fields.Count(fld => fld.PageIndex == field.PageIndex && fld.Name == field.Name);
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                ErrorMessage = (ex.InnerException ?? ex).Message;
            }
        }

        public List<FieldData> Fields
        {
            get => _fields;
            set => _fields = value;
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => _errorMessage = value;
        }

        /// <summary>
        /// Errors here are written to the shared error log and not rethrown, so ErrorMessage stays
        /// empty and Fields may be partly filled.
        /// </summary>
        private void LoadFieldsFromXml(PdfDocument pdfDocument)
        {
            try
            {
                var xml = ReadFormXml(pdfDocument);
                if (xml == null) return;
                var xnt = (XNamespace)StringTable.Get(-839610871);
                // Only the first matching namespaced element is used; every field below it is read
                // from there.
                var xField = XDocument.Parse(xml).Descendants(xnt + StringTable.Get(-839610821))
                    .FirstOrDefault();
                if (xField == null) return;
                foreach (var xData in xField.Descendants().Where(nd => !nd.HasElements))
                {
                    // The path holds the local names from just below xField down to the leaf,
                    // because TakeWhile stops at xField. A leaf b under a under xField yields "a",
                    // the separator, then "b".
                    var xPath = string.Join(StringTable.Get(-839587665), xData.AncestorsAndSelf()
                        .TakeWhile(nd => nd != xField).Reverse().Select(nd => nd.Name.LocalName));
                    if (string.IsNullOrWhiteSpace(xPath)) continue;
                    Fields.Add(new FieldData(this)
                    {
                        Type = FieldData.FieldTypes.TextBox,
                        Name = xPath, Value = xData.Value,
                        PageIndex = 1, PageCount = pdfDocument.Pages.Count,
                        FieldIndex = Fields.Count(fld=>fld.Name==xPath) + 1
                    });
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, StringTable.Get(-839610832)));
            }
        }

        /// <summary>
        /// Returns the form XML text or null. The value under the root key may be a single stream
        /// or an array of alternating name and stream entries.
        /// </summary>
        private static string ReadFormXml(PdfDocument pdfDocument)
        {
            int index;
            var root = pdfDocument.Root;
            if (root == null || !root.ContainsKey(StringTable.Get(-839610664))) return null;
            var formDictionary = root[StringTable.Get(-839610664)].As<PdfTypeDictionary>(false);
            if (formDictionary == null || !formDictionary.ContainsKey(StringTable.Get(-839610647))) return null;
            var formData = formDictionary[StringTable.Get(-839610647)];
            var formStream = formData.As<PdfTypeStream>(false);
            if (formStream != null)
            {
                return System.Text.Encoding.UTF8.GetString(formStream.DecodedData);
            }
            var formArray = formData.As<PdfTypeArray>(false);
            if (formArray != null)
            {
                var builder = new System.Text.StringBuilder();
                // Pairs are read as name at index and stream at index+1. A trailing unpaired
                // element is ignored, as is a pair whose second item is not a stream.
                for (index = 0; index + 1 < formArray.Count; index += 2)
                {
                    var partStream = formArray.GetAt(index + 1).As<PdfTypeStream>(false);
                    if (partStream == null) continue;
                    var part = System.Text.Encoding.UTF8.GetString(partStream.DecodedData);
                    // A part whose name matches the table string, ignoring case, is returned alone
                    // at once. Otherwise all stream parts are concatenated in order.
                    if (string.Equals(formArray.GetStringAt(index), StringTable.Get(-839610625), StringComparison.OrdinalIgnoreCase)) return part;
                    builder.Append(part);
                }
                return 0 < builder.Length ? builder.ToString() : null;
            }
            return null;
        }

        /// <summary>
        /// Sorts ascending by page, then by the rectangle's top value, then by its left value. The
        /// stored Fields order is left unchanged.
        /// </summary>
        public List<FieldData> GetFieldListOrdered() => Fields.OrderBy(fld => fld.PageIndex).ThenBy(fld => fld.Rect.top).ThenBy(fld => fld.Rect.left).ToList();

        /// <summary>
        /// The plain name is returned only when exactly one entry shares this page and name; any
        /// other count, including zero, gives a decorated name. With more than one page, the
        /// decorated name has the page abbreviation with PageIndex and the number abbreviation with
        /// FieldIndex. With one page it has only FieldIndex, each part joined by table strings.
        /// </summary>
        private string BuildFullName(FieldData field)
        {

            if (Fields.Count(fld => fld.PageIndex == field.PageIndex && fld.Name == field.Name) != 1)
                return field.PageCount != 1 ? $@"{field.Name}" + StringTable.Get(-839587984) + $@"{SharedGlobalStrings.SeiteAbgekürztMitPunkt}" + StringTable.Get(-839589042) + $@"{field.PageIndex}" + StringTable.Get(-839585955) + $@"{SharedGlobalStrings.NummerAbgekürztMitPunkt}" + $@"{field.FieldIndex}" + StringTable.Get(-839588054) : $@"{field.Name}" + StringTable.Get(-839587984) + $@"{field.FieldIndex}" + StringTable.Get(-839588054);
            return field.Name;
        }

        private FieldData CreateFieldData(PdfField pdfField)
        {
            var fieldData = new FieldData(this);

            switch (pdfField)
            {
                case PdfCheckBoxField checkBox:
                    fieldData.Type = FieldData.FieldTypes.CheckBox;
                    // The chained assignment also writes the abbreviation back into the PDF
                    // field's own Value before copying it into fieldData.
                    fieldData.Value = ((PdfField)checkBox).Value = ((PdfField)checkBox).Value.ToLower() == StringTable.Get(-839610640) ? SharedGlobalStrings.NeinAbgekürzt : SharedGlobalStrings.JaAbgekürzt;
                    fieldData.Name = GetFieldName(checkBox);
                    break;
                case PdfRadioButtonField radioButton:
                    fieldData.Type = FieldData.FieldTypes.RadioButton;
                    fieldData.Value = ((PdfField)radioButton).Value;
                    fieldData.Name = GetFieldName(radioButton);
                    break;
                case PdfTextBoxField textBox:
                    fieldData.Type = FieldData.FieldTypes.TextBox;
                    fieldData.Value = ((PdfField)textBox).Value;
                    fieldData.Name = GetFieldName(textBox);
                    break;
                case PdfComboBoxField comboBox:
                    fieldData.Type = FieldData.FieldTypes.ComboBox;
                    fieldData.Name = GetFieldName(comboBox);
                    var comboItems = new List<ChoiceFieldItem>();
                    // Only the selected items are collected, looked up by their indexes into
                    // Items.
                    foreach (var selectedIndex in ((PdfChoiceField)comboBox).SelectedItems)
                    {
                        ChoiceFieldItem item = ((PdfChoiceField)comboBox).Items[selectedIndex];
                        comboItems.Add(item);
                    }

                    // An item's Value is used unless it is empty, in which case its Name is used;
                    // empty results are then dropped. Selections with values "X" and "", the
                    // second named "Y", give "X;Y" when the original culture's list separator is
                    // ";".
                    var comboValues = comboItems.Select(choice => string.IsNullOrEmpty(choice.Value) ? choice.Name : choice.Value).ToList();
                    comboValues.RemoveAll(string.IsNullOrEmpty);
                    fieldData.Value = string.Join(AppData.OriginalCulture.TextInfo.ListSeparator, comboValues);
                    break;
                case PdfListBoxField listBox:
                    fieldData.Type = FieldData.FieldTypes.ListBox;
                    fieldData.Name = GetFieldName(listBox);
                    var listItems = new List<ChoiceFieldItem>();
                    foreach (var selectedIndex in ((PdfChoiceField)listBox).SelectedItems)
                    {
                        var item = ((PdfChoiceField)listBox).Items[selectedIndex];
                        listItems.Add(item);
                    }

                    var listValues = listItems.Select(choice => string.IsNullOrEmpty(choice.Value) ? choice.Name : choice.Value).ToList();
                    listValues.RemoveAll(string.IsNullOrEmpty);
                    fieldData.Value = string.Join(AppData.OriginalCulture.TextInfo.ListSeparator, listValues);
                    break;
            }

            return fieldData;
        }

        private static string GetFieldName(PdfField pdfField)
        {
            // The mapping name comes first, then the alternate name, then the full name when both
            // are blank.
            return string.IsNullOrWhiteSpace(pdfField.MappingName) ? string.IsNullOrWhiteSpace(pdfField.AlternateName) ? pdfField.FullName : pdfField.AlternateName : pdfField.MappingName;
        }

        public class FieldData
        {
            /// <summary>
            /// This back-reference is needed by GetFullName, which checks the provider's whole
            /// Fields list.
            /// </summary>
            private PDFFormsProvider _parent;

            private string _name = string.Empty;
            private string _value = string.Empty;
            private FieldTypes _type;
            private FS_RECTF _rect;
            /// <summary>
            /// Page and field positions are 1-based and start at 1, which the XML path relies on
            /// for its PageIndex.
            /// </summary>
            private int _pageIndex = 1;
            private int _pageCount = 1;
            private int _fieldIndex = 1;

            public FieldData(PDFFormsProvider parent)
            {
                _parent = parent;
            }

            public FieldTypes Type
            {
                get => _type;
                set => _type = value;
            }

            public string Name
            {
                get => _name;
                set => _name = value;
            }

            public string Value
            {
                get => _value;
                set => _value = value;
            }

            public FS_RECTF Rect
            {
                get => _rect;
                set => _rect = value;
            }

            public int PageIndex
            {
                get => _pageIndex;
                set => _pageIndex = value;
            }

            public int PageCount
            {
                get => _pageCount;
                set => _pageCount = value;
            }

            public int FieldIndex
            {
                get => _fieldIndex;
                set => _fieldIndex = value;
            }

            public string GetFullName()
            {
                return _parent.BuildFullName(this);
            }

            public enum FieldTypes
            {
                None,
                CheckBox,
                RadioButton,
                TextBox,
                ComboBox,
                ListBox,
                Choice,
                Signature
            }
        }
    }
}
