/*
 * Keeps named lists of date format strings, each tagged with country codes and a default flag, and
 * stores the whole collection in a DateFormats.json file under the application data path. Load
 * falls back to an empty collection when nothing is read, and Save posts the returned message to
 * the UI notification list when writing fails.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class DateFormatList
    {
        private bool isDefault;
        /// <summary>
        /// Each new instance gets a fresh identifier, and a value assigned through the Id setter
        /// replaces it.
        /// </summary>
        private Guid id = Guid.NewGuid();
        private string name = SharedGlobalStrings.NeueListe;
        private List<string> items = [];
        private HashSet<string> countryCodes = [];

        public DateFormatList()
        {

        }

        public Guid Id { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public List<string> Items { get => items; set => items = value; }
        public HashSet<string> CountryCodes { get => countryCodes; set => countryCodes = value; }
        public bool IsDefault { get => isDefault; set => isDefault = value; }
    }
    public class DateFormatLists
    {
        private DateFormatLists() { }



        private List<DateFormatList> items = [];
        public List<DateFormatList> Items { get => items; set => items = value; }


        public static DateFormatLists Load()
        {
            Serializer serializer = new Serializer(AppData.GetAppDataPath("DateFormats.json"));

            serializer.Load(out DateFormatLists? list);
            // When the serializer yields null, an empty collection is returned instead, so callers
            // never get null from Load.
            return list ?? new DateFormatLists();
        }
        public void Save()
        {
            Serializer serializer = new Serializer(AppData.GetAppDataPath("DateFormats.json"));

            // The result string is only posted when the save reports failure.
            if (!serializer.TrySave(this, out string result, true))
                UINotificationItems.Instance.Add(result);

        }
    }
}
