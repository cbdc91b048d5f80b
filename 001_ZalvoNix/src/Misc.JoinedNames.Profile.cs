// Names the older filter section (ExtractionRulesControl, ZalvoNix.FilterControl) uses for classes that
// exist under another name; kept apart from Misc.JoinedNames.cs because these classes build later.

// The profile sections with Add, Save, Contains and Translate.
global using IProfileSection = IProfileCollection;
// The uniqueness check of the profile's filter criteria (BeginCheck).
global using FillFormsResultsView = UniqueCriteriaCheckControl;
