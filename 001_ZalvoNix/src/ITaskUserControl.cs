/*
 * Declares adding, checking and message-translation operations keyed on a profile.
 */
using PDFShared.Classes;

public interface ITaskUserControl
{
    void Add(Profile profile);
    bool Contains(Profile profile);
    string Translate(string message);
}
