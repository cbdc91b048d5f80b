// Stand-in for the Patagames Pdfium.Net SDK: the low-level PDF object model (dictionaries, arrays, streams, names,
// strings, indirect objects), which PDFium's C API does not offer. It wraps PDFsharp 6.2.4's objects of the document's
// PDFsharp copy (PdfDocument.Sharp); a change marks that copy as the newer one, so PDFium reads it back before its next use.
using System.Collections;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using NetDocument = Patagames.Pdf.Net.PdfDocument;

namespace Patagames.Pdf.Net.BasicTypes
{
	public class PdfTypeBase
	{
		internal readonly PdfItem Item;
		// The document whose object model this object belongs to; null for objects made by Create.
		internal readonly NetDocument Owner;

		internal PdfTypeBase(PdfItem item, NetDocument owner) { Item = item; Owner = owner; }

		internal static PdfTypeBase Wrap(PdfItem item, NetDocument owner)
		{
			switch (item)
			{
				case null: return null;
				case PdfReference reference: return new PdfTypeIndirect(reference, owner);
				case PdfDictionary dictionary when dictionary.Stream != null: return new PdfTypeStream(dictionary, owner);
				case PdfDictionary dictionary: return new PdfTypeDictionary(dictionary, owner);
				case PdfArray array: return new PdfTypeArray(array, owner);
				case PdfName name: return new PdfTypeName(name, owner);
				case PdfString text: return new PdfTypeString(text, owner);
				default: return new PdfTypeBase(item, owner);
			}
		}

		internal void Changed() => Owner?.SharpChanged();

		// The object number of an indirect object, 0 for a direct one.
		public int ObjectNumber => Item is PdfObject obj && obj.IsIndirect ? obj.Internals.ObjectNumber : 0;

		// This object as T, following an indirect reference; null when it is of another type. A reference to an object
		// that is not there throws when throwException is set.
		public T As<T>(bool throwException = true) where T : PdfTypeBase
		{
			PdfItem item = Item;
			if (item is PdfReference reference)
			{
				item = reference.Value;
				if (item == null && throwException)
					throw new InvalidOperationException("The indirect object " + reference.ObjectNumber + " is missing.");
			}
			return Wrap(item, Owner) as T;
		}

		public bool Is<T>() where T : PdfTypeBase => As<T>(false) != null;

		internal float AsFloat()
		{
			switch (Item is PdfReference reference ? reference.Value : Item)
			{
				case PdfInteger i: return i.Value;
				case PdfLongInteger l: return l.Value;
				case PdfReal r: return (float)r.Value;
				default: return 0;
			}
		}

		internal static string Key(string key) => key.StartsWith("/") ? key : "/" + key;
	}

	public class PdfTypeIndirect : PdfTypeBase
	{
		internal PdfTypeIndirect(PdfReference reference, NetDocument owner) : base(reference, owner) { }

		public int Number => ((PdfReference)Item).ObjectNumber;
	}

	public class PdfTypeName : PdfTypeBase
	{
		internal PdfTypeName(PdfName name, NetDocument owner) : base(name, owner) { }

		public string Value => ((PdfName)Item).Value.TrimStart('/');
	}

	public class PdfTypeString : PdfTypeBase
	{
		internal PdfTypeString(PdfString text, NetDocument owner) : base(text, owner) { }

		// PDFsharp decodes the string (PDFDocEncoding or UTF-16); both forms give that text.
		public string UnicodeString => ((PdfString)Item).Value;
		public string AnsiString => ((PdfString)Item).Value;
	}

	public class PdfTypeArray : PdfTypeBase, IEnumerable<PdfTypeBase>
	{
		PdfArray Array => (PdfArray)Item;

		internal PdfTypeArray(PdfArray array, NetDocument owner) : base(array, owner) { }

		public static PdfTypeArray Create() => new PdfTypeArray(new PdfArray(), null);

		public int Count => Array.Elements.Count;
		public PdfTypeBase this[int index] => Wrap(Array.Elements[index], Owner);
		public PdfTypeBase GetAt(int index) => this[index];

		public string GetStringAt(int index)
		{
			PdfTypeBase item = this[index];
			return item?.As<PdfTypeString>(false)?.UnicodeString ?? item?.As<PdfTypeName>(false)?.Value;
		}

		public void RemoveAt(int index)
		{
			Array.Elements.RemoveAt(index);
			Changed();
		}

		public void AddIndirect(PdfIndirectList list, int objNumber)
		{
			Array.Elements.Add(list.GetObject(objNumber).Reference);
			Changed();
		}

		public void AddName(string name, Encoding encoding)
		{
			Array.Elements.Add(new PdfName(Key(name)));
			Changed();
		}

		internal void AddReal(float value) => Array.Elements.Add(new PdfReal(value));

		public IEnumerator<PdfTypeBase> GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class PdfTypeDictionary : PdfTypeBase
	{
		internal PdfDictionary Dict => (PdfDictionary)Item;

		internal PdfTypeDictionary(PdfDictionary dictionary, NetDocument owner) : base(dictionary, owner) { }

		public static PdfTypeDictionary Create() => new PdfTypeDictionary(new PdfDictionary(), null);

		public PdfTypeBase this[string key]
		{
			get => Wrap(Dict.Elements[Key(key)], Owner);
			set => SetAt(key, value);
		}

		public bool ContainsKey(string key) => Dict.Elements.ContainsKey(Key(key));

		public bool TryGetValue(string key, out PdfTypeBase value)
		{
			value = ContainsKey(key) ? this[key] : null;
			return value != null;
		}

		public ICollection<string> Keys => Dict.Elements.Keys.Select(k => k.TrimStart('/')).ToList();
		public ICollection<PdfTypeBase> Values => Dict.Elements.Values.Select(v => Wrap(v, Owner)).ToList();

		public bool Remove(string key)
		{
			bool removed = Dict.Elements.Remove(Key(key));
			Changed();
			return removed;
		}

		void Set(string key, PdfItem value)
		{
			Dict.Elements[Key(key)] = value;
			Changed();
		}

		public void SetAt(string key, PdfTypeBase value) => Set(key, value.Item);
		public void SetIndirectAt(string key, PdfIndirectList list, int objNumber) => Set(key, list.GetObject(objNumber).Reference);
		public void SetIntegerAt(string key, int value) => Set(key, new PdfInteger(value));
		public void SetNameAt(string key, string name) => Set(key, new PdfName(Key(name)));
		public void SetStringAt(string key, string value) => Set(key, new PdfString(value));

		// A PDF rectangle is [left bottom right top].
		public void SetRectAt(string key, FS_RECTF rect)
		{
			var array = new PdfArray();
			foreach (float v in new[] { rect.left, rect.bottom, rect.right, rect.top })
				array.Elements.Add(new PdfReal(v));
			Set(key, array);
		}

		public FS_RECTF GetRectBy(string key)
		{
			PdfTypeArray array = this[key]?.As<PdfTypeArray>(false);
			if (array == null || array.Count < 4)
				return new FS_RECTF();
			return new FS_RECTF(array[0].AsFloat(), array[3].AsFloat(), array[2].AsFloat(), array[1].AsFloat());
		}

		// Null when the entry is not an array.
		public FS_MATRIX GetMatrixBy(string key)
		{
			PdfTypeArray array = this[key]?.As<PdfTypeArray>(false);
			return array == null ? null : new FS_MATRIX(array);
		}
	}

	public class PdfTypeStream : PdfTypeBase
	{
		PdfDictionary Dict => (PdfDictionary)Item;

		internal PdfTypeStream(PdfDictionary dictionary, NetDocument owner) : base(dictionary, owner) { }

		public static PdfTypeStream Create() => new PdfTypeStream(new PdfDictionary(), null);

		internal static PdfTypeStream FromData(byte[] data)
		{
			var stream = Create();
			stream.InitEmpty();
			stream.Dict.Stream.Value = data;
			return stream;
		}

		public PdfTypeDictionary Dictionary => new PdfTypeDictionary(Dict, Owner);

		public void InitEmpty()
		{
			if (Dict.Stream == null)
				Dict.CreateStream(new byte[0]);
		}

		// The stream gets the entries of dictionary and the (unencoded) data.
		public void Init(byte[] data, PdfTypeDictionary dictionary = null)
		{
			if (dictionary != null)
				foreach (string key in dictionary.Dict.Elements.Keys.ToList())
					Dict.Elements[key] = dictionary.Dict.Elements[key];
			InitEmpty();
			SetContent(data, false);
		}

		// isCompressed: the data is already encoded as the stream's Filter says; otherwise the Filter is dropped.
		public void SetContent(byte[] data, bool isCompressed = false)
		{
			InitEmpty();
			if (!isCompressed)
			{
				Dict.Elements.Remove("/Filter");
				Dict.Elements.Remove("/DecodeParms");
			}
			Dict.Stream.Value = data;
			Changed();
		}

		public byte[] DecodedData => Dict.Stream?.UnfilteredValue ?? new byte[0];
		public string DecodedText => Encoding.UTF8.GetString(DecodedData);
		public int Length => Dict.Stream?.Length ?? 0;
	}

	// The indirect objects of a document, by object number.
	public class PdfIndirectList
	{
		readonly NetDocument _document;
		readonly PdfSharp.Pdf.PdfDocument _sharp;
		readonly Dictionary<int, PdfObject> _objects = new Dictionary<int, PdfObject>();

		PdfIndirectList(NetDocument document)
		{
			_document = document;
			_sharp = document.Sharp;
			foreach (PdfObject obj in _sharp.Internals.GetAllObjects())
				_objects[obj.Internals.ObjectNumber] = obj;
		}

		public static PdfIndirectList FromPdfDocument(NetDocument document) => new PdfIndirectList(document);

		internal PdfObject GetObject(int objNumber) => _objects.TryGetValue(objNumber, out PdfObject obj) ? obj : null;

		public PdfTypeBase this[int objNumber] => PdfTypeBase.Wrap(GetObject(objNumber), _document);

		public int LastObjectNum => _objects.Keys.DefaultIfEmpty(0).Max();

		public int Add(PdfTypeBase obj)
		{
			var item = (PdfObject)obj.Item;
			_sharp.Internals.AddObject(item);
			_objects[item.Internals.ObjectNumber] = item;
			_document.SharpChanged();
			return item.Internals.ObjectNumber;
		}
	}
}
