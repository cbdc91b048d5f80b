/*
 * Edits one send-email task of a profile as an IProfileSettingsView. TaskIndex picks the task by
 * its position among the profile's SendEmail tasks only. SetControlValues and GetControlValues
 * pass that task to the recipients, message, static-file and dynamic-file child views. When the
 * task is inactive, IsValid skips all checks.
 */
using ZalvoNix.Interfaces;
using PDFShared.Classes;
using System;
using System.Windows.Forms;
using static PDFShared.Classes.TaskSettings;

namespace ZalvoNix.UserControls._Profile
{
  public partial class ucProfileTaskSendEmail : UserControl, IProfileSettingsView
  {
    public ucProfileTaskSendEmail()
    {
      InitializeComponent();
    }

    #region Properties

    public Types TaskType { get; set; }
    public int TaskIndex { get; set; }
    public EventHandler? OnActiveChanged { get; set; }

    public bool Active => vwGeneral.Active;

    #endregion Properties

    #region Event

    private void ucProfileTaskSendEmail_Load(object sender, EventArgs e)
    {
      // Active changes from the general view are passed on to whoever set OnActiveChanged, with
      // this control as the sender.
      vwGeneral.OnActiveChanged += (se, ea) => OnActiveChanged?.Invoke(this, e);
    }

    #endregion Event

    #region Methods

    private TaskSettingsSendEmail GetTaskSettings(Profile profile)
    {
      // For example, TaskIndex 1 selects the second SendEmail task even if tasks of other types
      // come before it. An index past the last one makes ElementAt throw.
      var x = (TaskSettingsSendEmail)profile.Tasks.List.OfType<TaskSettingsSendEmail>().ElementAt(TaskIndex);
      return x;
    }

    public void GetControlValues(Profile profile)
    {
      var taskSettings = GetTaskSettings(profile);

      taskSettings.Active = vwGeneral.Active;

      vwRecipients.GetControlValues(taskSettings);
      vwMessageText.GetControlValues(taskSettings);
      vwStaticFiles.GetControlValues(taskSettings);
      vwDynamicFiles.GetControlValues(taskSettings);
    }

    public void SetControlValues(Profile profile)
    {
      vwGeneral.HideLabel();
      vwGeneral.SetTaskText(TaskSettings.GetTaskTypeAsString(Types.SendEmail) ?? "");

      var taskSettings = GetTaskSettings(profile);

      vwGeneral.Active = taskSettings.Active;

      vwRecipients.SetControlValues(profile, taskSettings);
      vwMessageText.SetControlValues(profile, taskSettings);
      vwStaticFiles.SetControlValues(taskSettings);
      vwDynamicFiles.SetControlValues(taskSettings);
    }

    public bool IsValid(Profile profile)
    {
      // An inactive task always counts as valid, so incomplete recipient or message settings do
      // not block saving.
      if (!vwGeneral.Active) return true;

      return vwRecipients.IsValid()
        && vwMessageText.IsValid()
        && vwStaticFiles.IsValid()
        && vwDynamicFiles.IsValid();
    }

    /// <summary>
    /// The caption argument is not used; the result is the display name of TaskType.
    /// </summary>
    public string GetFormattedCaption(string caption) => TaskSettings.GetTaskTypeAsString(TaskType);

    private void lblOpenSendSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The options dialog opens modally on its send-settings page and is disposed when the
      // handler returns.
      using var frmOptions = new frmOptions
      {
        SelectedPage = OptionsForm.Pages.SendSettings
      };
      frmOptions.ShowDialog();
    }

    #endregion Methods
  }
}
