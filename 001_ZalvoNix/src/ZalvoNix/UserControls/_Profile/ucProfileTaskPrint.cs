/*
 * Binds one print task of a profile to the form: the general view holds the task's active flag and
 * the print-settings view its print settings. The index is counted among print tasks only, and
 * changes to the active flag are passed on through OnActiveChanged.
 */
using ZalvoNix.Interfaces;
using PDFShared.Classes;
using System;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Profile
{

    public partial class ucProfileTaskPrint : UserControl, IProfileSettingsView
    {
        public ucProfileTaskPrint()
        {
            InitializeComponent();
        }
        protected override CreateParams CreateParams
        {
            get
            {
                // Adds an extended window style bit on top of the base parameters.
                var result = base.CreateParams;
                result.ExStyle |= 0x02000000;
                return result;
            }
        }

        #region Properties

        public TaskSettings.Types TaskType { get; set; }

        public int TaskIndex { get; set; }

        public EventHandler OnActiveChanged { get; set; }

        public bool Active { get => vwGeneral.Active; }

        #endregion
        #region Load

        private void ucProfileTaskPrint_Load(object sender, EventArgs e)
        {
            // Hooked on Load, so active changes made before the control loads are not forwarded.
            vwGeneral.OnActiveChanged += (se, ea) => OnActiveChanged?.Invoke(this, e);
        }

        #endregion

        /// <summary>
        /// TaskIndex counts print tasks only: with tasks [Print, other, Print], index 1 gives the
        /// third entry. ElementAt throws if the index is past the last print task.
        /// </summary>
        private TaskSettingsPrint GetTaskSettings(Profile profile) => profile.Tasks.List.OfType<TaskSettingsPrint>().ElementAt(TaskIndex);

        public void GetControlValues(Profile profile)
        {
            TaskSettingsPrint taskSettings = GetTaskSettings(profile);

            taskSettings.Active = vwGeneral.Active;

            //My settings
            vwPrintSettings.GetControlValues(taskSettings.PrintSettings);
        }

        public void SetControlValues(Profile profile)
        {
            //General
            vwGeneral.HideLabel();
            vwGeneral.SetTaskText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Print) ?? "");

            TaskSettingsPrint taskSettings = GetTaskSettings(profile);

            vwGeneral.Active = taskSettings.Active;

            //My settings
            vwPrintSettings.SetControlValues(taskSettings.PrintSettings);
        }

        public bool IsValid(Profile profile)
        {
            // Always true, so this view never blocks saving.
            return true;
        }

        public string GetFormattedCaption(string caption)
        {
            // The caption argument is ignored; the text comes from TaskType.
            return TaskSettings.GetTaskTypeAsString(TaskType);
        }

    }


}
