using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

namespace PDFShared.Classes
{

    /// <summary>
    /// Liefert die Arbeitskopie eines Empfänger-Textfeldes mit aufgelösten Empfängerlisten-Platzhaltern.
    /// </summary>
    public class RecipientListHelper
    {
        /// <summary>
        /// Gibt die Arbeitskopie mit aufgelösten Empfängerlisten-Platzhaltern zurück.
        /// Das Original wird nicht verändert. Ist der Text leer oder enthält keinen Platzhalter,
        /// wird der Text unverändert zurückgegeben.
        /// </summary>
        public static string GetWithPlaceholdersReplaced(string recipients)
        {
            // Null, empty or whitespace input is returned exactly as given.
            string result = recipients;
            if (string.IsNullOrWhiteSpace(result))
                return result;

            // Each placeholder has the form "{RecipientList: list name}" and is replaced by that
            // list's result entries joined with "|". Lists are handled in order, so text inserted
            // for one list is checked against the placeholders of the lists that follow.
            foreach (DynamicQueryList list in Options.Instance.DynamicQueryLists.Items)
            {
                string placeholder = BuildPlaceholder(list);
                if (result.Contains(placeholder))
                    result = result.Replace(placeholder, BuildRecipientList(list));
            }
            return result;
        }

        private static string BuildRecipientList(DynamicQueryList list) => string.Join<string>("|", ListReader.GetListEntriesWithResultFieldOnly(list));

        private static string BuildPlaceholder(DynamicQueryList list) => $"{{{DynamicQueryList.Placeholders.RecipientList}: {list.Name}}}";
    }
}
