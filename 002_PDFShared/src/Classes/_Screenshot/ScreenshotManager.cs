using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace PDFShared.Classes._Screenshot
{
    /// <summary>
    /// Shared screenshot infrastructure for documentation and testing.
    /// </summary>
    public class ScreenshotManager
    {
        public static readonly ScreenshotManager Instance = new ScreenshotManager();

        private bool _isActive;
        public bool IsActive => _isActive;
        private void SetIsActive(bool value) => _isActive = value;

        private string _outputDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), @"Marketing\Foxit");
        public string OutputDirectory => _outputDirectory;
        private void SetOutputDirectory(string value) => _outputDirectory = value;
        
        private readonly HashSet<string> _requestedScreenshots = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> RequestedScreenshots => _requestedScreenshots;
        
        private string _screenshotLanguage = null;
        public string ScreenshotLanguage => _screenshotLanguage;
        private void SetScreenshotLanguage(string value) => _screenshotLanguage = value;
        
        private Action<Form> _screenshotExecutor = null;
        
        // Maximum width for screenshots (to avoid 4K monitor coordinates when running on 4K)
        private int _maxScreenshotWidth = 1920;

        /// <summary>
        /// Executor action that takes the screenshots for a form
        /// </summary>
        public Action<Form> ScreenshotExecutor { get => _screenshotExecutor; set => _screenshotExecutor = value; }
        public int MaxScreenshotWidth { get => _maxScreenshotWidth; set => _maxScreenshotWidth = value; }
        
        /// <summary>
        /// Parse command line arguments to configure screenshot mode
        /// </summary>
        public void ParseArguments(string[] args)
        {
            if (args == null || args.Length == 0) return;
            
            for (int i = 0; i < args.Length; i++)
            {
                // Leading dashes are stripped and case folded, so "--Screenshot", "-screenshot"
                // and "screenshot" are treated alike.
                string arg = args[i].TrimStart('-').ToLower();
                
                if (arg == "screenshot")
                {
                    SetIsActive(true);
                }
                else if (arg.StartsWith("screenshot="))
                {
                    // Can specify multiple: --screenshot=screen01 --screenshot=screen02
                    _requestedScreenshots.Add(arg.Substring("screenshot=".Length));
                }
                else if (arg == "output" && i + 1 < args.Length)
                {
                    // Consumes the next argument as the value; a trailing "--output" with nothing
                    // after it is ignored.
                    SetOutputDirectory(args[++i]);
                }
                else if (arg == "language" && i + 1 < args.Length)
                {
                    string lang = args[++i];
                    // Support common variations
                    if (lang.Equals("english", StringComparison.OrdinalIgnoreCase) || 
                        lang.Equals("en", StringComparison.OrdinalIgnoreCase) ||
                        lang.Equals("us", StringComparison.OrdinalIgnoreCase))
                    {
                        SetScreenshotLanguage("English");
                    }
                    else if (lang.Equals("german", StringComparison.OrdinalIgnoreCase) || 
                             lang.Equals("de", StringComparison.OrdinalIgnoreCase))
                    {
                        SetScreenshotLanguage("German");
                    }
                    else
                    {
                        // An unknown language leaves any language set earlier in place.
                        Console.WriteLine($"Unknown language '{lang}', using default");
                    }
                }
            }
        }
        
        /// <summary>
        /// Check if a screenshot should be taken for the given identifier
        /// </summary>
        public bool HasScreenshot(string screenshotId)
        {
            // An empty set means no filter, so every id is captured.
            if (_requestedScreenshots.Count == 0) return true; // No filter = capture all
            return _requestedScreenshots.Contains(screenshotId);
        }
        
        /// <summary>
        /// Check if any screenshot should be taken for a given form (exact match or prefix like "formName.tab0")
        /// </summary>
        public bool HasAnyScreenshotFor(string formName)
        {
            if (_requestedScreenshots.Count == 0) return true; // No filter = capture all
            // Matches the form name itself or any id prefixed by it and a dot, such as "main.tab0"
            // for "main".
            return _requestedScreenshots.Any(s => 
                s.StartsWith(formName + ".", StringComparison.OrdinalIgnoreCase) || 
                s.Equals(formName, StringComparison.OrdinalIgnoreCase));
        }
        
        /// <summary>
        /// Capture a screenshot of the form with the given filename
        /// </summary>
        public void CaptureScreenshot(Form form, string filename)
        {
            // Force layout refresh before capture
            Application.DoEvents();
            
            // Limit maximum width (to avoid 4K monitor coordinates when running on 4K)
            int originalWidth = form.Width;
            // A value of 0 or less disables the width limit.
            if (MaxScreenshotWidth > 0 && form.Width > MaxScreenshotWidth)
            {
                // Resizing changes layout, so the message pump runs again before drawing.
                form.Width = MaxScreenshotWidth;
                Application.DoEvents();
                System.Console.WriteLine($"Resized from {originalWidth} to {MaxScreenshotWidth}");
            }
            
            // DoEvents alone may not finish repainting after a resize; the delay gives the UI time
            // to settle before DrawToBitmap.
            Thread.Sleep(150); // Allow resize and UI to settle
            
            Bitmap bitmap = new Bitmap(form.Width, form.Height);
            try
            {
                DrawToBitmap(form, bitmap);
                
                string fullPath = Path.Combine(OutputDirectory, filename);
                string directory = Path.GetDirectoryName(fullPath);
                
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                
                bitmap.Save(fullPath, ImageFormat.Png);
                System.Console.WriteLine($"Saved: {fullPath} ({form.Width}x{form.Height})");
            }
            finally
            {
                bitmap.Dispose();
            }
            
            // Restore original width if we resized
            if (originalWidth != form.Width)
            {
                // Restored after saving so the form returns to its size on screen; an exception
                // while saving skips this.
                form.Width = originalWidth;
            }
        }
        
        /// <summary>
        /// Capture a screenshot of a UserControl or any Control on a Form
        /// </summary>
        public void CaptureControlScreenshot(Control control, string filename)
        {
            // Force layout refresh before capture
            Application.DoEvents();
            Thread.Sleep(150);
            
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            try
            {
                DrawToBitmap(control, bitmap);
                
                string fullPath = Path.Combine(OutputDirectory, filename);
                string directory = Path.GetDirectoryName(fullPath);
                
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                
                bitmap.Save(fullPath, ImageFormat.Png);
                Console.WriteLine($"Saved: {fullPath}");
            }
            finally
            {
                bitmap.Dispose();
            }
        }
        
        private static readonly bool _drawToBitmapDrawsChildren = Type.GetType("Mono.Runtime") == null;

        /// <summary>
        /// Draws the control with its children into the bitmap. Control.DrawToBitmap does so; Mono's draws the
        /// control alone, at the bitmap's origin, so there each visible child is drawn after its parent, at its place.
        /// </summary>
        private static void DrawToBitmap(Control control, Bitmap bitmap)
        {
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            if (_drawToBitmapDrawsChildren) return;
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // A form's children stand in its client area, which starts after its border and caption.
                Point client = control is Form && control.IsHandleCreated ? control.PointToScreen(Point.Empty) : control.Location;
                Point origin = control is Form ? new Point(client.X - control.Left, client.Y - control.Top) : Point.Empty;
                // Controls are listed from the top of the z-order, so the last is drawn first.
                foreach (Control child in control.Controls.Cast<Control>().Reverse())
                {
                    if (!child.Visible || child.Width <= 0 || child.Height <= 0) continue;
                    using (Bitmap image = new Bitmap(child.Width, child.Height))
                    {
                        DrawToBitmap(child, image);
                        graphics.DrawImage(image, origin.X + child.Left, origin.Y + child.Top);
                    }
                }
            }
        }

        /// <summary>
        /// Maximum whitespace (in pixels) at the bottom of a section screenshot.
        /// </summary>
        public int MaxBottomWhitespace { get => _maxBottomWhitespace; set => _maxBottomWhitespace = value; }
        private int _maxBottomWhitespace = 100;
        
        /// <summary>
        /// Capture a specific section within a form, optionally constrained in region.
        /// Fill-docked controls are undocked and grown to their preferred height for the capture,
        /// then bottom whitespace is trimmed.
        /// </summary>
        public void CaptureSectionScreenshot(Control control, string filename, int maxWidth = 0, int maxHeight = 0)
        {
            if (control == null)
            {
                Console.WriteLine($"Control not found for: {filename}");
                return;
            }
            
            // Ensure control has valid dimensions
            if (control.Width <= 0 || control.Height <= 0)
            {
                Console.WriteLine($"Control has no dimensions: {control.Width}x{control.Height} -> {filename}");
                return;
            }
            
            DockStyle origDock = control.Dock;
            Size origSize = control.Size;
            bool forcedFullWidth = false;
            
            // If the control is Fill-docked, temporarily undock it and grow it to its preferred height.
            if (control.Dock == DockStyle.Fill)
            {
                // Undocking lets Height be set; a Fill-docked control would be resized back by its
                // parent.
                control.Dock = DockStyle.None;
                forcedFullWidth = true;
                
                // Width is kept fixed and height 0 lets the control report the height it needs for
                // that width.
                Size preferred = control.GetPreferredSize(new Size(control.Width, 0));
                if (preferred.Height > control.Height)
                {
                    control.Height = preferred.Height;
                }
                
                control.PerformLayout();
                if (control.Parent != null) control.Parent.PerformLayout();
            }
            
            // Force layout refresh before capture
            Application.DoEvents();
            Thread.Sleep(150);
            
            int targetWidth = control.Width;
            int targetHeight = control.Height;
            
            // Apply maximum constraints if specified
            if (maxWidth > 0 && targetWidth > maxWidth) targetWidth = maxWidth;
            if (maxHeight > 0 && targetHeight > maxHeight) targetHeight = maxHeight;
            
            // Capture the full control at its current width and height
            Bitmap fullBitmap = new Bitmap(control.Width, control.Height);
            try
            {
                DrawToBitmap(control, fullBitmap);
                
                // Trim bottom whitespace
                int bottomCrop = FindBottomContentEnd(fullBitmap, targetWidth, targetHeight, MaxBottomWhitespace);
                
                Bitmap bitmap;
                // Crops only when the width constraint or the trim actually shrinks the image;
                // otherwise the full bitmap is saved directly.
                if (targetWidth < control.Width || bottomCrop < control.Height)
                {
                    // Clone requires the rectangle to lie inside the bitmap; bottomCrop is at most
                    // targetHeight, which never exceeds control.Height.
                    bitmap = fullBitmap.Clone(new Rectangle(0, 0, targetWidth, bottomCrop), fullBitmap.PixelFormat);
                }
                else
                {
                    bitmap = fullBitmap;
                }
                
                try
                {
                    string fullPath = Path.Combine(OutputDirectory, filename);
                    string directory = Path.GetDirectoryName(fullPath);
                    
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                    
                    bitmap.Save(fullPath, ImageFormat.Png);
                    Console.WriteLine($"Saved: {fullPath} ({targetWidth}x{bottomCrop})");
                }
                finally
                {
                    // The clone is disposed here, while the full bitmap is left to the outer
                    // finally so it is not disposed twice.
                    if (bitmap != fullBitmap) bitmap.Dispose();
                }
            }
            finally
            {
                fullBitmap.Dispose();
            }
            
            // Restore original state
            if (forcedFullWidth)
            {
                // Restores dock and size only when they were changed above; an exception during
                // capture skips this restore.
                control.Dock = origDock;
                control.Size = origSize;
                control.PerformLayout();
            }
        }
        
        /// <summary>
        /// Find the Y coordinate where the last content ends, searching from the bottom up.
        /// Near-white pixels count as empty.
        /// </summary>
        private int FindBottomContentEnd(Bitmap bitmap, int targetWidth, int targetHeight, int maxBottomWhitespace)
        {
            // Sections no taller than twice the allowed whitespace are never trimmed; with the
            // default 100, anything up to 200 pixels keeps its full height.
            if (targetHeight <= maxBottomWhitespace * 2) return targetHeight;
            
            // Skips 100 pixels at each side so borders or scrollbars at the edges do not count as
            // content; narrow bitmaps fall back to the full width.
            int startX = 100;
            int endX = Math.Min(targetWidth, bitmap.Width) - 100;
            if (endX <= startX)
            {
                startX = 0;
                endX = Math.Min(targetWidth, bitmap.Width);
            }
            
            int lastContentY = targetHeight - 1;
            int whitespaceRows = 0;
            
            for (int py = Math.Min(targetHeight - 1, bitmap.Height - 1); py >= 0; py--)
            {
                bool hasContent = false;
                // Samples every fifth pixel per row to keep GetPixel calls down; thin content
                // between samples can be missed.
                for (int px = startX; px < endX; px += 5)
                {
                    Color p = bitmap.GetPixel(px, py);
                    // Any channel below 220 counts as content, so light grey backgrounds still
                    // count as empty.
                    if (!(p.R >= 220 && p.G >= 220 && p.B >= 220))
                    {
                        hasContent = true;
                        break;
                    }
                }
                if (hasContent)
                {
                    lastContentY = py;
                    break;
                }
                whitespaceRows++;
            }
            
            // When the trailing blank rows fit within the limit, the height is left unchanged
            // rather than cropped.
            if (whitespaceRows <= maxBottomWhitespace) return targetHeight;
            // Keeps the limit of blank rows below the last content, capped at targetHeight and
            // never below 100. Example: content ending at row 300 in a 900-high capture with limit
            // 100 gives 401.
            return Math.Max(Math.Min(lastContentY + maxBottomWhitespace + 1, targetHeight), 100);
        }
        
        /// <summary>
        /// Prepare a control for screenshot - scroll into view and refresh layout
        /// </summary>
        public void PrepareControlForScreenshot(ScrollableControl container, Control controlToShow)
        {
            container?.ScrollControlIntoView(controlToShow);
            Application.DoEvents();
            Thread.Sleep(100);
        }
        
        /// <summary>
        /// Finish screenshot mode and exit
        /// </summary>
        public void Finish()
        {
            // Reports the number of requested ids, not the number of files actually saved; with no
            // filter this is 0.
            Console.WriteLine($"Screenshot mode complete. Captured {_requestedScreenshots.Count} screenshots.");
            Application.Exit();
        }
        
        /// <summary>
        /// Apply screenshot language override if specified.
        /// Returns true if language was applied.
        /// </summary>
        public bool ApplyScreenshotLanguage()
        {
            if (string.IsNullOrEmpty(_screenshotLanguage)) return false;
            
            // Any value other than "English" maps to the German culture; only these two values are
            // ever set by ParseArguments.
            string cultureCode = _screenshotLanguage == "English" ? "en-US" : "de-AT";
            var culture = new CultureInfo(cultureCode);
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            // Default cultures are also set so threads started later use the same language.
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            
            AppData.OriginalCulture = culture;
            Console.WriteLine($"Screenshot language override: {_screenshotLanguage} ({cultureCode})");
            return true;
        }
        
        /// <summary>
        /// Execute the screenshot executor for this app's form
        /// </summary>
        public void ExecuteScreenshots(Form mainForm)
        {
            // Nothing happens unless the plain "screenshot" argument was given.
            if (!_isActive) return;
            
            // Apply language before creating forms
            ApplyScreenshotLanguage();
            
            if (_screenshotExecutor != null)
            {
                _screenshotExecutor(mainForm);
            }
            else
            {
                Console.WriteLine("No screenshot executor registered.");
                // Without an executor the application exits at once, so screenshot mode never
                // leaves the main form running.
                Finish();
            }
        }
    }
}
