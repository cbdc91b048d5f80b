using System.Reflection;
using System.Windows.Forms;
using PDFShared.Classes;
using Xunit;

namespace ZalvoNix.Tests
{
    // The task editors of the profile dialog's task list, fed as the list feeds them: the editor gets
    // its task type, then the profile and the task's settings, and hands back new settings.
    public class TaskPanelTests
    {
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        private static TaskSettings Edit(ITaskSettingsProvider panel, TaskSettings.Types type, TaskSettings settings, System.Action change)
        {
            // Hosted in a form, as in the dialog, so that the bound combo boxes have their items.
            using var form = new Form();
            form.Controls.Add((Control)panel);
            panel.SetTaskSettings(new Profile(), type, settings);
            change();
            return panel.GetTaskSettings();
        }

        [Fact]
        public void FileProtectionPanelWritesAChangedPasswordBack()
        {
            var task = new TaskSettingsChangeFileProtection { Active = true };
            task.FileProtectionManager.RemovePassword = true;
            using var panel = new ChangeFileProtectionControl();
            panel.SetTaskType(TaskSettings.Types.ChangeFileProtection);

            var saved = (TaskSettingsChangeFileProtection)Edit(panel, TaskSettings.Types.ChangeFileProtection, task, () =>
            {
                Assert.True(Field<CheckBox>(panel, "removePasswordCheckBox").Checked);
                Field<CheckBox>(panel, "removePasswordCheckBox").Checked = false;
                Field<CheckBox>(panel, "userPasswordEncryptionCheckBox").Checked = true;
                Field<RadioButton>(panel, "userPasswordRadioButton").Checked = true;
                Field<TextBox>(panel, "userPasswordTextBox").Text = "s3cret";
            });

            Assert.True(saved.Active);
            Assert.False(saved.FileProtectionManager.RemovePassword);
            Assert.True(saved.FileProtectionManager.UserPasswordEncryptionSettings.Encrypt);
            Assert.Equal("s3cret", saved.FileProtectionManager.UserPasswordEncryptionSettings.PasswordManager.GetPasswordDecrypted());
        }

        [Fact]
        public void EmailPanelWritesAChangedFolderAttachmentBack()
        {
            var task = new TaskSettingsSendEmail { Active = true };
            task.DynamicAttachments.Add(new DynamicAttachment { Name = "Delivery note", SourceFolder = "/in", Filename = "DN_*.pdf" });
            using var panel = new TaskSettingsPanel();
            panel.SetTaskType(TaskSettings.Types.SendEmail);

            var saved = (TaskSettingsSendEmail)Edit(panel, TaskSettings.Types.SendEmail, task, () =>
            {
                var attachments = Field<TabControl>(Field<DynamicAttachmentsEditor>(panel, "extractedFolderAttachmentsControl"), "tabControl");
                var editor = (DynamicAttachmentEditor)attachments.TabPages[0].Tag;
                Assert.Equal("DN_*.pdf", Field<TextBox>(editor, "_ctlFilenameTextBox").Text);
                Field<TextBox>(editor, "_ctlFilenameTextBox").Text = "Delivery_*.pdf";
            });

            var attachment = Assert.Single(saved.DynamicAttachments);
            Assert.Equal("/in", attachment.SourceFolder);
            Assert.Equal("Delivery_*.pdf", attachment.Filename);
        }
    }
}
