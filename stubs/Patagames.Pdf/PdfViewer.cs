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
		readonly List<SizeF> _pageSizes = new List<SizeF>();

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
				AutoScrollPosition = new Point(0, PageRect(value).Top - PageMargin.Top);
				SetCurrent(value);
			}
		}

		float _zoom = 1f;
		SizeModes _sizeMode;

		public float Zoom { get => _zoom; set { _zoom = value; UpdateLayout(); } }
		public SizeModes SizeMode { get => _sizeMode; set { _sizeMode = value; UpdateLayout(); } }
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
				SizeF page = _pageSizes[i];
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
			ClearRendered();
			_pageSizes.Clear();
			foreach (PdfPage page in (IEnumerable<PdfPage>)_document?.Pages ?? new PdfPage[0])
				_pageSizes.Add(new SizeF(page.Width, page.Height));
			int count = _pageSizes.Count;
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
			UpdateLayout();
		}

		void SetCurrent(int index)
		{
			bool changed = index != _currentIndex;
			_currentIndex = index;
			_document.Pages.CurrentIndex = index;
			Invalidate();
			if (changed)
				CurrentPageChanged?.Invoke(this, EventArgs.Empty);
		}

		// The current page follows scrolling: the page at the top third of the view.
		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			if (_document == null)
				return;
			int y = ClientSize.Height / 3 - AutoScrollPosition.Y, index = 0;
			while (index < _document.Pages.Count - 1 && PageRect(index).Bottom + PageMargin.Bottom < y)
				index++;
			SetCurrent(index);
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
