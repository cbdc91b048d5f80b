using PDFShared.Classes._TaskSettings;
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class TaskSettingsReplaceContent : TaskSettings, IExecutionManager, IStorageManager
    {
        public TaskSettingsReplaceContent()
        {
            // Starts empty rather than null, so callers can add replacements without a null check.
            this.Replacements = new List<ReplacementItem>();
            // The storage manager records ReplaceContent as its job kind; GetTaskType is a
            // constant override, so calling it in the constructor is fine.
            StorageManager = new StorageManager { TaskType = GetTaskType() };
			DateManager = new DateManager();
			ExecutionManager = new ExecutionManager();
        }

        public List<ReplacementItem> Replacements { get; set; }

		public StorageManager StorageManager { get; set; }

		public DateManager DateManager { get; set; }

		public ExecutionManager ExecutionManager { get; set; }

        /// <summary>
        /// Enable image replacement
        /// </summary>
        public bool ReplaceImagesWithPlaceholder { get; set; } = false;

        /// <summary>
        /// Red component (0-255)
        /// </summary>
        public int PlaceholderColorR { get; set; } = 242;

        /// <summary>
        /// Green component (0-255)
        /// </summary>
        public int PlaceholderColorG { get; set; } = 242;

        /// <summary>
        /// Blue component (0-255)
        /// </summary>
        public int PlaceholderColorB { get; set; } = 242;

        /// <summary>
        /// Minimum width to replace (pixels)
        /// </summary>
        public int PlaceholderMinWidth { get; set; }

        /// <summary>
        /// Maximum width to replace (pixels)
        /// </summary>
        public int PlaceholderMaxWidth { get; set; } = 10000;

        /// <summary>
        /// Minimum height to replace (pixels)
        /// </summary>
        public int PlaceholderMinHeight { get; set; }

        /// <summary>
        /// Maximum height to replace (pixels)
        /// </summary>
        public int PlaceholderMaxHeight { get; set; } = 10000;

        public override TaskSettings.Types GetTaskType()
        {
            return TaskSettings.Types.ReplaceContent;
        }

    }
}
