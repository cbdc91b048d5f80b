// Stand-in for the Patagames Pdfium.Net SDK: page annotations, read and made by native PDFium (FPDFAnnot_*). New stamp and
// watermark annotations get their appearance from PDFium page objects; an annotation's dictionary comes from PDFsharp.
using System.Collections.ObjectModel;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net.BasicTypes;
using Patagames.Pdf.Net.Wrappers;

namespace Patagames.Pdf.Net.Annotations
{
	public class PdfAnnotationCollection : Collection<PdfAnnotation>
	{
		readonly PdfPage _page;

		internal PdfAnnotationCollection(PdfPage page, IntPtr pageHandle)
		{
			_page = page;
			int count = Native.FPDFPage_GetAnnotCount(pageHandle);
			for (int i = 0; i < count; i++)
				Items.Add(PdfAnnotation.Wrap(page, Native.FPDFPage_GetAnnot(pageHandle, i)));
		}

		internal void Close()
		{
			foreach (PdfAnnotation annotation in Items)
				annotation.Close();
		}

		// Writes the new annotation onto the page.
		protected override void InsertItem(int index, PdfAnnotation item)
		{
			lock (Native.Sync)
				item.Create(_page);
			_page.Document.NativeChanged();
			base.InsertItem(Count, item);
		}
	}

	public class PdfAnnotation
	{
		internal IntPtr Handle;
		internal PdfPage Page;
		FS_RECTF _rectangle;

		protected PdfAnnotation(PdfPage page) { Page = page; }

		internal static PdfAnnotation Wrap(PdfPage page, IntPtr handle)
		{
			int subtype = Native.FPDFAnnot_GetSubtype(handle);
			PdfAnnotation annotation = subtype == 17 ? new PdfFileAttachmentAnnotation(page)
				: subtype == 1 || (subtype >= 3 && subtype <= 15 && subtype != 2) || subtype == 17 || subtype == 18 || subtype == 28 ? new PdfMarkupAnnotation(page)
				: new PdfAnnotation(page);
			annotation.Handle = handle;
			return annotation;
		}

		internal void Close()
		{
			if (Handle != IntPtr.Zero)
				Native.FPDFPage_CloseAnnot(Handle);
			Handle = IntPtr.Zero;
		}

		// Makes the native annotation of one that the code built (stamp, watermark).
		internal virtual void Create(PdfPage page) => throw new NotSupportedException("Only new stamp and watermark annotations can be added.");

		protected string GetString(string key)
		{
			lock (Native.Sync)
				return Handle == IntPtr.Zero ? null : Native.Utf16((buffer, length) => Native.FPDFAnnot_GetStringValue(Handle, key, buffer, length));
		}

		public string Contents => GetString("Contents");

		public FS_RECTF Rectangle
		{
			get
			{
				lock (Native.Sync)
					return Handle != IntPtr.Zero && Native.FPDFAnnot_GetRect(Handle, out NativeRect r) != 0 ? FS_RECTF.FromNative(r) : _rectangle;
			}
			set
			{
				_rectangle = value;
				if (Handle == IntPtr.Zero)
					return;
				var r = value.ToNative();
				lock (Native.Sync)
					Native.FPDFAnnot_SetRect(Handle, ref r);
				Page.Document.NativeChanged();
			}
		}

		// The annotation's dictionary: its entry in the page's Annots array.
		public PdfTypeDictionary Dictionary
		{
			get
			{
				int index = Page.Annots.IndexOf(this);
				return Page.Dictionary["Annots"].As<PdfTypeArray>(true)[index].As<PdfTypeDictionary>(true);
			}
		}

		// The annotation as a stamp (the subtype PDFium can draw page objects into), shown and printed as asked.
		protected void CreateStamp(PdfPage page, FS_RECTF rect, string contents, bool onScreen, bool onPrint, params IntPtr[] appearance)
		{
			Page = page;
			Handle = Native.FPDFPage_CreateAnnot(page.Handle, 13);
			if (Handle == IntPtr.Zero)
				throw new IOException("PDFium could not create an annotation.");
			var r = rect.ToNative();
			Native.FPDFAnnot_SetRect(Handle, ref r);
			Native.FPDFAnnot_SetStringValue(Handle, "Contents", contents ?? string.Empty);
			Native.FPDFAnnot_SetFlags(Handle, (onPrint ? 4 : 0) | (onScreen ? 0 : 32));
			foreach (IntPtr obj in appearance)
				Native.FPDFAnnot_AppendObject(Handle, obj);
		}
	}

	public class PdfMarkupAnnotation : PdfAnnotation
	{
		internal PdfMarkupAnnotation(PdfPage page) : base(page) { }

		public string Subject => GetString("Subj");
		// The text label (T entry), usually the author.
		public string Text => GetString("T");
	}

	public class PdfFileAttachmentAnnotation : PdfMarkupAnnotation
	{
		internal PdfFileAttachmentAnnotation(PdfPage page) : base(page) { }

		public PdfFileSpecification FileSpecification
		{
			get
			{
				lock (Native.Sync)
				{
					IntPtr attachment = Native.FPDFAnnot_GetFileAttachment(Handle);
					return attachment == IntPtr.Zero ? null : PdfAttachment.Read(attachment).FileSpecification;
				}
			}
		}
	}

	// A stamp: the text in the given colour inside a border of the same colour, over the annotation's rectangle.
	public class PdfStampAnnotation : PdfMarkupAnnotation
	{
		readonly string _text;
		readonly FS_COLOR _color;

		public PdfStampAnnotation(PdfPage page, string text, float x, float y, FS_COLOR color) : base(page)
		{
			_text = text;
			_color = color;
		}

		internal override void Create(PdfPage page)
		{
			FS_RECTF rect = Rectangle;
			float size = Math.Max(4f, Math.Abs(rect.top - rect.bottom) * 0.5f);
			PdfTextObject text = PdfTextObject.Create(_text, 0, 0, PdfFont.CreateFont(page.Document, "Helvetica", FontCharSet.DEFAULT_CHARSET, true), size);
			text.FillColor = _color;
			FS_RECTF bounds = text.BoundingBox;
			float scale = Math.Min(1f, (Math.Abs(rect.right - rect.left) - 8) / Math.Max(1f, bounds.right - bounds.left));
			text.Transform(new FS_MATRIX(scale, 0, 0, scale, 0, 0));
			bounds = text.BoundingBox;
			text.Transform(new FS_MATRIX(1, 0, 0, 1, (rect.left + rect.right - bounds.left - bounds.right) / 2, (Math.Min(rect.top, rect.bottom) + Math.Max(rect.top, rect.bottom) - bounds.bottom - bounds.top) / 2));
			PdfPathObject border = PdfPathObject.Create(0, true);
			border.Path.AppendRect(new FS_RECTF(rect.left + 1, Math.Max(rect.top, rect.bottom) - 1, rect.right - 1, Math.Min(rect.top, rect.bottom) + 1));
			Native.FPDFPageObj_SetStrokeColor(border.Handle, (uint)_color.R, (uint)_color.G, (uint)_color.B, (uint)_color.A);
			Native.FPDFPageObj_SetStrokeWidth(border.Handle, 2);
			CreateStamp(page, rect, _text, true, true, border.Handle, text.Handle);
		}
	}

	// A text laid over the page: centred on the page plus the offsets, turned by rotation (degrees) and scaled.
	public class PdfWatermarkAnnotation : PdfAnnotation
	{
		readonly PdfTextObject _text;
		readonly float _offsetY, _offsetX, _rotation, _scale;
		readonly bool _onScreen, _onPrint;

		public PdfWatermarkAnnotation(PdfPage page, PdfTextObject textObject, PdfContentAlignment alignment, float offsetY, float offsetX, float rotation, float scale, bool onScreen, bool onPrint) : base(page)
		{
			_text = textObject;
			(_offsetY, _offsetX, _rotation, _scale, _onScreen, _onPrint) = (offsetY, offsetX, rotation, scale, onScreen, onPrint);
		}

		internal override void Create(PdfPage page)
		{
			FS_RECTF bounds = _text.BoundingBox;
			var matrix = new FS_MATRIX(1, 0, 0, 1, -(bounds.left + bounds.right) / 2, -(bounds.top + bounds.bottom) / 2);
			matrix.Concat(new FS_MATRIX(_scale, 0, 0, _scale, 0, 0));
			matrix.Rotate((float)(_rotation * Math.PI / 180), 0, 0);
			matrix.Concat(new FS_MATRIX(1, 0, 0, 1, page.Width / 2 + _offsetX, page.Height / 2 + _offsetY));
			_text.Transform(matrix);
			bounds = _text.BoundingBox;
			CreateStamp(page, bounds, null, _onScreen, _onPrint, _text.Handle);
		}
	}
}
