/*
 * Treats a file as settled once two seconds have passed since its last write.
 */
using System;

namespace PDFShared.Classes;

public static class FileStamp
{
    public static readonly TimeSpan SettleTime = TimeSpan.FromSeconds(2);

    public static bool IsSettled(DateTime lastWriteUtc, DateTime readAtUtc) =>
        readAtUtc - lastWriteUtc >= SettleTime;
}
