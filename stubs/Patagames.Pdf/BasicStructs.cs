// Stand-in for the Patagames Pdfium.Net SDK: colour, matrix, point and rectangle types in PDF page coordinates
// (y up). Plain value types; FS_MATRIX arithmetic is done here, and its array form goes through PDFsharp (BasicTypes.cs).
using Patagames.Pdf.Net.BasicTypes;

namespace Patagames.Pdf
{
	public struct FS_COLOR
	{
		public int A, R, G, B;

		public FS_COLOR(int a, int r, int g, int b) { A = a; R = r; G = g; B = b; }
		public FS_COLOR(int r, int g, int b) : this(255, r, g, b) { }

		public static FS_COLOR White => new FS_COLOR(255, 255, 255, 255);
		public static FS_COLOR Transparent => new FS_COLOR(0, 255, 255, 255);

		internal ulong ToArgb() => ((ulong)(byte)A << 24) | ((ulong)(byte)R << 16) | ((ulong)(byte)G << 8) | (byte)B;
	}

	public struct FS_POINTF
	{
		public float X, Y;

		public FS_POINTF(float x, float y) { X = x; Y = y; }
	}

	public struct FS_RECTF
	{
		public float left, top, right, bottom;

		public FS_RECTF(float left, float top, float right, float bottom)
		{
			this.left = left; this.top = top; this.right = right; this.bottom = bottom;
		}

		public float Width => right - left;
		public float Height => top - bottom;

		public static bool operator ==(FS_RECTF x, FS_RECTF y) => x.left == y.left && x.top == y.top && x.right == y.right && x.bottom == y.bottom;
		public static bool operator !=(FS_RECTF x, FS_RECTF y) => !(x == y);
		public override bool Equals(object obj) => obj is FS_RECTF r && this == r;
		public override int GetHashCode() => (left, top, right, bottom).GetHashCode();

		internal NativeRect ToNative() => new NativeRect { left = left, top = top, right = right, bottom = bottom };
		internal static FS_RECTF FromNative(NativeRect r) => new FS_RECTF(r.left, r.top, r.right, r.bottom);
	}

	// A PDF transformation matrix [a b c d e f]; a point (x, y) maps to (a*x + c*y + e, b*x + d*y + f).
	public class FS_MATRIX
	{
		public float a, b, c, d, e, f;

		public FS_MATRIX() { SetIdentity(); }

		public FS_MATRIX(float a, float b, float c, float d, float e, float f)
		{
			this.a = a; this.b = b; this.c = c; this.d = d; this.e = e; this.f = f;
		}

		public FS_MATRIX(PdfTypeArray array)
		{
			float[] v = new float[6];
			for (int i = 0; i < 6 && i < array.Count; i++)
				v[i] = array[i].AsFloat();
			a = v[0]; b = v[1]; c = v[2]; d = v[3]; e = v[4]; f = v[5];
		}

		public void SetIdentity() { a = 1; b = 0; c = 0; d = 1; e = 0; f = 0; }

		public bool IsIdentity() => a == 1 && b == 0 && c == 0 && d == 1 && e == 0 && f == 0;

		// Appends m (this first, then m); prepended puts m first.
		public void Concat(FS_MATRIX m, bool prepended = false)
		{
			FS_MATRIX first = prepended ? m : this, second = prepended ? this : m;
			float na = first.a * second.a + first.b * second.c;
			float nb = first.a * second.b + first.b * second.d;
			float nc = first.c * second.a + first.d * second.c;
			float nd = first.c * second.b + first.d * second.d;
			float ne = first.e * second.a + first.f * second.c + second.e;
			float nf = first.e * second.b + first.f * second.d + second.f;
			a = na; b = nb; c = nc; d = nd; e = ne; f = nf;
		}

		// Rotates by angle (radians, counter-clockwise) around the point (x, y).
		public void Rotate(float angle, float x, float y, bool prepended = false)
		{
			float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
			var rotation = new FS_MATRIX(1, 0, 0, 1, -x, -y);
			rotation.Concat(new FS_MATRIX(cos, sin, -sin, cos, 0, 0));
			rotation.Concat(new FS_MATRIX(1, 0, 0, 1, x, y));
			Concat(rotation, prepended);
		}

		public FS_MATRIX GetReverse()
		{
			float det = a * d - b * c;
			if (det == 0)
				return new FS_MATRIX();
			float ra = d / det, rb = -b / det, rc = -c / det, rd = a / det;
			return new FS_MATRIX(ra, rb, rc, rd, -(e * ra + f * rc), -(e * rb + f * rd));
		}

		public void TransformPoint(ref float x, ref float y)
		{
			float nx = a * x + c * y + e;
			y = b * x + d * y + f;
			x = nx;
		}

		public PdfTypeArray ToArray()
		{
			var array = PdfTypeArray.Create();
			foreach (float v in new[] { a, b, c, d, e, f })
				array.AddReal(v);
			return array;
		}

		internal NativeMatrix ToNative() => new NativeMatrix { a = a, b = b, c = c, d = d, e = e, f = f };
		internal static FS_MATRIX FromNative(NativeMatrix m) => new FS_MATRIX(m.a, m.b, m.c, m.d, m.e, m.f);
	}
}
