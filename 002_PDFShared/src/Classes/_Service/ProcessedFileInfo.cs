/*
 * Holds data about one processed file: its name, full path, processing date, resulting task status
 * and the id of the profile used. Each value is a get/set property backed by a private field.
 */
using System;

namespace PDFShared.Classes._Service
{
    public class ProcessedFileInfo
    {
        private string fileName;
        private string fullPath;
        private DateTime processedDate;
        private TaskData.TaskProcessStatus status;
        private int profileId;

        public ProcessedFileInfo()
        {
        }

        public string FileName { get => this.fileName; set => this.fileName = value; }

        public string FullPath { get => this.fullPath; set => this.fullPath = value; }

        public DateTime ProcessedDate { get => this.processedDate; set => this.processedDate = value; }

        public TaskData.TaskProcessStatus Status { get => this.status; set => this.status = value; }

        public int ProfileId { get => this.profileId; set => this.profileId = value; }
    }
}
