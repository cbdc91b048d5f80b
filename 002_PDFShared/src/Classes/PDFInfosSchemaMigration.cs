/*
 * Brings the database up to CurrentSchemaVersion by deleting rows with empty processed items and
 * compacting the file. It then records the new version so that later calls return at once.
 */
using System;

namespace PDFShared.Classes
{
    public static class PDFInfosSchemaMigration
    {
        public const int CurrentSchemaVersion = 2;

        public static void RunIfNeeded(PDFInfosDatabase db)
        {
            try
            {
                var version = db.GetSchemaVersion();
                if (version >= CurrentSchemaVersion)
                    return;

                // This flag keeps a version-0 database from being deleted and vacuumed twice when
                // the first step already compacted it.
                var compacted = false;

                if (version < 1)
                {
                    if (db.DeleteRowsWithEmptyProcessedItems() > 0)
                    {
                        Compact(db);
                        compacted = true;
                    }
                }

                // This runs for version 1, or for version 0 when nothing was deleted; in both
                // cases cleanup and vacuum run unconditionally.
                if (version < 2 && !compacted)
                {
                    db.DeleteRowsWithEmptyProcessedItems();
                    Compact(db);
                }

                // The version is written only if no earlier step threw; after a failure the
                // version stays old and the migration runs again on the next call.
                db.SetSchemaVersion(CurrentSchemaVersion);
                db.Checkpoint();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        private static void Compact(PDFInfosDatabase db)
        {
            db.Vacuum();
            db.Checkpoint();
        }
    }
}
