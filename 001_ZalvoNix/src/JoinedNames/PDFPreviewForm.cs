// Names under which files of this part call PDFPreviewForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The preview of the annotations task (example files, annotation settings, extraction rules, profile id).
global using AnnotationPreviewForm = PDFPreviewForm;
