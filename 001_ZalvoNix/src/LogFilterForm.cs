/*
 * Copies the profile's log filter list to JSON when the dialog loads, lets the embedded panel
 * change the live list, and on close either restores that copy or saves the settings, depending on
 * whether OK was clicked.
 */
using ZalvoNix.Classes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

  public sealed partial class LogFilterForm : Form {
    // Fields
    private string originalFilterJson;
    private bool okClicked;

    public LogFilterForm() {
      this.InitializeComponent();
      var (width, height) = Settings.GetFormDimension(ProfileStore.Instance.GetSettings().LogFilterFormWidth, ProfileStore.Instance.GetSettings().LogFilterFormHeight, this);
      base.Width = width;
      base.Height = height;
    }

    private void LogFilterForm_Load(object sender, EventArgs e) {
      // A serialized string gives a snapshot that later edits to the live list objects cannot
      // change.
      originalFilterJson = JsonConvert.SerializeObject(ProfileStore.Instance.GetSettings().LogFilter.List, Formatting.Indented);
    }

    private void LogFilterForm_FormClosed(object sender, FormClosedEventArgs e) {
      // Only the OK handler sets this flag, so the Cancel button and the title-bar close both
      // restore the snapshot.
      if (!okClicked) {
        ProfileStore.Instance.GetSettings().LogFilter.List = JsonConvert.DeserializeObject<List<LogFilterItem>>(originalFilterJson);
        ProfileStore.Instance.GetSettings().LogFilter.Update();
      } else {
        ProfileStore.Instance.GetSettings().Save();
      }
      // These run after Save, so the new size is not part of the save made above.
      ProfileStore.Instance.GetSettings().LogFilterFormWidth = base.Width;
      ProfileStore.Instance.GetSettings().LogFilterFormHeight = base.Height;
    }

    private void okButton_Click(object sender, EventArgs e) {
      okClicked = true;
      base.DialogResult = DialogResult.OK;
    }
  }
