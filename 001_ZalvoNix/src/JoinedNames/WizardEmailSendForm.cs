// Names under which files of this part call WizardEmailSendForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The dialog that sends the checked e-mail drafts one by one with a progress bar.
global using EmailProgressForm = WizardEmailSendForm;
