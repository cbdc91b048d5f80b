/*
 * Holds a fixed description of a folder-related warning: its code, a folder path or message text,
 * a label, a mode and an enabled flag. The seven-argument constructor joins a title, task lines
 * and a footer into one text block. It passes that block to the five-argument constructor as the
 * folder path, then keeps the three parts separately. IsInactiveState sorts the warning codes into
 * two groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public sealed class FolderTaskSpec
{
    private readonly ProfileWarningCode _warningCode;
    private readonly string _folderPath;
    private readonly string _label;
    private readonly ItemWithIndex _mode;
    private readonly bool _enabled;
    /// <summary>
    /// These defaults stay when only the five-argument constructor runs, so GetTitle and GetFooter
    /// return empty strings and GetTasks returns an empty list.
    /// </summary>
    private readonly string _title = string.Empty;
    private readonly IReadOnlyList<string> _tasks = Array.Empty<string>();
    private readonly string _footer = string.Empty;

    public FolderTaskSpec(
        ProfileWarningCode warningCode,
        string folderPath,
        string label,
        ItemWithIndex mode,
        bool enabled)
    {
        _warningCode = warningCode;
        // Null becomes empty and outer whitespace is trimmed, so this getter never returns null.
        _folderPath = (folderPath ?? string.Empty).Trim();
        _label = (label ?? string.Empty).Trim();
        _mode = mode;
        _enabled = enabled;
    }

    public FolderTaskSpec(
        ProfileWarningCode warningCode,
        string title,
        IReadOnlyList<string> tasks,
        string footer,
        string label,
        ItemWithIndex mode,
        bool enabled)
        : this(
            warningCode,
            ComposeText(title, tasks, footer),
            label,
            mode,
            enabled)
    {
        _title = (title ?? string.Empty).Trim();
        // ToList copies the entries, so later changes to the caller's list do not reach this
        // object.
        _tasks = (tasks ?? Array.Empty<string>()).ToList();
        _footer = (footer ?? string.Empty).Trim();
    }

    public ProfileWarningCode GetWarningCode()
    {
        return _warningCode;
    }

    public string GetFolderPath()
    {
        return _folderPath;
    }

    public string GetLabel()
    {
        return _label;
    }

    public ItemWithIndex GetMode()
    {
        return _mode;
    }

    public bool IsEnabled()
    {
        return _enabled;
    }

    public string GetTitle()
    {
        return _title;
    }

    public IReadOnlyList<string> GetTasks()
    {
        return _tasks;
    }

    public string GetFooter()
    {
        return _footer;
    }

    private static string ComposeText(
        string title,
        IReadOnlyList<string> tasks,
        string footer)
    {
        // For tasks "a" and "b" this gives two lines, each made of the looked-up prefix and then
        // the task. An empty or null list gives an empty string.
        string taskLines = string.Join(
            Environment.NewLine,
            (tasks ?? Array.Empty<string>())
            .Select(task => Strings.Get(25358300) + task));

        // A blank line separates the task lines from the title and from the footer. The title and
        // footer are trimmed, but task entries are not.
        return (title ?? string.Empty).Trim()
            + Environment.NewLine
            + Environment.NewLine
            + taskLines
            + Environment.NewLine
            + Environment.NewLine
            + (footer ?? string.Empty).Trim();
    }

    public bool IsInactiveState()
    {
        // Exactly these three codes count as inactive; every other code returns false.
        return GetWarningCode() == ProfileWarningCode.NoMonitoredFolder
            || GetWarningCode() == ProfileWarningCode.DeleteBeforeTasks
            || GetWarningCode() == ProfileWarningCode.NoActiveTask;
    }

    public override string ToString()
    {
        return $"{GetWarningCode()}{Strings.Get(25305035)}{GetLabel()}";
    }
}
