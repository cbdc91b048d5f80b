/// <summary>
/// Heper functions for Screenshoots for Sections
/// </summary>
/// 

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Screenshot;
using PDFShared.forms;
using PDFShared.forms.CFG;
using PDFShared.forms.Monitor;
using PDFShared.forms.Tasks;
using PDFShared.forms.Settings;
using System.IO;
using PDFShared.forms.TaskSettings;
using ZalvoNix.Settings.Forms.Profiles;
using ZalvoNix.Interfaces;

public static partial class ScreenshotCapture
{
    /// <summary>
    /// Takes section screenshots of the profile settings form by switching it to each task type,
    /// pumping the message loop, and pulling each section control from the active task panel.
    /// CaptureMainSections walks a fixed table and handles only the entries the ScreenshotManager
    /// already knows by key. Most entries reuse the passed-in form through FindControl, while the
    /// stamp annotation Watermark entry goes to CaptureWatermarkSection, which builds its own
    /// one-task profile and form. GroupBox sections are captured with the given width and height,
    /// and other controls without them. Lookup failures are written to the console and yield null
    /// rather than throwing.
    /// </summary>
    private static void CaptureMainSections(ScreenshotManager screenshotManager, ProfileSettingsForm form, int width, int height)
    {
        // Each row holds the task type, the key used to find the control in that panel's control
        // map, and the name that becomes the screenshot name after TranslateName. Control names
        // such as sectionFiles repeat across types, and the type keeps the rows distinct. Rows are
        // processed in order, and each one may switch the shared form's task type.
        var sections = new (TaskSettings.Types type, string settingsName, string controlName)[]
        {
            (TaskSettings.Types.Task_Decrypt, "General", "sectionGeneral"),
            (TaskSettings.Types.Task_Decrypt, "Files", "sectionFiles"),
            (TaskSettings.Types.Task_Decrypt, "Passwords", "sectionPasswords"),
            (TaskSettings.Types.Task_Decrypt, "Notifications", "sectionNotifications"),
            (TaskSettings.Types.Task_Notifications, "Send", "sectionSend"),
            (TaskSettings.Types.Task_Notifications, "Notify", "sectionNotify"),
            (TaskSettings.Types.Task_Notifications, "Attach", "sectionAttach"),
            (TaskSettings.Types.Task_Notifications, "Debug", "sectionDebug"),
            (TaskSettings.Types.Task_Notifications, "Misc", "sectionMisc"),
            (TaskSettings.Types.Task_Print, "Settings", "sectionSettings"),
            (TaskSettings.Types.Task_Print, "Files", "sectionFiles"),
            (TaskSettings.Types.Task_Print, "Debug", "sectionDebug"),
            (TaskSettings.Types.Task_Convert_Image, "Settings", "sectionSettings"),
            (TaskSettings.Types.Task_Convert_Image, "Files", "sectionFiles"),
            (TaskSettings.Types.Task_Reorder_ConvertPDFA, "Settings", "sectionSettings"),
            (TaskSettings.Types.Task_Convert_Office, "Settings", "sectionSettings"),
            (TaskSettings.Types.Task_Convert_Office, "Files", "sectionFiles"),
            (TaskSettings.Types.Task_Convert_Office, "Add", "sectionAddMisc"),
            (TaskSettings.Types.Task_Convert_Office, "CleanUp", "sectionCleanUp"),
            (TaskSettings.Types.Task_Execute_PowerShell, "General", "sectionGeneral"),
            (TaskSettings.Types.Task_Execute_PowerShell, "Input", "sectionInput"),
            (TaskSettings.Types.Task_Rename_File, "Files", "sectionFiles"),
            (TaskSettings.Types.Task_Start_Folder, "Settings", "sectionManual"),
            (TaskSettings.Types.Task_StampAnnotation, "Settings", "sectionSettings"),
            (TaskSettings.Types.Task_StampAnnotation, "Annotation", "sectionAnnotation"),
            (TaskSettings.Types.Task_StampAnnotation, "Watermark", "sectionWatermark"),
            (TaskSettings.Types.Task_StampAnnotation, "Files", "sectionFiles")

        };

        foreach (var (type, settingsName, controlName) in sections)
        {
            // The key uses the enum member name, so (Task_Print, "Files") becomes
            // "Task_Print_Files". A row whose key the manager does not already hold is skipped
            // without any message.
            string screenshotKey = $"{type}_{settingsName}";

            if (screenshotManager.HasScreenshot(screenshotKey))
            {
                // Special case for Watermark (Stamp Annotation with Automatic Watermark)
                if (type == TaskSettings.Types.Task_StampAnnotation && settingsName == "Watermark")
                {
                    // Special handling for Watermark sections
                    CaptureWatermarkSection(screenshotManager, controlName, width, height);
                }
                else
                {
                    // The map lookup uses settingsName, not controlName. FindControl also
                    // reconfigures the form to this row's task type, so the form is left on the
                    // last type it handled.
                    var control = FindControl(form, type, settingsName);
                    if (control != null)
                    {
                        // controlName is used only to name the output, after it passes through
                        // TranslateName.
                        string sanctionizedControlName = TranslateName(controlName);

                        // Only group boxes receive the fixed width and height. Any other control
                        // goes to CaptureControlScreenshot, which takes no size arguments.
                        if (control is GroupBox groupBox)
                        {
                            screenshotManager.CaptureSectionScreenshot(groupBox, sanctionizedControlName, width, height);
                        }
                        else
                        {
                            screenshotManager.CaptureControlScreenshot(control, sanctionizedControlName);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Special capture method for the Watermark section in Stamp Annotation,
    /// </summary>
    /// <param name="screenshotManager">Manager do p/PowerShell/ZZ-08_HowZreateScreenShots/ZZ_ScreenShotTool_for_GUI_Items.ps1</param>
    /// <param name="controlName">Name to describe the control</param>
    /// <param name="width">Width of Fixed window to adapt for</param>
    /// <param name="height">Height of the fixed window to adapt for</param>
    private static void CaptureWatermarkSection(ScreenshotManager screenshotManager, string controlName, int width, int height)
    {
        // Create a new profile with Annotation task
        var profile = new Profile
        {
            General = { Name = "Screenshot" }
        };

        // Create an Annotation task configured as Watermark
        var taskAnnotation = new TaskSettingsAddAnnotations
        {
            Active = true
        };

        // Configure the annotation as a watermark
        taskAnnotation.Annotation.AnnotationType = AnnotationSettings.AnnotationTypes.Watermark;
        // These values only shape the sample watermark shown in the screenshot and are not read
        // anywhere else here.
        taskAnnotation.Annotation.Watermark.Text = "Screenshot Example"; // Simple text for watermark
        taskAnnotation.Annotation.Watermark.FontSize = 72;
        taskAnnotation.Annotation.Watermark.Opacity = 0.3f;
        taskAnnotation.Annotation.Watermark.Rotation = -45;

        // Set up input and output paths
        taskAnnotation.StorageManager.FolderPath = GetPathLabel() + @"\In\Sample" + GetCategoryLabel();
        // The fixed sample folder and file name strings are extended by the label helpers, so the
        // path fields in the captured section show example values.
        taskAnnotation.StorageManager.Filename = "Some-Random-File-Title-*-*" + GetDetailLabel();

        // Clearing the list first makes the annotation task the profile's only task, so the new
        // form opens on it.
        profile.Tasks.List.Clear();
        profile.Tasks.List.Add(taskAnnotation);

        // Open the profile settings form with the Stamp Annotation task
        using (var form2 = new ProfileSettingsForm(profile, false, false))
        {
            // Show, DoEvents and the 300 ms sleep let the form create, lay out and paint its
            // controls before the panel is queried. Without them, the captured group box could be
            // unsized or unpainted.
            form2.Show();
            Application.DoEvents();
            System.Threading.Thread.Sleep(300);

            // Check for the Stamp Annotation task type
            form2.IsTaskType(TaskSettings.Types.Task_StampAnnotation);
            // A second pump and pause gives the task panel time to settle before its control map
            // is read.
            Application.DoEvents();
            System.Threading.Thread.Sleep(300);

            // Find the Settings pages
            if (form2.GetTaskPanelState() is IControlMapProvider tasksPage)
            {
                // The map key here is always "Watermark". If the entry is missing or is not a
                // GroupBox, nothing is captured and no message is written.
                var controls = tasksPage.GetControlMap();
                if (controls != null &&
                    controls.TryGetValue("Watermark", out var generalControl) &&
                    generalControl is GroupBox settingsGroupBox)
                {
                    string sanctionizedControlName = TranslateName(controlName);
                    screenshotManager.CaptureSectionScreenshot(settingsGroupBox, sanctionizedControlName, width, height);
                }
            }

            // The form is closed explicitly before the using block disposes it.
            form2.Close();
        }
    }

    /// <summary>
    /// Finds a control within the form based on its settings and type
    /// </summary>
    /// <param name="form">Form where desgincontrols are being displayed</param>
    /// <param name="settingsType">Setting to control </param>
    /// <param name="controlName">Name to describe the control</param>
    /// <returns></returns>
    private static Control? FindControl(ProfileSettingsForm form, PDFShared.Classes.TaskSettings.Types settingsType, string controlName)
    {
        // The form is reconfigured only when its current type differs, so consecutive table rows
        // with the same type keep the panel that is already built.
        if (!form.IsTaskType(settingsType))
        {
            form.ConfigureTaskFromType(settingsType);
        }

        // The 100 ms pause is shorter than the 300 ms used for the freshly shown watermark form,
        // because this form is already visible.
        Application.DoEvents();
        System.Threading.Thread.Sleep(100);

        var forms = form.GetTaskPanelState();
        // A null panel means the type could not be loaded, and the caller skips that row.
        if (forms is null)
        {
            Console.WriteLine($"Error: Could not load {settingsType}");
            return null;
        }

        // Only panels that expose a control map can be searched. Any other panel type is logged by
        // its runtime type name, and null is returned.
        if (forms is IControlMapProvider controlsForm)
        {
            var controls = controlsForm.GetControlMap();
            // The map lookup yields any Control, and the caller decides whether it is a GroupBox.
            if (controls != null && controls.TryGetValue(controlName, out var control))
            {
                return control;
            }
            else
            {
                Console.WriteLine($"{controlName} can not be Found in {forms.GetType().Name}");
            }
        }
        else
        {
            Console.WriteLine($"{forms.GetType().Name} is not a TaskSettings_Base with controls.");
        }

        return null;
    }

     /// <summary>
    /// Finds a group box within the form based on its settings and type
    /// </summary>
    /// <param name="form">Form where desgincontrols are being displayed</param>
    /// <param name="settingsType">Setting to control </param>
    /// <param name="name">Name to describe the control</param>
    /// <returns></returns>
    private static GroupBox? FindGroupBox(ProfileSettingsForm form, PDFShared.Classes.TaskSettings.Types settingsType, string name)
    {
        if (!form.IsTaskType(settingsType))
        {
            form.ConfigureTaskFromType(settingsType);
        }

        Application.DoEvents();
        System.Threading.Thread.Sleep(100);

        var forms = form.GetTaskPanelState();
        if (forms is null)
        {
            Console.WriteLine($"Error: Could not load {settingsType}");
            return null;
        }

        // TaskOptionsPanel is tested first, so a panel that also implements IGroupBoxProvider is
        // resolved through this switch. An unknown name here returns null without trying the later
        // interfaces.
        if (forms is TaskOptionsPanel optionsForm)
        {
            switch (name)
            {
                case "Output":
                    return optionsForm.GetOutputOptionsGroup();

                case "Rename":
                    return optionsForm.GetRenameOptionsGroup();

                case "Files":
                    return optionsForm.GetFileOptionsGroup();

                case "Attach":
                    return optionsForm.GetAttachmentOptionsGroup();

                case "Extract":
                    return optionsForm.GetExtractOptionsGroup();

                case "OCR":
                    return optionsForm.GetOcrOptionsGroup();

                case "Merge":
                    return optionsForm.GetMergeOptionsGroup();

                case "Split":
                    return optionsForm.GetSplitOptionsGroup();

                case "Additional":
                    return optionsForm.GetAdditionalOptionsGroup();

                case "Copy":
                    return optionsForm.GetCopyOptionsGroup();

                // "General" resolves to the activation options group, not a group named after it.
                case "General":
                    return optionsForm.GetActivationOptionsGroup();

                default:
                    Console.WriteLine(name + " is generally not available.");
                    return null;
            }
        }

        // The same names map to different groups here: "Rename" returns the output group box,
        // "Output" returns the options group box, and "Files" returns the filter group box.
        if (forms is IGroupBoxProvider groupBoxProvider)
        {
            switch (name)
            {
                case "Output":
                    return groupBoxProvider.GetOptionsGroupBox();

                case "Rename":
                    return groupBoxProvider.GetOutputGroupBox();

                case "Files":
                    return groupBoxProvider.GetFilterGroupBox();

                default:
                    Console.WriteLine(name + " is not available for " + forms.GetType().Name);
                    return null;
            }
        }

        // This source ignores the requested name and returns its single group box for any name.
        if (forms is IGroupBoxSource groupBoxSource)
        {
            return groupBoxSource.GetGroupBox();
        }

        // This is reached only when the panel matches none of the three types above.
        Console.WriteLine(forms.GetType().Name + " is not a TaskSettings_Base with group boxes.");
        return null;
    }
}
