// Stand-in for the Patagames Pdfium.Net SDK: pages, their text (characters with positions, search) and rendering into
// bitmaps, all done by native PDFium. A page's object dictionary comes from PDFsharp (PdfDocument.Sharp).
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net.Annotations;
using Patagames.Pdf.Net.BasicTypes;

namespace Patagames.Pdf.Net
{
	// A page of a document. Disposing it closes the native page; using it again opens it again.
	public class PdfPage : IDisposable
	{
		readonly PdfPageCollection _collection;
		IntPtr _handle, _textHandle;
		int _generation;
		PdfText _text;
		PdfAnnotationCollection _annots;

		internal PdfPage(PdfDocument document, PdfPageCollection collection)
		{
			Document = document;
			_collection = collection;
		}

		public PdfDocument Document { get; }
		public int PageIndex => _collection.IndexOf(this);

		internal IntPtr Handle
		{
			get
			{
				lock (Native.Sync)
				{
					IntPtr doc = Document.Handle;
					if (_handle != IntPtr.Zero && _generation != Document.Generation)
						Dispose();
					if (_handle == IntPtr.Zero)
					{
						_handle = Native.FPDF_LoadPage(doc, PageIndex);
						_generation = Document.Generation;
						if (_handle == IntPtr.Zero)
							throw new IOException("PDFium could not load page " + (PageIndex + 1) + ".");
					}
					return _handle;
				}
			}
		}

		public void Dispose()
		{
			lock (Native.Sync)
			{
				if (_textHandle != IntPtr.Zero)
					Native.FPDFText_ClosePage(_textHandle);
				_textHandle = IntPtr.Zero;
				_annots?.Close();
				_annots = null;
				if (_handle != IntPtr.Zero)
					Native.FPDF_ClosePage(_handle);
				_handle = IntPtr.Zero;
			}
		}

		// After PDFium rewrote the page's content, the page is read again on next use.
		void Changed(bool reload)
		{
			Document.NativeChanged();
			if (reload)
				Dispose();
		}

		public float Width { get { lock (Native.Sync) return Native.FPDF_GetPageWidthF(Handle); } }
		public float Height { get { lock (Native.Sync) return Native.FPDF_GetPageHeightF(Handle); } }

		public PageRotate Rotation
		{
			get { lock (Native.Sync) return (PageRotate)Native.FPDFPage_GetRotation(Handle); }
			set { lock (Native.Sync) Native.FPDFPage_SetRotation(Handle, (int)value); Changed(false); }
		}

		public FS_RECTF MediaBox
		{
			get
			{
				lock (Native.Sync)
					return Native.FPDFPage_GetMediaBox(Handle, out float l, out float b, out float r, out float t) != 0 ? new FS_RECTF(l, t, r, b) : new FS_RECTF(0, Height, Width, 0);
			}
			set { lock (Native.Sync) Native.FPDFPage_SetMediaBox(Handle, value.left, value.bottom, value.right, value.top); Changed(false); }
		}

		// The crop box, or the media box where the page has none.
		public FS_RECTF CropBox
		{
			get
			{
				lock (Native.Sync)
					return Native.FPDFPage_GetCropBox(Handle, out float l, out float b, out float r, out float t) != 0 ? new FS_RECTF(l, t, r, b) : MediaBox;
			}
			set { lock (Native.Sync) Native.FPDFPage_SetCropBox(Handle, value.left, value.bottom, value.right, value.top); Changed(false); }
		}

		public PdfText Text => _text ??= new PdfText(this);

		// PDFium's text page of this page, loaded on first use.
		internal IntPtr TextHandle
		{
			get
			{
				lock (Native.Sync)
				{
					IntPtr page = Handle;
					if (_textHandle == IntPtr.Zero)
						_textHandle = Native.FPDFText_LoadPage(page);
					return _textHandle;
				}
			}
		}

		public PdfPageObjectsCollection PageObjects => new PdfPageObjectsCollection(this);

		public PdfAnnotationCollection Annots
		{
			get
			{
				lock (Native.Sync)
				{
					IntPtr page = Handle;
					return _annots ??= new PdfAnnotationCollection(this, page);
				}
			}
		}

		// Annots is always there; nothing to create.
		public void CreateAnnotations() { }

		public PdfTypeDictionary Dictionary => new PdfTypeDictionary(Document.Sharp.Pages[PageIndex], Document);

		public bool GenerateContent(bool isFormFieldsFlattened = false)
		{
			lock (Native.Sync)
			{
				bool ok = Native.FPDFPage_GenerateContent(Handle) != 0;
				Changed(false);
				return ok;
			}
		}

		public void FlattenPage(FlattenFlags flags)
		{
			lock (Native.Sync)
				Native.FPDFPage_Flatten(Handle, (int)flags);
			Changed(true);
		}

		public bool TransformWithClip(FS_MATRIX matrix, FS_RECTF clipRect)
		{
			var m = matrix.ToNative();
			var clip = clipRect.ToNative();
			bool ok;
			lock (Native.Sync)
				ok = Native.FPDFPage_TransFormWithClip(Handle, ref m, ref clip) != 0;
			Changed(true);
			return ok;
		}

		public void TransformAnnots(FS_MATRIX matrix)
		{
			lock (Native.Sync)
				Native.FPDFPage_TransformAnnots(Handle, matrix.a, matrix.b, matrix.c, matrix.d, matrix.e, matrix.f);
			Changed(true);
		}

		public void Render(PdfBitmap bitmap, int x, int y, int width, int height, PageRotate rotate, RenderFlags flags)
		{
			lock (Native.Sync)
			{
				Native.FPDF_RenderPageBitmap(bitmap.Handle, Handle, x, y, width, height, (int)rotate, (int)flags);
				IntPtr form = Document.FormFill?.Handle ?? IntPtr.Zero;
				if (form != IntPtr.Zero && flags.HasFlag(RenderFlags.FPDF_ANNOT))
					Native.FPDF_FFLDraw(form, bitmap.Handle, Handle, x, y, width, height, (int)rotate, (int)flags);
			}
		}
	}

	// The characters of a page with their positions (PDFium's text page).
	public class PdfText
	{
		readonly PdfPage _page;

		internal PdfText(PdfPage page) { _page = page; }

		IntPtr Handle => _page.TextHandle;

		public int CountChars { get { lock (Native.Sync) return Native.FPDFText_CountChars(Handle); } }

		public char GetCharacter(int index) { lock (Native.Sync) return (char)Native.FPDFText_GetUnicode(Handle, index); }

		public double GetFontSize(int index) { lock (Native.Sync) return Native.FPDFText_GetFontSize(Handle, index); }

		public FS_RECTF GetCharBox(int index)
		{
			lock (Native.Sync)
			{
				Native.FPDFText_GetCharBox(Handle, index, out double left, out double right, out double bottom, out double top);
				return new FS_RECTF((float)left, (float)top, (float)right, (float)bottom);
			}
		}

		public string GetText(int index, int count)
		{
			lock (Native.Sync)
			{
				var buffer = new ushort[count + 1];
				int written = Native.FPDFText_GetText(Handle, index, count, buffer);
				return ToText(buffer, written - 1);
			}
		}

		public string GetBoundedText(FS_RECTF rect) => GetBoundedText(rect.left, rect.top, rect.right, rect.bottom);

		public string GetBoundedText(float left, float top, float right, float bottom)
		{
			lock (Native.Sync)
			{
				int count = Native.FPDFText_GetBoundedText(Handle, left, top, right, bottom, null, 0);
				if (count <= 0)
					return string.Empty;
				var buffer = new ushort[count + 1];
				int written = Native.FPDFText_GetBoundedText(Handle, left, top, right, bottom, buffer, count + 1);
				return ToText(buffer, Math.Min(written, count));
			}
		}

		static string ToText(ushort[] buffer, int length)
		{
			var chars = new char[Math.Max(length, 0)];
			for (int i = 0; i < chars.Length; i++)
				chars[i] = (char)buffer[i];
			return new string(chars);
		}

		// The first match at or after startIndex, or null.
		public PdfFind Find(string findWhat, FindFlags flags, int startIndex)
		{
			lock (Native.Sync)
			{
				IntPtr search = Native.FPDFText_FindStart(Handle, findWhat, (ulong)flags, startIndex);
				if (search == IntPtr.Zero)
					return null;
				try
				{
					if (Native.FPDFText_FindNext(search) == 0)
						return null;
					int index = Native.FPDFText_GetSchResultIndex(search), count = Native.FPDFText_GetSchCount(search);
					var rects = new List<FS_RECTF>();
					int rectCount = Native.FPDFText_CountRects(Handle, index, count);
					for (int i = 0; i < rectCount; i++)
					{
						Native.FPDFText_GetRect(Handle, i, out double l, out double t, out double r, out double b);
						rects.Add(new FS_RECTF((float)l, (float)t, (float)r, (float)b));
					}
					return new PdfFind(index, new PdfTextInfo(rects));
				}
				finally
				{
					Native.FPDFText_FindClose(search);
				}
			}
		}
	}

	// One match of PdfText.Find.
	public class PdfFind : IDisposable
	{
		internal PdfFind(int charIndex, PdfTextInfo foundText) { CharIndex = charIndex; FoundText = foundText; }

		public int CharIndex { get; }
		public PdfTextInfo FoundText { get; }

		// The native search is closed as soon as the match was read.
		public void Dispose() { }
	}

	public class PdfTextInfo
	{
		internal PdfTextInfo(IList<FS_RECTF> rects) { Rects = rects; }

		public IList<FS_RECTF> Rects { get; }
	}

	// A PDFium bitmap (BGRA/BGRx/BGR/gray) that pages render into.
	public class PdfBitmap : IDisposable
	{
		internal IntPtr Handle;

		public PdfBitmap(int width, int height, bool isUseAlpha) : this(width, height, isUseAlpha, false) { }

		public PdfBitmap(int width, int height, bool isUseAlpha, bool isClear)
		{
			Width = width;
			Height = height;
			lock (Native.Sync)
				Handle = Native.FPDFBitmap_Create(width, height, isUseAlpha ? 1 : 0);
			if (Handle == IntPtr.Zero)
				throw new OutOfMemoryException("PDFium could not create a bitmap of " + width + "x" + height + ".");
			if (isClear)
				FillRect(0, 0, width, height, new FS_COLOR(0, 0, 0, 0));
		}

		// Over the caller's pixels; PDFium has no 1 bpp format, so such a bitmap has only its size.
		public PdfBitmap(int width, int height, BitmapFormats format, IntPtr scan0, int stride)
		{
			Width = width;
			Height = height;
			if (format != BitmapFormats.FXDIB_1bppRgb)
				lock (Native.Sync)
					Handle = Native.FPDFBitmap_CreateEx(width, height, (int)format, scan0, stride);
		}

		public int Width { get; }
		public int Height { get; }
		public IntPtr Buffer { get { lock (Native.Sync) return Native.FPDFBitmap_GetBuffer(Handle); } }
		public int Stride { get { lock (Native.Sync) return Native.FPDFBitmap_GetStride(Handle); } }
		public int[] Palette { get; set; }

		public void FillRect(int left, int top, int width, int height, FS_COLOR color)
		{
			lock (Native.Sync)
				Native.FPDFBitmap_FillRect(Handle, left, top, width, height, color.ToArgb());
		}

		public Image Image => GetImage();

		// A copy of the pixels as a GDI+ bitmap.
		public Image GetImage()
		{
			lock (Native.Sync)
			{
				int format = Native.FPDFBitmap_GetFormat(Handle);
				PixelFormat pixelFormat = format == 4 ? PixelFormat.Format32bppArgb : format == 3 ? PixelFormat.Format32bppRgb : format == 2 ? PixelFormat.Format24bppRgb : PixelFormat.Format8bppIndexed;
				var image = new Bitmap(Width, Height, pixelFormat);
				if (pixelFormat == PixelFormat.Format8bppIndexed)
				{
					ColorPalette palette = image.Palette;
					for (int i = 0; i < 256; i++)
						palette.Entries[i] = Color.FromArgb(i, i, i);
					image.Palette = palette;
				}
				BitmapData data = image.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, pixelFormat);
				int stride = Stride, rowBytes = Math.Min(stride, Math.Abs(data.Stride));
				var row = new byte[rowBytes];
				IntPtr source = Buffer;
				for (int y = 0; y < Height; y++)
				{
					Marshal.Copy(source + y * stride, row, 0, rowBytes);
					Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, rowBytes);
				}
				image.UnlockBits(data);
				return image;
			}
		}

		public void Dispose()
		{
			lock (Native.Sync)
				if (Handle != IntPtr.Zero)
					Native.FPDFBitmap_Destroy(Handle);
			Handle = IntPtr.Zero;
		}
	}
}
