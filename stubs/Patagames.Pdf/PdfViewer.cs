// Stand-in for the Patagames Pdfium.Net SDK: the WinForms viewer, a plain scrolling control that draws the pages one
// below the other as native PDFium renders them (PdfPage.Render). Settings without a drawing role here are kept only.
using System.Drawing;
using System.Windows.Forms;
using Patagames.Pdf.Enums;

namespace Patagames.Pdf.Net.Controls.WinForms
{
	public class PdfViewer : ScrollableControl
	{
		PdfDocument _document;
		int _currentIndex;
		readonly Dictionary<int, (Size size, Image image)> _rendered = new Dictionary<int, (Size, Image)>();

		public PdfViewer()
		{
			DoubleBuffered = true;
			AutoScroll = true;
		}

		public event EventHandler CurrentPageChanged;

		public PdfDocument Document
		{
			get => _document;
			set
			{
				_document = value;
				ClearRendered();
				_currentIndex = 0;
				UpdateLayout();
				CurrentPageChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public int CurrentIndex
		{
			get => _currentIndex;
			set
			{
				if (_document == null || value < 0 || value >= _document.Pages.Count)
					return;
				_currentIndex = value;
				_document.Pages.CurrentIndex = value;
				AutoScrollPosition = new Point(0, PageRect(value).Top - AutoScrollPosition.Y - PageMargin.Top);
				Invalidate();
				CurrentPageChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public float Zoom { get; set; } = 1f;
		public SizeModes SizeMode { get; set; }
		public ViewModes ViewMode { get; set; }
		public MouseModes MouseMode { get; set; }
		public RenderFlags RenderFlags { get; set; } = RenderFlags.FPDF_ANNOT;
		public Padding PageMargin { get; set; } = new Padding(10);
		public Color PageBackColor { get; set; } = Color.White;
		public Color PageBorderColor { get; set; } = Color.Black;
		public Color PageSeparatorColor { get; set; } = Color.Gray;
		public Color CurrentPageHighlightColor { get; set; } = Color.Orange;
		public bool ShowCurrentPageHighlight { get; set; }
		public bool ShowPageSeparator { get; set; }
		public ContentAlignment PageAlign { get; set; } = ContentAlignment.MiddleCenter;
		public Color FormHighlightColor { get; set; }
		public BlendTypes FormsBlendMode { get; set; }
		public string LoadingIconText { get; set; }
		public int OptimizedLoadThreshold { get; set; }
		public bool PageAutoDispose { get; set; }
		public Color TextSelectColor { get; set; }
		public int TilesCount { get; set; }
		public bool UseProgressiveRender { get; set; }
		public bool ShowLoadingIcon { get; set; }

		// The page's place in the scrolled area (not shifted by scrolling).
		Rectangle PageRect(int index)
		{
			int available = Math.Max(1, ClientSize.Width - PageMargin.Horizontal);
			int top = PageMargin.Top;
			for (int i = 0; ; i++)
			{
				PdfPage page = _document.Pages[i];
				float scale = SizeMode == SizeModes.FitToSize
					? Math.Min(available / page.Width, Math.Max(1, ClientSize.Height - PageMargin.Vertical) / page.Height)
					: available / page.Width;
				var size = new Size((int)(page.Width * scale * Zoom), (int)(page.Height * scale * Zoom));
				if (i == index)
					return new Rectangle(PageMargin.Left + Math.Max(0, (available - size.Width) / 2), top, size.Width, size.Height);
				top += size.Height + PageMargin.Vertical;
			}
		}

		void UpdateLayout()
		{
			int count = _document?.Pages.Count ?? 0;
			AutoScrollMinSize = count == 0 ? Size.Empty : new Size(0, PageRect(count - 1).Bottom + PageMargin.Bottom);
			Invalidate();
		}

		void ClearRendered()
		{
			foreach (var entry in _rendered.Values)
				entry.image.Dispose();
			_rendered.Clear();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (_document != null)
				UpdateLayout();
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_document == null)
				return;
			for (int i = 0; i < _document.Pages.Count; i++)
			{
				Rectangle rect = PageRect(i);
				rect.Offset(AutoScrollPosition);
				if (rect.Bottom < 0 || rect.Top > ClientSize.Height || rect.Width < 1 || rect.Height < 1)
					continue;
				if (!_rendered.TryGetValue(i, out var entry) || entry.size != rect.Size)
				{
					entry.image?.Dispose();
					using (var bitmap = new PdfBitmap(rect.Width, rect.Height, false, false))
					{
						bitmap.FillRect(0, 0, rect.Width, rect.Height, new FS_COLOR(PageBackColor.A, PageBackColor.R, PageBackColor.G, PageBackColor.B));
						_document.Pages[i].Render(bitmap, 0, 0, rect.Width, rect.Height, PageRotate.Normal, RenderFlags);
						entry = (rect.Size, bitmap.GetImage());
					}
					_rendered[i] = entry;
				}
				e.Graphics.DrawImage(entry.image, rect);
				using (var pen = new Pen(ShowCurrentPageHighlight && i == _currentIndex ? CurrentPageHighlightColor : PageBorderColor))
					e.Graphics.DrawRectangle(pen, rect);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				ClearRendered();
			base.Dispose(disposing);
		}
	}
}
