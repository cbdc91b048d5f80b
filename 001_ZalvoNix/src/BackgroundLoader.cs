using System;
using System.Threading.Tasks;

/// <summary>
/// Lets the main window finish loading without waiting: the handlers added are called once, on a
/// worker thread, after the window's own load has run.
/// </summary>
public sealed class BackgroundLoader
{
    private readonly string source;

    public BackgroundLoader(string source)
    {
        this.source = source;
    }

    public void AddLoadedHandler(EventHandler handler)
    {
        Task.Run(() =>
        {
            try
            {
                handler(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, source));
            }
        });
    }
}
