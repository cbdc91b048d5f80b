// Stand-in for the Patagames Pdfium.Net SDK: documents, their pages, bookmarks and attachments. Native PDFium does the
// work (load, save, page import/insert/delete, metadata, bookmarks, attachments); PDFsharp 6.2.4 holds the object model
// (Root, Trailer, Info setters) and writes encryption. The two are kept in step by handing the bytes over (Sync region).
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.ObjectModel;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net.BasicTypes;
using Patagames.Pdf.Net.Actions;
using Patagames.Pdf.Net.Exceptions;
using Patagames.Pdf.Net.Wrappers;
using PdfSharp.Pdf.IO;
using SharpDocument = PdfSharp.Pdf.PdfDocument;

namespace Patagames.Pdf.Net
{
	public static class PdfCommon
	{
		// The vendor's licence key is not needed here and is not checked; this only starts PDFium.
		public static void Initialize(string licenseKey = null, string specificPath = null, string iccPath = null) => Native.Init();
	}

	public class PdfDocument : IDisposable
	{
		IntPtr _handle, _buffer;
		SharpDocument _sharp;
		bool _sharpChanged, _nativeChanged;
		(string user, string owner, PdfUserAccessPermission permissions, bool encryptMetadata)? _protection;
		internal int Generation;

		PdfDocument(byte[] content, PdfForms forms, string password)
		{
			Open(content, password);
			Pages = new PdfPageCollection(this);
			Attachments = new PdfAttachmentCollection(this);
			FormFill = forms;
			forms?.Attach(this);
		}

		public static PdfDocument Load(string path, PdfForms forms = null, string password = null, bool isWrapper = false) => new PdfDocument(File.ReadAllBytes(path), forms, password);

		public static PdfDocument Load(Stream stream, PdfForms forms = null, string password = null, bool isWrapper = false)
		{
			using var copy = new MemoryStream();
			stream.CopyTo(copy);
			return new PdfDocument(copy.ToArray(), forms, password);
		}

		public static PdfDocument Load(byte[] content, PdfForms forms = null, string password = null) => new PdfDocument(content, forms, password);

		public static PdfDocument CreateNew(PdfForms forms = null) => new PdfDocument(null, forms, null);

		void Open(byte[] content, string password)
		{
			lock (Native.Sync)
			{
				if (content == null)
				{
					_handle = Native.FPDF_CreateNewDocument();
					return;
				}
				_buffer = Marshal.AllocHGlobal(content.Length);
				Marshal.Copy(content, 0, _buffer, content.Length);
				_handle = Native.FPDF_LoadMemDocument(_buffer, content.Length, password == null ? null : Encoding.UTF8.GetBytes(password + "\0"));
				if (_handle == IntPtr.Zero)
				{
					ulong error = Native.FPDF_GetLastError();
					Marshal.FreeHGlobal(_buffer);
					_buffer = IntPtr.Zero;
					if (error == 4)
						throw new InvalidPasswordException();
					throw new IOException("PDFium could not open the document (error " + error + ").");
				}
			}
		}

		void CloseNative()
		{
			lock (Native.Sync)
			{
				Pages?.CloseAll();
				FormFill?.Detach();
				if (_handle != IntPtr.Zero)
					Native.FPDF_CloseDocument(_handle);
				if (_buffer != IntPtr.Zero)
					Marshal.FreeHGlobal(_buffer);
				_handle = _buffer = IntPtr.Zero;
			}
		}

		public void Dispose()
		{
			CloseNative();
			_sharp = null;
		}

		#region Sync: native PDFium document and PDFsharp object model
		// The native document, reloaded first when the object model was changed since it was last handed over.
		internal IntPtr Handle
		{
			get
			{
				if (_sharpChanged)
				{
					using var output = new MemoryStream();
					_sharp.Save(output, false);
					_sharp = null;
					_sharpChanged = false;
					CloseNative();
					Open(output.ToArray(), null);
					Generation++;
					FormFill?.Attach(this);
				}
				if (_handle == IntPtr.Zero)
					throw new ObjectDisposedException(nameof(PdfDocument));
				return _handle;
			}
		}

		// The object model, read again from the native document when that was changed since.
		internal SharpDocument Sharp
		{
			get
			{
				if (_sharp == null || _nativeChanged)
				{
					byte[] bytes;
					lock (Native.Sync)
						bytes = Native.Save(Handle, (ulong)SaveFlags.RemoveSecurity);
					_sharp = PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Modify);
					_nativeChanged = false;
				}
				return _sharp;
			}
		}

		internal void NativeChanged() => _nativeChanged = true;
		internal void SharpChanged() => _sharpChanged = true;
		#endregion

		public PdfPageCollection Pages { get; }
		public PdfAttachmentCollection Attachments { get; }
		public PdfForms FormFill { get; }

		public PdfTypeDictionary Root => new PdfTypeDictionary(Sharp.Internals.Catalog, this);

		// The trailer entries the code reads (Root, Info), in a dictionary of their own around the live objects.
		public PdfTypeDictionary Trailer
		{
			get
			{
				var trailer = new PdfSharp.Pdf.PdfDictionary();
				trailer.Elements["/Root"] = Sharp.Internals.Catalog;
				trailer.Elements["/Info"] = Sharp.Info;
				return new PdfTypeDictionary(trailer, this);
			}
		}

		public IEnumerable<PdfBookmark> Bookmarks
		{
			get
			{
				var list = new List<PdfBookmark>();
				lock (Native.Sync)
					for (IntPtr b = Native.FPDFBookmark_GetFirstChild(Handle, IntPtr.Zero); b != IntPtr.Zero; b = Native.FPDFBookmark_GetNextSibling(Handle, b))
						list.Add(new PdfBookmark(this, b));
				return list;
			}
		}

		public string GetMetaText(string tag)
		{
			lock (Native.Sync)
				return Native.Utf16((buffer, length) => Native.FPDF_GetMetaText(Handle, Encoding.ASCII.GetBytes(tag + "\0"), buffer, length));
		}

		void SetInfo(string key, string value)
		{
			Sharp.Info.Elements.SetString("/" + key, value ?? string.Empty);
			SharpChanged();
		}

		public string Title { get => GetMetaText("Title"); set => SetInfo("Title", value); }
		public string Author { get => GetMetaText("Author"); set => SetInfo("Author", value); }
		public string Subject { get => GetMetaText("Subject"); set => SetInfo("Subject", value); }
		public string Keywords { get => GetMetaText("Keywords"); set => SetInfo("Keywords", value); }
		public string Creator { get => GetMetaText("Creator"); set => SetInfo("Creator", value); }
		public string Producer { get => GetMetaText("Producer"); set => SetInfo("Producer", value); }
		public string CreationDate => GetMetaText("CreationDate");
		public string ModificationDate => GetMetaText("ModDate");
		public string Trapped => GetMetaText("Trapped");

		public PdfUserAccessPermission Permission
		{
			get { lock (Native.Sync) return (PdfUserAccessPermission)unchecked((int)(uint)Native.FPDF_GetDocPermissions(Handle)); }
		}

		public int SecurityRevision
		{
			get { lock (Native.Sync) return Native.FPDF_GetSecurityHandlerRevision(Handle); }
		}

		// The version times ten (1.7 is 17), as the file header states it.
		public int Version
		{
			get { lock (Native.Sync) return Native.FPDF_GetFileVersion(Handle, out int version) != 0 ? version : 0; }
		}

		// Kept until the document is saved, which then writes it encrypted (PDFsharp, AES-128).
		public void SetPasswordProtection(string userPassword, string ownerPassword, PdfUserAccessPermission permissions, bool encryptMetadata, EncriptionAlgorithm algorithm = default)
			=> _protection = (userPassword, ownerPassword, permissions, encryptMetadata);

		public void Save(string filename, SaveFlags flags) => File.WriteAllBytes(filename, GetBytes(flags));

		public void Save(Stream stream, SaveFlags flags)
		{
			byte[] bytes = GetBytes(flags);
			stream.Write(bytes, 0, bytes.Length);
		}

		byte[] GetBytes(SaveFlags flags)
		{
			byte[] bytes;
			lock (Native.Sync)
				bytes = Native.Save(Handle, (ulong)(flags & SaveFlags.RemoveSecurity));
			if (_protection == null)
				return bytes;
			var (user, owner, permissions, encryptMetadata) = _protection.Value;
			var document = PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Modify);
			var security = document.SecuritySettings;
			security.UserPassword = user ?? string.Empty;
			// PDFsharp needs an owner password to encrypt; without one the user password serves.
			security.OwnerPassword = string.IsNullOrEmpty(owner) ? user ?? string.Empty : owner;
			security.PermitPrint = permissions.HasFlag(PdfUserAccessPermission.PrintDocument);
			security.PermitModifyDocument = permissions.HasFlag(PdfUserAccessPermission.ModifyDocument);
			security.PermitExtractContent = permissions.HasFlag(PdfUserAccessPermission.AccessContentForExtraction);
			security.PermitAnnotations = permissions.HasFlag(PdfUserAccessPermission.ModifyAnnotations);
			security.PermitFormsFill = permissions.HasFlag(PdfUserAccessPermission.FillForm);
			security.PermitAssembleDocument = permissions.HasFlag(PdfUserAccessPermission.AssembleDocument);
			security.PermitFullQualityPrint = permissions.HasFlag(PdfUserAccessPermission.PrintDocumentHighRes);
			document.SecurityHandler.SetEncryptionToV4UsingAES(encryptMetadata);
			using var output = new MemoryStream();
			document.Save(output, false);
			return output.ToArray();
		}
	}

	public class PdfPageCollection : IEnumerable<PdfPage>
	{
		readonly PdfDocument _document;
		readonly List<PdfPage> _pages = new List<PdfPage>();

		internal PdfPageCollection(PdfDocument document)
		{
			_document = document;
			lock (Native.Sync)
				for (int i = Native.FPDF_GetPageCount(document.Handle); i > 0; i--)
					_pages.Add(new PdfPage(document, this));
		}

		internal int IndexOf(PdfPage page) => _pages.IndexOf(page);
		internal void CloseAll() => _pages.ForEach(p => p.Dispose());

		public int Count => _pages.Count;
		public PdfPage this[int index] => _pages[index];
		// The page a viewer shows (PdfViewer sets it); the first page otherwise.
		internal int CurrentIndex;
		public PdfPage CurrentPage => _pages.Count == 0 ? null : _pages[Math.Min(CurrentIndex, _pages.Count - 1)];

		// pageRange is one-based, e.g. "1,3,5-7"; the pages are inserted before insertIndex.
		public bool ImportPages(PdfDocument sourceDoc, string pageRange, int insertIndex)
		{
			lock (Native.Sync)
			{
				int before = Native.FPDF_GetPageCount(_document.Handle);
				bool ok = Native.FPDF_ImportPages(_document.Handle, sourceDoc.Handle, pageRange == null ? null : Encoding.ASCII.GetBytes(pageRange + "\0"), insertIndex) != 0;
				int added = Native.FPDF_GetPageCount(_document.Handle) - before;
				for (int i = 0; i < added; i++)
					_pages.Insert(insertIndex + i, new PdfPage(_document, this));
				_document.NativeChanged();
				return ok;
			}
		}

		public PdfPage InsertPageAt(int index, double width, double height)
		{
			lock (Native.Sync)
			{
				IntPtr handle = Native.FPDFPage_New(_document.Handle, index, width, height);
				if (handle == IntPtr.Zero)
					throw new IOException("PDFium could not insert a page.");
				Native.FPDF_ClosePage(handle);
				var page = new PdfPage(_document, this);
				_pages.Insert(index, page);
				_document.NativeChanged();
				return page;
			}
		}

		public void DeleteAt(int index)
		{
			lock (Native.Sync)
			{
				_pages[index].Dispose();
				Native.FPDFPage_Delete(_document.Handle, index);
				_pages.RemoveAt(index);
				_document.NativeChanged();
			}
		}

		public IEnumerator<PdfPage> GetEnumerator() => _pages.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class PdfBookmark
	{
		internal PdfBookmark(PdfDocument document, IntPtr handle)
		{
			Title = Native.Utf16((buffer, length) => Native.FPDFBookmark_GetTitle(handle, buffer, length));
			IntPtr action = Native.FPDFBookmark_GetAction(handle);
			IntPtr dest = Native.FPDFBookmark_GetDest(document.Handle, handle);
			if (action != IntPtr.Zero)
			{
				Action = new PdfAction((ActionTypes)(int)Native.FPDFAction_GetType(action));
				if (dest == IntPtr.Zero)
					dest = Native.FPDFAction_GetDest(document.Handle, action);
			}
			if (dest != IntPtr.Zero)
				Destination = new PdfDestination(Native.FPDFDest_GetDestPageIndex(document.Handle, dest));
		}

		public string Title { get; }
		public PdfAction Action { get; }
		public PdfDestination Destination { get; }
	}

	public class PdfDestination
	{
		internal PdfDestination(int pageIndex) { PageIndex = pageIndex; }
		public int PageIndex { get; }
	}

	// The embedded files of the document's name tree; adding one writes it into the document.
	public class PdfAttachmentCollection : Collection<PdfAttachment>
	{
		readonly PdfDocument _document;

		internal PdfAttachmentCollection(PdfDocument document)
		{
			_document = document;
			lock (Native.Sync)
			{
				int count = Native.FPDFDoc_GetAttachmentCount(document.Handle);
				for (int i = 0; i < count; i++)
					Items.Add(PdfAttachment.Read(Native.FPDFDoc_GetAttachment(document.Handle, i)));
			}
		}

		protected override void InsertItem(int index, PdfAttachment item)
		{
			lock (Native.Sync)
			{
				IntPtr handle = Native.FPDFDoc_AddAttachment(_document.Handle, item.Name);
				if (handle == IntPtr.Zero || Native.FPDFAttachment_SetFile(handle, _document.Handle, item.Content, (ulong)item.Content.Length) == 0)
					throw new IOException("PDFium could not add the attachment " + item.Name + ".");
				if (item.FileSpecification.EmbeddedFile.ModificationDate != null)
					Native.FPDFAttachment_SetStringValue(handle, "ModDate", item.FileSpecification.EmbeddedFile.ModificationDate);
				if (item.FileSpecification.Description != null)
					Native.FPDFAttachment_SetDescription(handle, item.FileSpecification.Description);
				_document.NativeChanged();
			}
			base.InsertItem(index, item);
		}
	}

	public class PdfAttachment
	{
		public PdfAttachment(PdfDocument document, string name, byte[] content)
		{
			Name = name;
			Content = content;
			FileSpecification = new PdfFileSpecification { FileName = name, EmbeddedFile = new PdfFile { Stream = PdfTypeStream.FromData(content) } };
		}

		internal static PdfAttachment Read(IntPtr handle)
		{
			string name = Native.Utf16((buffer, length) => Native.FPDFAttachment_GetName(handle, buffer, length));
			Native.FPDFAttachment_GetFile(handle, null, 0, out ulong size);
			var content = new byte[size];
			if (size > 0)
				Native.FPDFAttachment_GetFile(handle, content, size, out size);
			return new PdfAttachment(null, name, content);
		}

		public string Name { get; }
		public byte[] Content { get; }
		public PdfFileSpecification FileSpecification { get; }
	}
}

namespace Patagames.Pdf.Net.Actions
{
	public class PdfAction
	{
		internal PdfAction(ActionTypes type) { ActionType = type; }
		public ActionTypes ActionType { get; }
	}
}

namespace Patagames.Pdf.Net.Wrappers
{
	public class PdfFileSpecification
	{
		public string FileName { get; internal set; }
		public string Description { get; set; }
		public PdfFile EmbeddedFile { get; internal set; }
	}

	public class PdfFile
	{
		public string ModificationDate { get; set; }
		// The file's content, decoded, in a stream object of its own.
		public PdfTypeStream Stream { get; internal set; }
	}
}

namespace Patagames.Pdf.Net.Exceptions
{
	public class InvalidPasswordException : Exception
	{
		public InvalidPasswordException() : base("The password is missing or wrong.") { }
	}
}
