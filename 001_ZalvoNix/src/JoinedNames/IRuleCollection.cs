// Names under which files of this part call IRuleCollection; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The contract of the extraction-rule editors (AddRule, ContainsRule, Translate, data-changed handler).
global using IDataExtractionRuleEditor = IRuleCollection;
global using IDataExtractionRuleView = IRuleCollection;
global using IDataExtractionRuleParameter = IRuleCollection;
global using IExtractionRuleEditor = IRuleCollection;
global using IRuleControl = IRuleCollection;
