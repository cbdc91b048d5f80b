using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PDFShared.Classes;
using ZalvoNix.Settings.Forms.Profiles;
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

        // A check box of the editor shows the task's flag, and clearing it clears the flag in the
        // settings the editor hands back.
        private static void FlagRoundTrip<TPanel, TSettings>(TPanel panel, TaskSettings.Types type, TSettings task, string checkBox, System.Func<TSettings, bool> flag)
            where TPanel : ITaskSettingsProvider where TSettings : TaskSettings
        {
            var saved = (TSettings)Edit(panel, type, task, () =>
            {
                Assert.True(Field<CheckBox>(panel, checkBox).Checked);
                Field<CheckBox>(panel, checkBox).Checked = false;
            });
            Assert.False(flag(saved));
        }

        [Fact]
        public void CompressionPanelWritesAChangedFlagBack()
        {
            var task = new TaskSettingsCompress { Active = true };
            task.CompressionSettings.ConvertToGrayscale = true;
            using var panel = new CompressionSettingsControl();
            panel.SetTaskType(TaskSettings.Types.Compress);
            FlagRoundTrip(panel, TaskSettings.Types.Compress, task, "chkGrayscale", s => s.CompressionSettings.ConvertToGrayscale);
        }

        [Fact]
        public void PdfAPanelWritesAChangedFlagBack()
        {
            var task = new TaskSettingsConvertToPdfA { Active = true };
            task.PdfASettings.SkipIfAlreadyPdfA = true;
            using var panel = new ConvertToPdfAPanel();
            panel.SetTaskType(TaskSettings.Types.ConvertToPdfA);
            FlagRoundTrip(panel, TaskSettings.Types.ConvertToPdfA, task, "skipIfAlreadyPdfACheckBox", s => s.PdfASettings.SkipIfAlreadyPdfA);
        }

        [Fact]
        public void AutoRotatePanelWritesAChangedFlagBack()
        {
            // The OCR data folder that the helper makes on its first use in a start; without it the panel shows an error box.
            using var files = new TestFiles();
            System.IO.Directory.CreateDirectory(OCRLanguageHelper.GetOcrDataPath());
            var task = new TaskSettingsAutoRotatePages { Active = true, UseOcrForNonSearchablePages = true };
            using var panel = new AutoRotatePagesPanel();
            panel.SetTaskType(TaskSettings.Types.AutoRotatePages);
            FlagRoundTrip(panel, TaskSettings.Types.AutoRotatePages, task, "useOcrCheckBox", s => s.UseOcrForNonSearchablePages);
        }

        [Fact]
        public void ReplaceContentPanelWritesAChangedFlagBack()
        {
            var task = new TaskSettingsReplaceContent { Active = true, ReplaceImagesWithPlaceholder = true };
            using var panel = new ReplaceContentEditor();
            panel.SetTaskType(TaskSettings.Types.ReplaceContent);
            FlagRoundTrip(panel, TaskSettings.Types.ReplaceContent, task, "replaceImagesCheckBox", s => s.ReplaceImagesWithPlaceholder);
        }


        [Fact]
        public void TemplatePanelWritesAChangedFlagBack()
        {
            var task = new TaskSettingsUseTemplate { Active = true };
            task.TemplateManager.EmbedFile = true;
            using var panel = new TemplateTaskControl();
            panel.SetTaskType(TaskSettings.Types.UseTemplate);
            FlagRoundTrip(panel, TaskSettings.Types.UseTemplate, task, "embedCheckBox", s => s.TemplateManager.EmbedFile);
        }

        [Fact]
        public void EmbedAttachmentsPanelWritesAChangedFlagBack()
        {
            var task = new TaskSettingsEmbedAttachments { Active = true, IncludeAllFilesFromParentFolder = true };
            using var panel = new EmbedAttachmentsControl();
            panel.SetTaskType(TaskSettings.Types.EmbedAttachments);
            FlagRoundTrip(panel, TaskSettings.Types.EmbedAttachments, task, "checkBoxIncludeAllFilesFromParentFolder", s => s.IncludeAllFilesFromParentFolder);
        }

        [Fact]
        public void RemovePagesPanelWritesAChangedFlagBack()
        {
            var task = new TaskSettingsRemovePages { Active = true };
            task.PageRemovalSettings.RemovePagesWithoutBarcode = true;
            using var panel = new PDFSharpTasks800.Task.RemovePagesPage();
            panel.SetSettingsType(TaskSettings.Types.RemovePages);
            FlagRoundTrip(panel, TaskSettings.Types.RemovePages, task, "checkBoxRemovePagesWithoutBarcode", s => s.PageRemovalSettings.RemovePagesWithoutBarcode);
        }

        [Fact]
        public void RedactPanelWritesRemovedItemsBack()
        {
            var task = new TaskSettingsRedactText { Active = true };
            task.Items.Add(new PDFShared.Classes._TaskSettings.RedactTextItem());
            using var panel = new RedactTextSettingsControl();
            panel.SetTaskType(TaskSettings.Types.RedactText);
            var saved = (TaskSettingsRedactText)Edit(panel, TaskSettings.Types.RedactText, task, () =>
            {
                Assert.Equal(1, Field<ListView>(panel, "itemsListView").Items.Count);
                Field<ListView>(panel, "itemsListView").Items.Clear();
            });
            Assert.Empty(saved.Items);
        }

        [Fact]
        public void FlattenPanelWritesTheActiveStateBack()
        {
            var task = new TaskSettingsFlattenPages { Active = true };
            using var panel = new FlattenPagesSettingsControl();
            panel.SetTaskType(TaskSettings.Types.FlattenPages);
            var saved = Edit(panel, TaskSettings.Types.FlattenPages, task, () =>
            {
                var active = Field<TaskTypeSelector>(panel, "FeatureFlags");
                Assert.True(active.IsPrimarySelected);
                active.IsPrimarySelected = false;
            });
            Assert.False(saved.Active);
        }

        // A section opens as the dialog's validation hints open it.
        private static T Section<T>(ProfileSettingsForm form, ProfileSettingsForm.SettingsSection section)
        {
            form.RefreshSectionLabel(section);
            return (T)Field<IDictionary>(form, "sectionControls")[section];
        }

        private static TaskSettingsRename RenameTask()
        {
            var rename = new TaskSettingsRename { Active = true, Id = Guid.NewGuid() };
            rename.StorageManager.FolderPath = System.IO.Path.GetTempPath();
            rename.StorageManager.Filename = "renamed.pdf";
            return rename;
        }

        [Fact]
        public void OcrSectionShowsAndSavesItsDpiAndLanguage()
        {
            using var files = new TestFiles();
            var profile = new Profile();
            profile.Tasks.List.Add(RenameTask());
            profile.OcrSupport.Active = true;
            profile.OcrSupport.OCRSettings.OutputDPIOption = OCRSettings.OutputDPIOptions.Custom;
            profile.OcrSupport.OCRSettings.CustomOutputDPI = 150;
            profile.OcrSupport.OCRSettings.PrimaryLanguage = IronOcr.OcrLanguage.German;

            var saved = ProfileDialogTests.SaveThroughDialog(profile, files.PathOf("In"), form =>
            {
                var panel = Field<OcrSettingsPanel>(Section<OcrSettingsControl>(form, ProfileSettingsForm.SettingsSection.OcrSupport), "workflowOcrSettingsControl");
                var dpi = Field<ComboBox>(panel, "comboBoxCustomOutputDPI");
                Assert.Equal(150, dpi.SelectedValue);
                dpi.SelectedValue = 600;
            }).OcrSupport.OCRSettings;

            Assert.Equal(600, saved.CustomOutputDPI);
            Assert.Equal(IronOcr.OcrLanguage.German, saved.PrimaryLanguage);
        }

        [Fact]
        public void FileExistsChoiceOfATaskIsSaved()
        {
            using var files = new TestFiles();
            var profile = new Profile();
            var rename = RenameTask();
            rename.StorageManager.ExistsOption = StorageManager.FileExistsOption.Overwrite;
            profile.Tasks.List.Add(rename);

            var saved = ProfileDialogTests.SaveThroughDialog(profile, files.PathOf("In"), form =>
            {
                Assert.True(form.SelectTask(0));
                var choice = Field<ComboBox>(Find<TSBasePNF>(form), "cboOverwriteExisting");
                Assert.Equal(StorageManager.FileExistsOption.Overwrite, choice.SelectedValue);
                choice.SelectedValue = StorageManager.FileExistsOption.AddNumbering;
            });

            Assert.Equal(StorageManager.FileExistsOption.AddNumbering, ((TaskSettingsRename)saved.Tasks.List.Single()).StorageManager.ExistsOption);
        }

        // As the file-group section loads each secondary subgroup into its editor and builds it back on
        // save (the section itself opens once its preview's list-view group is read on this runtime).
        [Fact]
        public void SecondarySubgroupEditorGivesBackTheSubgroupItShows()
        {
            using var form = new Form();
            var editor = new SecondarySubgroupEditor();
            form.Controls.Add(editor);
            editor.LoadSubgroup(new SecondarySubgroup { ExistenceType = SecondarySubgroup.ExistenceTypes.CanExist }, () => new System.Collections.Generic.List<Profile>(), () => new Profile());
            Field<ComboBox>(editor, "multiMatchComboBox").SelectedValue = SecondarySubgroup.MultiMatchHandlings.ProcessNewestFile;

            var built = editor.BuildSubgroup();
            Assert.Equal(SecondarySubgroup.ExistenceTypes.CanExist, built.ExistenceType);
            Assert.Equal(SecondarySubgroup.MultiMatchHandlings.ProcessNewestFile, built.MultiMatchHandling);
        }

        // The send-settings page loaded and saved as an options page: a purpose that sends over
        // SMTP keeps its stored Outlook account.
        [Fact]
        public void PurposeSettingsKeepTheOutlookAccountOfAnSmtpPurpose()
        {
            var options = new PDFShared.Classes._Options.Options();
            options.Notifications.AccountType = PDFShared.Classes._Options.SendSettings.AccountTypes.SMTP;
            options.Notifications.Outlook.Account = PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts.Default;
            options.Notifications.Outlook.CheckDefaultAccount = true;
            using var form = new Form();
            var page = new PurposeSettingsControl();
            form.Controls.Add(page);

            page.Add(options);
            page.Save(options);

            Assert.Equal(PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts.Default, options.Notifications.Outlook.Account);
            Assert.True(options.Notifications.Outlook.CheckDefaultAccount);
        }

        private static T Find<T>(Control parent) where T : Control =>
            parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);

        // The redact task's rule dialog, opened on an item whose rule repeats an earlier rule's
        // name: confirmed unchanged, it hands back the item's own rule.
        [Fact]
        public void RedactRuleDialogKeepsTheRuleOfARepeatedName()
        {
            var profile = new Profile();
            profile.ExtractionRules.Items.Add(new PDFShared.Classes._Data.DataExtractionRule { General = { Id = 1, Name = "Customer" } });
            profile.ExtractionRules.Items.Add(new PDFShared.Classes._Data.DataExtractionRule { General = { Id = 2, Name = "IBAN" } });
            profile.ExtractionRules.Items.Add(new PDFShared.Classes._Data.DataExtractionRule { General = { Id = 3, Name = "IBAN" } });
            using var form = new RedactTextRuleForm();
            form.SetProfile(profile);
            form.SetSelectedRule(new PDFShared.Classes._TaskSettings.RedactTextItem(3));
            form.Show();

            Field<Button>(form, "okButton").PerformClick();

            Assert.Equal(3, form.GetSelectedRule().RuleId);
        }
    }
}
