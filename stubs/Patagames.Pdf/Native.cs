// Stand-in for the Patagames Pdfium.Net SDK: the calls into native PDFium (libpdfium.so from bblanchon.PDFium.Linux),
// which the other files of this stand-in hand their work to. Linux 64-bit: C "unsigned long" and size_t are 64 bits.
using System.Runtime.InteropServices;
using System.Text;

namespace Patagames.Pdf
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct NativeMatrix { public float a, b, c, d, e, f; }

	[StructLayout(LayoutKind.Sequential)]
	internal struct NativeRect { public float left, top, right, bottom; }

	internal static class Native
	{
		const string Lib = "pdfium";
		// PDFium is not thread-safe: callers that touch a document take this lock.
		internal static readonly object Sync = new object();

		static Native() { FPDF_InitLibrary(); }
		internal static void Init() { }

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate int WriteBlock(IntPtr pThis, IntPtr data, ulong size);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate int GetBlock(IntPtr param, ulong position, IntPtr buffer, ulong size);

		[StructLayout(LayoutKind.Sequential)]
		internal struct FileWrite { public int Version; public IntPtr WriteBlock; }
		[StructLayout(LayoutKind.Sequential)]
		internal struct FileAccess { public ulong FileLen; public IntPtr GetBlock; public IntPtr Param; }

		[DllImport(Lib)] static extern void FPDF_InitLibrary();
		[DllImport(Lib)] internal static extern ulong FPDF_GetLastError();
		[DllImport(Lib)] internal static extern IntPtr FPDF_LoadMemDocument(IntPtr data, int size, byte[] password);
		[DllImport(Lib)] internal static extern IntPtr FPDF_CreateNewDocument();
		[DllImport(Lib)] internal static extern void FPDF_CloseDocument(IntPtr doc);
		[DllImport(Lib)] internal static extern int FPDF_SaveAsCopy(IntPtr doc, ref FileWrite fileWrite, ulong flags);
		[DllImport(Lib)] internal static extern int FPDF_GetPageCount(IntPtr doc);
		[DllImport(Lib)] internal static extern ulong FPDF_GetMetaText(IntPtr doc, byte[] tag, byte[] buffer, ulong buflen);
		[DllImport(Lib)] internal static extern ulong FPDF_GetDocPermissions(IntPtr doc);
		[DllImport(Lib)] internal static extern int FPDF_GetSecurityHandlerRevision(IntPtr doc);
		[DllImport(Lib)] internal static extern int FPDF_GetFileVersion(IntPtr doc, out int version);
		[DllImport(Lib)] internal static extern int FPDF_ImportPages(IntPtr dest, IntPtr src, byte[] range, int index);

		[DllImport(Lib)] internal static extern IntPtr FPDF_LoadPage(IntPtr doc, int index);
		[DllImport(Lib)] internal static extern void FPDF_ClosePage(IntPtr page);
		[DllImport(Lib)] internal static extern float FPDF_GetPageWidthF(IntPtr page);
		[DllImport(Lib)] internal static extern float FPDF_GetPageHeightF(IntPtr page);
		[DllImport(Lib)] internal static extern int FPDFPage_GetRotation(IntPtr page);
		[DllImport(Lib)] internal static extern void FPDFPage_SetRotation(IntPtr page, int rotate);
		[DllImport(Lib)] internal static extern int FPDFPage_GetMediaBox(IntPtr page, out float left, out float bottom, out float right, out float top);
		[DllImport(Lib)] internal static extern void FPDFPage_SetMediaBox(IntPtr page, float left, float bottom, float right, float top);
		[DllImport(Lib)] internal static extern int FPDFPage_GetCropBox(IntPtr page, out float left, out float bottom, out float right, out float top);
		[DllImport(Lib)] internal static extern void FPDFPage_SetCropBox(IntPtr page, float left, float bottom, float right, float top);
		[DllImport(Lib)] internal static extern IntPtr FPDFPage_New(IntPtr doc, int index, double width, double height);
		[DllImport(Lib)] internal static extern void FPDFPage_Delete(IntPtr doc, int index);
		[DllImport(Lib)] internal static extern int FPDFPage_GenerateContent(IntPtr page);
		[DllImport(Lib)] internal static extern int FPDFPage_Flatten(IntPtr page, int flag);
		[DllImport(Lib)] internal static extern int FPDFPage_TransFormWithClip(IntPtr page, ref NativeMatrix matrix, ref NativeRect clip);
		[DllImport(Lib)] internal static extern void FPDFPage_TransformAnnots(IntPtr page, double a, double b, double c, double d, double e, double f);
		[DllImport(Lib)] internal static extern void FPDF_RenderPageBitmap(IntPtr bitmap, IntPtr page, int x, int y, int width, int height, int rotate, int flags);

		[DllImport(Lib)] internal static extern IntPtr FPDFBitmap_Create(int width, int height, int alpha);
		[DllImport(Lib)] internal static extern IntPtr FPDFBitmap_CreateEx(int width, int height, int format, IntPtr firstScan, int stride);
		[DllImport(Lib)] internal static extern int FPDFBitmap_FillRect(IntPtr bitmap, int left, int top, int width, int height, ulong color);
		[DllImport(Lib)] internal static extern IntPtr FPDFBitmap_GetBuffer(IntPtr bitmap);
		[DllImport(Lib)] internal static extern int FPDFBitmap_GetStride(IntPtr bitmap);
		[DllImport(Lib)] internal static extern int FPDFBitmap_GetFormat(IntPtr bitmap);
		[DllImport(Lib)] internal static extern void FPDFBitmap_Destroy(IntPtr bitmap);

		[DllImport(Lib)] internal static extern IntPtr FPDFText_LoadPage(IntPtr page);
		[DllImport(Lib)] internal static extern void FPDFText_ClosePage(IntPtr textPage);
		[DllImport(Lib)] internal static extern int FPDFText_CountChars(IntPtr textPage);
		[DllImport(Lib)] internal static extern uint FPDFText_GetUnicode(IntPtr textPage, int index);
		[DllImport(Lib)] internal static extern double FPDFText_GetFontSize(IntPtr textPage, int index);
		[DllImport(Lib)] internal static extern int FPDFText_GetCharBox(IntPtr textPage, int index, out double left, out double right, out double bottom, out double top);
		[DllImport(Lib)] internal static extern int FPDFText_GetText(IntPtr textPage, int start, int count, ushort[] result);
		[DllImport(Lib)] internal static extern int FPDFText_GetBoundedText(IntPtr textPage, double left, double top, double right, double bottom, ushort[] buffer, int buflen);
		[DllImport(Lib)] internal static extern IntPtr FPDFText_FindStart(IntPtr textPage, [MarshalAs(UnmanagedType.LPWStr)] string findWhat, ulong flags, int startIndex);
		[DllImport(Lib)] internal static extern int FPDFText_FindNext(IntPtr handle);
		[DllImport(Lib)] internal static extern int FPDFText_GetSchResultIndex(IntPtr handle);
		[DllImport(Lib)] internal static extern int FPDFText_GetSchCount(IntPtr handle);
		[DllImport(Lib)] internal static extern void FPDFText_FindClose(IntPtr handle);
		[DllImport(Lib)] internal static extern int FPDFText_CountRects(IntPtr textPage, int start, int count);
		[DllImport(Lib)] internal static extern int FPDFText_GetRect(IntPtr textPage, int index, out double left, out double top, out double right, out double bottom);

		[DllImport(Lib)] internal static extern int FPDFPage_CountObjects(IntPtr page);
		[DllImport(Lib)] internal static extern IntPtr FPDFPage_GetObject(IntPtr page, int index);
		[DllImport(Lib)] internal static extern void FPDFPage_InsertObject(IntPtr page, IntPtr obj);
		[DllImport(Lib)] internal static extern int FPDFPageObj_GetType(IntPtr obj);
		[DllImport(Lib)] internal static extern int FPDFPageObj_GetBounds(IntPtr obj, out float left, out float bottom, out float right, out float top);
		[DllImport(Lib)] internal static extern int FPDFPageObj_SetFillColor(IntPtr obj, uint r, uint g, uint b, uint a);
		[DllImport(Lib)] internal static extern int FPDFPageObj_SetStrokeColor(IntPtr obj, uint r, uint g, uint b, uint a);
		[DllImport(Lib)] internal static extern int FPDFPageObj_SetStrokeWidth(IntPtr obj, float width);
		[DllImport(Lib)] internal static extern int FPDFPageObj_GetMatrix(IntPtr obj, out NativeMatrix matrix);
		[DllImport(Lib)] internal static extern int FPDFPageObj_SetMatrix(IntPtr obj, ref NativeMatrix matrix);
		[DllImport(Lib)] internal static extern void FPDFPageObj_Transform(IntPtr obj, double a, double b, double c, double d, double e, double f);
		[DllImport(Lib)] internal static extern IntPtr FPDFPageObj_NewImageObj(IntPtr doc);
		[DllImport(Lib)] internal static extern int FPDFImageObj_LoadJpegFileInline(IntPtr[] pages, int count, IntPtr imageObject, ref FileAccess fileAccess);
		[DllImport(Lib)] internal static extern IntPtr FPDFPageObj_CreateNewPath(float x, float y);
		[DllImport(Lib)] internal static extern int FPDFPath_MoveTo(IntPtr path, float x, float y);
		[DllImport(Lib)] internal static extern int FPDFPath_LineTo(IntPtr path, float x, float y);
		[DllImport(Lib)] internal static extern int FPDFPath_Close(IntPtr path);
		[DllImport(Lib)] internal static extern int FPDFPath_SetDrawMode(IntPtr path, int fillMode, int stroke);
		[DllImport(Lib)] internal static extern IntPtr FPDFPageObj_CreateTextObj(IntPtr doc, IntPtr font, float fontSize);
		[DllImport(Lib)] internal static extern int FPDFText_SetText(IntPtr textObject, [MarshalAs(UnmanagedType.LPWStr)] string text);
		[DllImport(Lib)] internal static extern IntPtr FPDFText_LoadStandardFont(IntPtr doc, string font);
		[DllImport(Lib)] internal static extern IntPtr FPDFTextObj_GetFont(IntPtr textObject);
		[DllImport(Lib)] internal static extern UIntPtr FPDFFont_GetBaseFontName(IntPtr font, byte[] buffer, UIntPtr length);
		[DllImport(Lib)] internal static extern int FPDFFont_GetFlags(IntPtr font);
		[DllImport(Lib)] internal static extern int FPDFFont_GetIsEmbedded(IntPtr font);
		[DllImport(Lib)] internal static extern int FPDFFont_GetWeight(IntPtr font);

		[DllImport(Lib)] internal static extern int FPDFPage_GetAnnotCount(IntPtr page);
		[DllImport(Lib)] internal static extern IntPtr FPDFPage_GetAnnot(IntPtr page, int index);
		[DllImport(Lib)] internal static extern IntPtr FPDFPage_CreateAnnot(IntPtr page, int subtype);
		[DllImport(Lib)] internal static extern void FPDFPage_CloseAnnot(IntPtr annot);
		[DllImport(Lib)] internal static extern int FPDFAnnot_GetSubtype(IntPtr annot);
		[DllImport(Lib)] internal static extern int FPDFAnnot_GetRect(IntPtr annot, out NativeRect rect);
		[DllImport(Lib)] internal static extern int FPDFAnnot_SetRect(IntPtr annot, ref NativeRect rect);
		[DllImport(Lib)] internal static extern ulong FPDFAnnot_GetStringValue(IntPtr annot, string key, byte[] buffer, ulong buflen);
		[DllImport(Lib)] internal static extern int FPDFAnnot_SetStringValue(IntPtr annot, string key, [MarshalAs(UnmanagedType.LPWStr)] string value);
		[DllImport(Lib)] internal static extern int FPDFAnnot_AppendObject(IntPtr annot, IntPtr obj);
		[DllImport(Lib)] internal static extern int FPDFAnnot_SetFlags(IntPtr annot, int flags);
		[DllImport(Lib)] internal static extern IntPtr FPDFAnnot_GetFileAttachment(IntPtr annot);
		[DllImport(Lib)] internal static extern int FPDFAnnot_GetFormFieldType(IntPtr form, IntPtr annot);
		[DllImport(Lib)] internal static extern ulong FPDFAnnot_GetFormFieldName(IntPtr form, IntPtr annot, byte[] buffer, ulong buflen);
		[DllImport(Lib)] internal static extern ulong FPDFAnnot_GetFormFieldAlternateName(IntPtr form, IntPtr annot, byte[] buffer, ulong buflen);
		[DllImport(Lib)] internal static extern ulong FPDFAnnot_GetFormFieldValue(IntPtr form, IntPtr annot, byte[] buffer, ulong buflen);
		[DllImport(Lib)] internal static extern int FPDFAnnot_GetOptionCount(IntPtr form, IntPtr annot);
		[DllImport(Lib)] internal static extern ulong FPDFAnnot_GetOptionLabel(IntPtr form, IntPtr annot, int index, byte[] buffer, ulong buflen);
		[DllImport(Lib)] internal static extern int FPDFAnnot_IsOptionSelected(IntPtr form, IntPtr annot, int index);

		[DllImport(Lib)] internal static extern IntPtr FPDFDOC_InitFormFillEnvironment(IntPtr doc, IntPtr formInfo);
		[DllImport(Lib)] internal static extern void FPDFDOC_ExitFormFillEnvironment(IntPtr form);
		[DllImport(Lib)] internal static extern void FPDF_FFLDraw(IntPtr form, IntPtr bitmap, IntPtr page, int x, int y, int width, int height, int rotate, int flags);

		[DllImport(Lib)] internal static extern IntPtr FPDFBookmark_GetFirstChild(IntPtr doc, IntPtr bookmark);
		[DllImport(Lib)] internal static extern IntPtr FPDFBookmark_GetNextSibling(IntPtr doc, IntPtr bookmark);
		[DllImport(Lib)] internal static extern ulong FPDFBookmark_GetTitle(IntPtr bookmark, byte[] buffer, ulong buflen);
		[DllImport(Lib)] internal static extern IntPtr FPDFBookmark_GetDest(IntPtr doc, IntPtr bookmark);
		[DllImport(Lib)] internal static extern IntPtr FPDFBookmark_GetAction(IntPtr bookmark);
		[DllImport(Lib)] internal static extern ulong FPDFAction_GetType(IntPtr action);
		[DllImport(Lib)] internal static extern IntPtr FPDFAction_GetDest(IntPtr doc, IntPtr action);
		[DllImport(Lib)] internal static extern int FPDFDest_GetDestPageIndex(IntPtr doc, IntPtr dest);

		[DllImport(Lib)] internal static extern int FPDFDoc_GetAttachmentCount(IntPtr doc);
		[DllImport(Lib)] internal static extern IntPtr FPDFDoc_GetAttachment(IntPtr doc, int index);
		[DllImport(Lib)] internal static extern IntPtr FPDFDoc_AddAttachment(IntPtr doc, [MarshalAs(UnmanagedType.LPWStr)] string name);
		[DllImport(Lib)] internal static extern ulong FPDFAttachment_GetName(IntPtr attachment, byte[] buffer, ulong buflen);
		[DllImport(Lib)] internal static extern int FPDFAttachment_GetFile(IntPtr attachment, byte[] buffer, ulong buflen, out ulong outBuflen);
		[DllImport(Lib)] internal static extern int FPDFAttachment_SetFile(IntPtr attachment, IntPtr doc, byte[] contents, ulong len);
		[DllImport(Lib)] internal static extern int FPDFAttachment_SetStringValue(IntPtr attachment, string key, [MarshalAs(UnmanagedType.LPWStr)] string value);
		[DllImport(Lib)] internal static extern int FPDFAttachment_SetDescription(IntPtr attachment, [MarshalAs(UnmanagedType.LPWStr)] string value);

		// A UTF-16LE string a "get" call wrote into a byte buffer (length in bytes, terminator included).
		internal static string Utf16(Func<byte[], ulong, ulong> get)
		{
			ulong len = get(null, 0);
			if (len <= 2)
				return string.Empty;
			var buffer = new byte[len];
			get(buffer, len);
			return Encoding.Unicode.GetString(buffer, 0, (int)len - 2);
		}

		// Writes a document into bytes with FPDF_SaveAsCopy.
		internal static byte[] Save(IntPtr doc, ulong flags)
		{
			using var output = new MemoryStream();
			WriteBlock write = (pThis, data, size) =>
			{
				var chunk = new byte[size];
				Marshal.Copy(data, chunk, 0, (int)size);
				output.Write(chunk, 0, chunk.Length);
				return 1;
			};
			var fileWrite = new FileWrite { Version = 1, WriteBlock = Marshal.GetFunctionPointerForDelegate(write) };
			int ok = FPDF_SaveAsCopy(doc, ref fileWrite, flags);
			GC.KeepAlive(write);
			if (ok == 0)
				throw new IOException("PDFium could not save the document.");
			return output.ToArray();
		}
	}
}
