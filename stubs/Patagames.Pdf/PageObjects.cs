// Stand-in for the Patagames Pdfium.Net SDK: the objects on a page (text, images, paths) and fonts, made and changed by
// native PDFium (FPDFPageObj_*, FPDFText_*, FPDFPath_*). Fonts are PDFium's standard 14 fonts (see CreateFont).
using System.Collections;
using System.Runtime.InteropServices;
using Patagames.Pdf.Enums;

namespace Patagames.Pdf.Net
{
	public class PdfPageObject
	{
		internal IntPtr Handle;

		// The document of the page the object was read from: its fonts belong to that document.
		internal PdfDocument Document;

		internal PdfPageObject(IntPtr handle) { Handle = handle; }

		internal static PdfPageObject Wrap(IntPtr handle)
		{
			switch (Native.FPDFPageObj_GetType(handle))
			{
				case 1: return new PdfTextObject(handle);
				case 2: return new PdfPathObject(handle);
				case 3: return new PdfImageObject(handle);
				default: return new PdfPageObject(handle);
			}
		}

		public FS_RECTF BoundingBox
		{
			get
			{
				lock (Native.Sync)
				{
					Native.FPDFPageObj_GetBounds(Handle, out float l, out float b, out float r, out float t);
					return new FS_RECTF(l, t, r, b);
				}
			}
		}

		public FS_COLOR FillColor
		{
			set { lock (Native.Sync) Native.FPDFPageObj_SetFillColor(Handle, (uint)value.R, (uint)value.G, (uint)value.B, (uint)value.A); }
		}

		public FS_MATRIX Matrix
		{
			get { lock (Native.Sync) return Native.FPDFPageObj_GetMatrix(Handle, out NativeMatrix m) != 0 ? FS_MATRIX.FromNative(m) : new FS_MATRIX(); }
			set { var m = value.ToNative(); lock (Native.Sync) Native.FPDFPageObj_SetMatrix(Handle, ref m); }
		}

		public void Transform(FS_MATRIX matrix)
		{
			lock (Native.Sync)
				Native.FPDFPageObj_Transform(Handle, matrix.a, matrix.b, matrix.c, matrix.d, matrix.e, matrix.f);
		}
	}

	public class PdfTextObject : PdfPageObject
	{
		internal PdfTextObject(IntPtr handle) : base(handle) { }

		public static PdfTextObject Create(string text, float x, float y, PdfFont font, float fontSize)
		{
			lock (Native.Sync)
			{
				var obj = new PdfTextObject(Native.FPDFPageObj_CreateTextObj(font.Document.Handle, font.Handle, fontSize));
				Native.FPDFText_SetText(obj.Handle, text ?? string.Empty);
				Native.FPDFPageObj_Transform(obj.Handle, 1, 0, 0, 1, x, y);
				return obj;
			}
		}

		public PdfFont Font { get { lock (Native.Sync) return new PdfFont(Document, Native.FPDFTextObj_GetFont(Handle)); } }
	}

	public class PdfImageObject : PdfPageObject
	{
		internal PdfImageObject(IntPtr handle) : base(handle) { }

		public static PdfImageObject Create(PdfDocument document)
		{
			lock (Native.Sync)
				return new PdfImageObject(Native.FPDFPageObj_NewImageObj(document.Handle));
		}

		public void LoadJpegFile(byte[] jpegData)
		{
			Native.GetBlock read = (param, position, buffer, size) =>
			{
				Marshal.Copy(jpegData, (int)position, buffer, (int)size);
				return 1;
			};
			var access = new Native.FileAccess { FileLen = (ulong)jpegData.Length, GetBlock = Marshal.GetFunctionPointerForDelegate(read) };
			lock (Native.Sync)
				if (Native.FPDFImageObj_LoadJpegFileInline(null, 0, Handle, ref access) == 0)
					throw new IOException("PDFium could not load the JPEG image.");
			GC.KeepAlive(read);
		}
	}

	public class PdfPathObject : PdfPageObject
	{
		internal PdfPathObject(IntPtr handle) : base(handle) { }

		public static PdfPathObject Create(FillModes fillMode, bool isStroke)
		{
			lock (Native.Sync)
			{
				var path = new PdfPathObject(Native.FPDFPageObj_CreateNewPath(0, 0));
				Native.FPDFPath_SetDrawMode(path.Handle, (int)fillMode, isStroke ? 1 : 0);
				return path;
			}
		}

		public PdfPathObjectPath Path => new PdfPathObjectPath(Handle);
	}

	public class PdfPathObjectPath
	{
		readonly IntPtr _path;

		internal PdfPathObjectPath(IntPtr path) { _path = path; }

		public void AppendRect(FS_RECTF rect)
		{
			lock (Native.Sync)
			{
				Native.FPDFPath_MoveTo(_path, rect.left, rect.bottom);
				Native.FPDFPath_LineTo(_path, rect.right, rect.bottom);
				Native.FPDFPath_LineTo(_path, rect.right, rect.top);
				Native.FPDFPath_LineTo(_path, rect.left, rect.top);
				Native.FPDFPath_Close(_path);
			}
		}
	}

	public class PdfPageObjectsCollection : IEnumerable<PdfPageObject>
	{
		readonly PdfPage _page;

		internal PdfPageObjectsCollection(PdfPage page) { _page = page; }

		public void Add(PdfPageObject item)
		{
			lock (Native.Sync)
				Native.FPDFPage_InsertObject(_page.Handle, item.Handle);
			_page.Document.NativeChanged();
		}

		public IEnumerator<PdfPageObject> GetEnumerator()
		{
			var list = new List<PdfPageObject>();
			lock (Native.Sync)
			{
				IntPtr page = _page.Handle;
				int count = Native.FPDFPage_CountObjects(page);
				for (int i = 0; i < count; i++)
				{
					var item = PdfPageObject.Wrap(Native.FPDFPage_GetObject(page, i));
					item.Document = _page.Document;
					list.Add(item);
				}
			}
			return list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class PdfFont
	{
		internal readonly IntPtr Handle;
		internal readonly PdfDocument Document;

		internal PdfFont(PdfDocument document, IntPtr handle) { Document = document; Handle = handle; }

		// PDFium's standard fonts: Courier or Times where the name says so, Helvetica otherwise, in the asked weight and slant.
		public static PdfFont CreateFont(PdfDocument document, string fontName, FontCharSet charset = FontCharSet.DEFAULT_CHARSET, bool isBold = false, bool isItalic = false, bool isVertical = false)
		{
			string name = fontName ?? string.Empty;
			string family = name.IndexOf("Courier", StringComparison.OrdinalIgnoreCase) >= 0 ? "Courier" : name.IndexOf("Times", StringComparison.OrdinalIgnoreCase) >= 0 ? "Times" : "Helvetica";
			string style = family == "Times"
				? (isBold ? isItalic ? "-BoldItalic" : "-Bold" : isItalic ? "-Italic" : "-Roman")
				: (isBold ? isItalic ? "-BoldOblique" : "-Bold" : isItalic ? "-Oblique" : string.Empty);
			lock (Native.Sync)
			{
				IntPtr handle = Native.FPDFText_LoadStandardFont(document.Handle, family + style);
				if (handle == IntPtr.Zero)
					throw new IOException("PDFium could not load the font " + family + style + ".");
				return new PdfFont(document, handle);
			}
		}

		// The font dictionary's BaseFont. PDFium drops a subset's tag ("ABCDEF+"); an embedded font gets it back from
		// the document's font dictionary of that name (through PDFsharp).
		public string BaseFontName
		{
			get
			{
				string name;
				lock (Native.Sync)
				{
					int length = (int)Native.FPDFFont_GetBaseFontName(Handle, null, UIntPtr.Zero);
					if (length <= 1)
						return string.Empty;
					var buffer = new byte[length];
					Native.FPDFFont_GetBaseFontName(Handle, buffer, (UIntPtr)length);
					name = System.Text.Encoding.UTF8.GetString(buffer, 0, length - 1);
					if (Document == null || Native.FPDFFont_GetIsEmbedded(Handle) == 0)
						return name;
				}
				return Document.Sharp.Internals.GetAllObjects().OfType<PdfSharp.Pdf.PdfDictionary>()
					.Select(dictionary => dictionary.Elements.GetName("/BaseFont").TrimStart('/'))
					.FirstOrDefault(baseFont => baseFont.Length == name.Length + 7 && baseFont[6] == '+' && baseFont.EndsWith(name, StringComparison.Ordinal)) ?? name;
			}
		}

		// The font descriptor's Flags (PDF bits: 64 is italic).
		public int Flags { get { lock (Native.Sync) return Native.FPDFFont_GetFlags(Handle); } }

		public int Weight { get { lock (Native.Sync) return Native.FPDFFont_GetWeight(Handle); } }
	}
}
