/*
 * Private static helpers of ScreenshotCapture that each open one WinForms dialog, capture it
 * through the ScreenshotManager passed in, and then dispose it. Each helper builds the form in a
 * using block, shows it modelessly and calls Application.DoEvents so queued layout and paint
 * messages are handled before any capture. Most captures are gated by manager.HasScreenshot on a
 * key taken from StringTable.Get, so a false result skips just that capture. Every saved image is
 * named by passing another StringTable entry through TranslateName. The multi-page dialogs switch
 * page or tab between captures, so each image shows the page selected just before it.
 */
using PDFShared.Classes._Screenshot;







public static partial class ScreenshotCapture
{

  /// <summary>
  /// Walks the options dialog in two passes over one shown instance. The first pass captures the
  /// whole form once per page. The second pass captures only the control returned by GetPageHost,
  /// through CaptureSectionScreenshot with both trailing arguments at 0. Each if block is
  /// independent, so a false HasScreenshot check skips only that page. Because every capture
  /// reselects its own page, it does not depend on which blocks ran before it. The two passes visit
  /// Log and Backup in opposite order.
  /// </summary>
  private static void CaptureOptionsForm( ScreenshotManager manager )
  {
    using ( var optionsForm = new OptionsForm() )
    {
      // Show is modeless, so execution continues at once. DoEvents then handles the pending paint
      // and layout messages, so the first capture sees a drawn window rather than one still being
      // created.
      optionsForm.Show();
      System.Windows.Forms.Application.DoEvents();

      if ( manager.HasScreenshot( StringTable.Get( 25352647 ) ) )
      {
        // The page is selected before the capture call, so the image reflects this page and not
        // whatever the previous block left selected.
        optionsForm.SelectPage( OptionsForm.OptionsPage.General );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25310777 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352494 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.Processing );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25310827 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352466 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.WindowsService );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25311127 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352562 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.SendSettings );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25311036 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352532 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.ExcelReportViaEmail );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25311092 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352879 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.Log );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25307296 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352858 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.Backup );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25307356 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352834 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.Presets );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25307154 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352937 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.DynamicQueryLists );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25307581 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352902 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.PasswordList );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25307619 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352744 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.Other );
        manager.CaptureScreenshot( optionsForm, TranslateName( StringTable.Get( 25307404 ) ) );
      }

      // Second pass: the same pages again, but only the page host area is captured, not the whole
      // window.
      if ( manager.HasScreenshot( StringTable.Get( 25352721 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.General );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25307456 ) ), 0, 0 );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352816 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.Processing );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25307777 ) ), 0, 0 );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352780 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.WindowsService );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25307708 ) ), 0, 0 );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25353124 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.SendSettings );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25307760 ) ), 0, 0 );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25353214 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.ExcelReportViaEmail );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25308087 ) ), 0, 0 );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25353169 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.Backup );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25307965 ) ), 0, 0 );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25353009 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.Log );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25308146 ) ), 0, 0 );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25352980 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.Presets );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25307906 ) ), 0, 0 );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25353075 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.DynamicQueryLists );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25308348 ) ), 0, 0 );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25353032 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.PasswordList );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25308401 ) ), 0, 0 );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25353378 ) ) )
      {
        optionsForm.SelectPage( OptionsForm.OptionsPage.Other );
        manager.CaptureSectionScreenshot( optionsForm.GetPageHost(), TranslateName( StringTable.Get( 25308201 ) ), 0, 0 );
      }
    }



  }



  /// <summary>
  /// Single-image case: shows the log filter dialog and captures the whole form only when its key
  /// is enabled in the manager.
  /// </summary>
  private static void CaptureLogFilterForm( ScreenshotManager manager )
  {
    using ( var logFilterForm = new LogFilterForm() )
    {
      logFilterForm.Show();
      System.Windows.Forms.Application.DoEvents();

      if ( manager.HasScreenshot( StringTable.Get( 25345289 ) ) )
      {
        manager.CaptureScreenshot( logFilterForm, TranslateName( StringTable.Get( 25308596 ) ) );
      }
    }



  }



  /// <summary>
  /// Same show, pump and conditional-capture sequence as the other single-image helpers, applied to
  /// the auxiliary form.
  /// </summary>
  private static void CaptureAuxiliaryForm( ScreenshotManager manager )
  {
    using ( var auxiliaryForm = new AuxiliaryForm() )
    {
      auxiliaryForm.Show();
      System.Windows.Forms.Application.DoEvents();

      if ( manager.HasScreenshot( StringTable.Get( 25345398 ) ) )
      {
        manager.CaptureScreenshot( auxiliaryForm, TranslateName( StringTable.Get( 25308666 ) ) );
      }
    }



  }



  /// <summary>
  /// Unlike the other helpers, this capture has no HasScreenshot check and runs every time the
  /// method is called.
  /// </summary>
  private static void CaptureOcrPreviewForm( ScreenshotManager manager )
  {
    using ( var ocrPreviewForm = new OcrPreviewForm() )
    {
      // The path shown in the preview depends on IsTargetLanguage. When it returns true, one
      // StringTable entry is used; otherwise the other is.
      ocrPreviewForm.SetFilePath( IsTargetLanguage() ? StringTable.Get( 25353424 ) : StringTable.Get( 25353347 ) );
      // StartPosition is set before Show because WinForms applies it when the form is first shown,
      // so the preview opens centred.
      ocrPreviewForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      ocrPreviewForm.Show();
      System.Windows.Forms.Application.DoEvents();
      manager.CaptureScreenshot( ocrPreviewForm, TranslateName( StringTable.Get( 25308789 ) ) );
    }



  }



  /// <summary>
  /// Shows the deferred processing dialog and captures it when its key is enabled in the manager.
  /// </summary>
  private static void CaptureDeferredProcessingForm( ScreenshotManager manager )
  {
    using ( var deferredProcessingForm = new DeferredProcessingForm() )
    {
      deferredProcessingForm.Show();
      System.Windows.Forms.Application.DoEvents();

      if ( manager.HasScreenshot( StringTable.Get( 25345345 ) ) )
      {
        manager.CaptureScreenshot( deferredProcessingForm, TranslateName( StringTable.Get( 25305461 ) ) );
      }
    }



  }



  /// <summary>
  /// DeferredProcessingView is a control rather than a form, so it gets a temporary 1000 by 360
  /// host window, centred on screen. The host window is what gets captured.
  /// </summary>
  private static void CaptureDeferredProcessingView( ScreenshotManager manager )
  {
    using ( var hostForm = new System.Windows.Forms.Form
    {
      Width = 1000,
      Height = 360,
      StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen,
    } )
    {
      // Dock Fill makes the view stretch over the host's whole client area, so the image contains
      // only the view inside the window frame.
      var deferredProcessingView = new DeferredProcessingView() { Dock = System.Windows.Forms.DockStyle.Fill };

      hostForm.Controls.Add( deferredProcessingView );
      hostForm.Show();
      System.Windows.Forms.Application.DoEvents();

      // Populate runs only after the host is shown and pumped. The second DoEvents then lets the
      // newly filled content repaint before the capture.
      deferredProcessingView.Populate();
      System.Windows.Forms.Application.DoEvents();

      if ( manager.HasScreenshot( StringTable.Get( 25345694 ) ) )
      {
        // The host form is passed, not the view, so the image includes the window frame around the
        // view.
        manager.CaptureScreenshot( hostForm, TranslateName( StringTable.Get( 25305762 ) ) );
      }
    }



  }



  /// <summary>
  /// Shows LicenseDialog2 and captures it when its key is enabled. The using block disposes the
  /// dialog whether or not a capture happens.
  /// </summary>
  private static void CaptureLicenseDialog( ScreenshotManager manager )
  {
    using ( var licenseDialog = new LicenseDialog2() )
    {
      licenseDialog.Show();
      System.Windows.Forms.Application.DoEvents();

      if ( manager.HasScreenshot( StringTable.Get( 25345674 ) ) )
      {
        manager.CaptureScreenshot( licenseDialog, TranslateName( StringTable.Get( 25308474 ) ) );
      }
    }



  }



  /// <summary>
  /// Shows the report settings dialog and captures the whole form when its key is enabled in the
  /// manager.
  /// </summary>
  private static void CaptureReportSettingsForm( ScreenshotManager manager )
  {
    using ( var reportSettingsForm = new ReportSettingsForm() )
    {
      reportSettingsForm.Show();
      System.Windows.Forms.Application.DoEvents();

      if ( manager.HasScreenshot( StringTable.Get( 25345787 ) ) )
      {
        manager.CaptureScreenshot( reportSettingsForm, TranslateName( StringTable.Get( 25308483 ) ) );
      }
    }



  }



  /// <summary>
  /// Shows the language pack dialog and captures it when its key is enabled in the manager.
  /// </summary>
  private static void CaptureLanguagePackForm( ScreenshotManager manager )
  {
    using ( var languagePackForm = new LanguagePackForm() )
    {
      languagePackForm.Show();
      System.Windows.Forms.Application.DoEvents();

      if ( manager.HasScreenshot( StringTable.Get( 25345763 ) ) )
      {
        manager.CaptureScreenshot( languagePackForm, TranslateName( StringTable.Get( 25308724 ) ) );
      }
    }



  }



  /// <summary>
  /// Shows the schedule editor and captures it when its key is enabled in the manager.
  /// </summary>
  private static void CaptureScheduleEditorForm( ScreenshotManager manager )
  {
    using ( var scheduleEditorForm = new ScheduleEditorForm() )
    {
      scheduleEditorForm.Show();
      System.Windows.Forms.Application.DoEvents();

      if ( manager.HasScreenshot( StringTable.Get( 25345736 ) ) )
      {
        manager.CaptureScreenshot( scheduleEditorForm, TranslateName( StringTable.Get( 25309085 ) ) );
      }
    }



  }



  /// <summary>
  /// Captures up to four tabs of the settings dialog, one image per tab index from 0 to 3, each
  /// gated by its own key.
  /// </summary>
  private static void CaptureSettingsForm( ScreenshotManager manager )
  {


    // Runs before SettingsForm is constructed, so whatever it prepares is already in place when
    // the form is built and shown.
    PrepareSettingsCapture();

    using ( var settingsForm = new SettingsForm() )
    {
      settingsForm.Show();
      System.Windows.Forms.Application.DoEvents();

      if ( manager.HasScreenshot( StringTable.Get( 25353245 ) ) )
      {
        // Changing SelectedIndex only queues the tab switch and repaint. DoEvents lets the newly
        // selected tab draw before CaptureScreenshot reads the window. Each block sets its own
        // index, so skipped blocks do not affect later ones.
        settingsForm.MainTabs.SelectedIndex = 0;
        System.Windows.Forms.Application.DoEvents();
        manager.CaptureScreenshot( settingsForm, TranslateName( StringTable.Get( 25305281 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25353329 ) ) )
      {
        settingsForm.MainTabs.SelectedIndex = 1;
        System.Windows.Forms.Application.DoEvents();
        manager.CaptureScreenshot( settingsForm, TranslateName( StringTable.Get( 25305204 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25353282 ) ) )
      {
        settingsForm.MainTabs.SelectedIndex = 2;
        System.Windows.Forms.Application.DoEvents();
        manager.CaptureScreenshot( settingsForm, TranslateName( StringTable.Get( 25305504 ) ) );
      }

      if ( manager.HasScreenshot( StringTable.Get( 25353618 ) ) )
      {
        settingsForm.MainTabs.SelectedIndex = 3;
        System.Windows.Forms.Application.DoEvents();
        manager.CaptureScreenshot( settingsForm, TranslateName( StringTable.Get( 25305548 ) ) );
      }
    }



  }



}
