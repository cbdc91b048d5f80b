// Stand-in for the Patagames Pdfium.Net SDK: interactive form fields, read through native PDFium's form-fill environment
// (FPDFDOC_InitFormFillEnvironment, FPDFAnnot_GetFormField*). A field value set here stays in the object (not written back).
using System.Runtime.InteropServices;
using Patagames.Pdf.Net.AcroForms;

namespace Patagames.Pdf.Net
{
	// The form-fill environment of a document; pass one to PdfDocument.Load to read fields and draw them when rendering.
	public class PdfForms
	{
		IntPtr _info;
		PdfDocument _document;

		internal IntPtr Handle { get; private set; }

		internal void Attach(PdfDocument document)
		{
			_document = document;
			lock (Native.Sync)
			{
				// FPDF_FORMFILLINFO, version 1, with no callbacks.
				_info = Marshal.AllocHGlobal(1024);
				for (int i = 0; i < 1024; i += 4)
					Marshal.WriteInt32(_info, i, 0);
				Marshal.WriteInt32(_info, 1);
				Handle = Native.FPDFDOC_InitFormFillEnvironment(document.Handle, _info);
			}
		}

		internal void Detach()
		{
			if (Handle != IntPtr.Zero)
				Native.FPDFDOC_ExitFormFillEnvironment(Handle);
			if (_info != IntPtr.Zero)
				Marshal.FreeHGlobal(_info);
			Handle = _info = IntPtr.Zero;
		}

		public PdfInteractiveForms InterForm => Handle == IntPtr.Zero ? null : new PdfInteractiveForms(_document, this);
	}
}

namespace Patagames.Pdf.Net.AcroForms
{
	public class PdfInteractiveForms
	{
		readonly PdfDocument _document;
		readonly PdfForms _forms;

		internal PdfInteractiveForms(PdfDocument document, PdfForms forms) { _document = document; _forms = forms; }

		// The widgets of one page with their fields, read at once.
		public PdfControl[] GetPageControls(PdfPage page)
		{
			var controls = new List<PdfControl>();
			lock (Native.Sync)
			{
				IntPtr handle = page.Handle;
				int count = Native.FPDFPage_GetAnnotCount(handle);
				for (int i = 0; i < count; i++)
				{
					IntPtr annot = Native.FPDFPage_GetAnnot(handle, i);
					if (Native.FPDFAnnot_GetSubtype(annot) == 20)
					{
						Native.FPDFAnnot_GetRect(annot, out NativeRect rect);
						controls.Add(new PdfControl(PdfField.Read(_forms.Handle, annot), FS_RECTF.FromNative(rect)));
					}
					Native.FPDFPage_CloseAnnot(annot);
				}
			}
			return controls.ToArray();
		}

		public List<PdfControl> Controls => _document.Pages.SelectMany(GetPageControls).ToList();

		public List<PdfField> Fields => Controls.Select(c => c.Field).GroupBy(f => f.FullName).Select(g => g.First()).ToList();
	}

	public class PdfControl
	{
		internal PdfControl(PdfField field, FS_RECTF rect) { Field = field; Rect = rect; }

		public PdfField Field { get; }
		public FS_RECTF Rect { get; }
	}

	public class PdfField
	{
		internal static PdfField Read(IntPtr form, IntPtr annot)
		{
			PdfField field;
			switch (Native.FPDFAnnot_GetFormFieldType(form, annot))
			{
				case 2: field = new PdfCheckBoxField(); break;
				case 3: field = new PdfRadioButtonField(); break;
				case 4: field = new PdfComboBoxField(); break;
				case 5: field = new PdfListBoxField(); break;
				case 6: field = new PdfTextBoxField(); break;
				default: field = new PdfField(); break;
			}
			field.FullName = Native.Utf16((b, l) => Native.FPDFAnnot_GetFormFieldName(form, annot, b, l));
			field.AlternateName = Native.Utf16((b, l) => Native.FPDFAnnot_GetFormFieldAlternateName(form, annot, b, l));
			field.MappingName = Native.Utf16((b, l) => Native.FPDFAnnot_GetStringValue(annot, "TM", b, l));
			field.Value = Native.Utf16((b, l) => Native.FPDFAnnot_GetFormFieldValue(form, annot, b, l));
			if (field is PdfChoiceField choice)
			{
				int options = Native.FPDFAnnot_GetOptionCount(form, annot);
				for (int i = 0; i < options; i++)
				{
					string label = Native.Utf16((b, l) => Native.FPDFAnnot_GetOptionLabel(form, annot, i, b, l));
					choice.Items.Add(new ChoiceFieldItem(label));
					if (Native.FPDFAnnot_IsOptionSelected(form, annot, i) != 0)
						choice.Selected.Add(i);
				}
			}
			return field;
		}

		public string FullName { get; private set; }
		public string AlternateName { get; private set; }
		public string MappingName { get; private set; }
		public string Value { get; set; }
	}

	public class PdfCheckBoxField : PdfField { }
	public class PdfRadioButtonField : PdfField { }
	public class PdfTextBoxField : PdfField { }

	public class PdfChoiceField : PdfField
	{
		internal readonly List<int> Selected = new List<int>();

		public IList<ChoiceFieldItem> Items { get; } = new List<ChoiceFieldItem>();
		public IEnumerable<int> SelectedItems => Selected;
	}

	public class PdfComboBoxField : PdfChoiceField { }
	public class PdfListBoxField : PdfChoiceField { }

	// An option of a choice field; PDFium gives its label, which serves as both.
	public class ChoiceFieldItem
	{
		internal ChoiceFieldItem(string label) { Name = Value = label; }

		public string Name { get; }
		public string Value { get; }
	}
}
