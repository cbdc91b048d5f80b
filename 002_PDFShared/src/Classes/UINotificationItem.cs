namespace PDFShared.Classes;

/// <summary>
/// A single notification item shown to the user.
/// </summary>
public class UINotificationItem
{
	/// <summary>
	/// Defaults to local time at construction, unlike the UTC times used elsewhere in these
	/// helpers.
	/// </summary>
	private DateTime timestamp = DateTime.Now;
	private string message = string.Empty;
    public UINotificationItem()
    {
    }

    public UINotificationItem(string message)
    {
        // Assigned through the property, so a null message stays null instead of falling back to
        // the empty default.
        Message = message;
    }

	/// <summary>
	/// Gets or sets the time at which this item was recorded.
	/// </summary>
	public DateTime Timestamp
	{
		get => timestamp;
		set => timestamp = value;
	}

	/// <summary>
	/// Gets or sets the user-facing message text.
	/// </summary>
	public string Message
	{
		get => message;
		set => message = value;
	}
}
