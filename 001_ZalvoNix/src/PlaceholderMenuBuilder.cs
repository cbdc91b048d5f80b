/*
 * Builds a context menu of placeholder entries and turns each click into placeholder text for a
 * text box or for a textChosen subscriber. FillMenu clears contextMenu and adds the sections in a
 * fixed order. BuildExtractionRuleMenu, RefreshDynamicQueryMenu, ShowItems and HideItems later
 * find items again by their Name, so FillMenu must run first. Each clickable item stores its data
 * in Tag, and its click handler reads that Tag back. Every click handler ends in InsertText.
 * Date-format submenus are rebuilt each time they open, so changes saved through
 * ManageCustomDateFormats show up the next time they are opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

public sealed partial class PlaceholderMenuBuilder
{
    /// <summary>
    /// The menu this builder owns. FillMenu rebuilds its items, and the other public methods look
    /// its items up by Name.
    /// </summary>
    private ContextMenuStrip contextMenu;
    /// <summary>
    /// The text box that receives inserted text when nothing is subscribed to textChosen.
    /// ManageCustomDateFormats also uses its form as the dialog owner.
    /// </summary>
    private TextBox textbox;
    public PlaceholderMenuBuilder(ContextMenuStrip menu, TextBox textbox)
    {
        this.contextMenu = menu;
        this.textbox = textbox;
        // The menu goes to ToolStripDropDownHelper once, at construction, before any items have
        // been added to it.
        ToolStripDropDownHelper.ToolStripActiveDropDownFlip(menu);
    }
    /// <summary>
    /// Holds two groups of date parts, a date group of 11 and a time group of 6.
    /// BuildExtractionRuleMenu writes a separator before each group, so a date rule's submenu lists
    /// the formats, then a separator and 11 date parts, then a separator and 6 time parts.
    /// </summary>
    private static readonly DataPlaceHolderHelper.DateParts[][] formatRangeParts =
    {
            new[]
            {
                DataPlaceHolderHelper.DateParts.Day,
                DataPlaceHolderHelper.DateParts.Month,
                DataPlaceHolderHelper.DateParts.Year2,
                DataPlaceHolderHelper.DateParts.Year4,
                DataPlaceHolderHelper.DateParts.Quarter,
                DataPlaceHolderHelper.DateParts.YearMonth,
                DataPlaceHolderHelper.DateParts.WeekDay,
                DataPlaceHolderHelper.DateParts.WeekOfYear,
                DataPlaceHolderHelper.DateParts.WeekDayNum,
                DataPlaceHolderHelper.DateParts.WeekStartDate,
                DataPlaceHolderHelper.DateParts.WeekEndDate
            },
            new[]
            {
                DataPlaceHolderHelper.DateParts.Hour24,
                DataPlaceHolderHelper.DateParts.Minute,
                DataPlaceHolderHelper.DateParts.Second,
                DataPlaceHolderHelper.DateParts.Time24h,
                DataPlaceHolderHelper.DateParts.Time12h,
                DataPlaceHolderHelper.DateParts.TimeOfDay
            }
        };
    /// <summary>
    /// Clears the menu and rebuilds it. Only the program-parameter and dynamic-query sections
    /// depend on sections, and every other section is added on each call, in the order below.
    /// </summary>
    public void FillMenu(MenuSection[] sections)
    {
        this.contextMenu.Items.Clear();
        // Contains is the LINQ extension over the array, so a section listed twice behaves the
        // same as one listed once.
        if (sections.Contains(MenuSection.ProgramParameters))
        {
            AddProgramParameterItems();
        }
        if (sections.Contains(MenuSection.DynamicQueryLists))
        {
            AddDynamicQueryMenuItem();
        }
        AddJobMenuItem();
        AddFileInfoMenuItem();
        AddOutlookMenuItem();
        AddEnvironmentMenuItem();
        contextMenu.Items.Add(StringTable.Get(25302144), null, null);
        AddOCRMenuItem();
        AddUserMenuItem();
        AddReferenceMenuItem();
        // Runs after every item above has been added, so the helper receives the complete
        // top-level collection.
        ToolStripDropDownHelper.AttachDropDownHandlers(contextMenu.Items);
    }
    /// <summary>
    /// Reuses the dynamic-query menu found by Name and refills it. If FillMenu ran without that
    /// section, no such menu exists, and a new one is appended at the end of the top-level items.
    /// </summary>
    public void RefreshDynamicQueryMenu()
    {
        AddDynamicQueryMenuItem();
    }
    /// <summary>
    /// Adds one entry per distinct rule name to a data submenu. Calling it again clears and refills
    /// the existing submenu instead of adding a second one.
    /// </summary>
    public void BuildExtractionRuleMenu(Data sourceData)
    {
        ToolStripMenuItem dataMenuItem = null;
        ToolStripMenuItem existingMenuItem = this.contextMenu.Items.Find(StringTable.Get(25302488), false).FirstOrDefault() as ToolStripMenuItem;
        if (existingMenuItem != null)
        {
            dataMenuItem = existingMenuItem;
            dataMenuItem.DropDownItems.Clear();
        }
        else
        {
            dataMenuItem = new ToolStripMenuItem()
            {
                Text = LocalizedStrings.DataMenu(),
                Name = StringTable.Get(25302488)
            };
            // The anchor is the item that AddProgramParameterItems names, and it is only used if
            // it is a ToolStripSeparator. When it is found, the data menu goes directly below the
            // program parameters; otherwise it goes at the very top.
            var placeholder = this.contextMenu.Items.Find(StringTable.Get(25302465), false).FirstOrDefault() as ToolStripSeparator;
            if (placeholder != null)
            {
                this.contextMenu.Items.Insert(this.contextMenu.Items.IndexOf(placeholder) + 1, dataMenuItem);
            }
            else
            {
                this.contextMenu.Items.Insert(0, dataMenuItem);
            }
        }
        // Grouping by name keeps only the first rule for each name, in source order. For example,
        // rules named Total, Date and Total give two entries, and the Total entry carries the Id
        // of the first Total rule.
        foreach (DataExtractionRule rule in from x in sourceData.ExtractionRules.Items
                                            group x by x.General.Name into g
                                            select g.First())
        {
            if (rule.General.DataType.Type == DataType.Types.Date)
            {
                // Date rules get a submenu: a date-format entry from AddDateRuleMenuItem first,
                // then the two part groups from formatRangeParts.
                ToolStripMenuItem item = dataMenuItem.DropDownItems.Add(rule.General.Name) as ToolStripMenuItem;
                AddDateRuleMenuItem(item, DatePlaceholderFormat.Families.Rule, sourceData, rule.General.Id);
                DataPlaceHolderHelper.DateParts[][] array = formatRangeParts;
                foreach (DataPlaceHolderHelper.DateParts[] array2 in array)
                {
                    AddSeparator(item);
                    DataPlaceHolderHelper.DateParts[] array3 = array2;
                    foreach (DataPlaceHolderHelper.DateParts part in array3)
                    {
                        ToolStripItem datePart = item.DropDownItems.Add(DataPlaceHolderHelper.GetDatePartDescription(part));
                        // The Tag is the triple that AddDateRuleMenuItemClick hands to
                        // DescribeExtractionRule. Its third element is the enum member name, such
                        // as "Quarter" for DateParts.Quarter.
                        datePart.Tag = new ValueTuple<Data, int, string>(sourceData, rule.General.Id, part.ToString());
                        datePart.Click += AddDateRuleMenuItemClick;
                    }
                }
            }
            else
            {
                ToolStripItem ruleMenuItem = dataMenuItem.DropDownItems.Add(rule.General.Name);
                // Non-date rules are a single clickable item whose third element is empty, so no
                // date part is requested.
                ruleMenuItem.Tag = new ValueTuple<Data, int, string>(sourceData, rule.General.Id, string.Empty);
                ruleMenuItem.Click += AddDateRuleMenuItemClick;
            }
        }
    }
    /// <summary>
    /// Looks up each name among all nested items, not only the top level, and shows only the first
    /// match. Names with no match are skipped silently.
    /// </summary>
    public void ShowItems(string[] filters)
    {
        foreach (string str in filters)
        {
            ToolStripItem toolStripItem = contextMenu.Items.Find(str, searchAllChildren: true).FirstOrDefault();
            if (toolStripItem != null)
            {
                toolStripItem.Visible = true;
            }
        }
    }
    /// <summary>
    /// Mirrors ShowItems, but params lets callers list the names directly.
    /// </summary>
    public void HideItems(params string[] filters)
    {
        foreach (string str in filters)
        {
            ToolStripItem toolStripItem = contextMenu.Items.Find(str, searchAllChildren: true).FirstOrDefault();
            if (toolStripItem != null)
            {
                toolStripItem.Visible = false;
            }
        }
    }
    private void AddProgramParameterItems()
    {
        // Each item's Tag is the enum value, which AddProgramParameterClick casts back.
        foreach (ExecutionManager.ProgramParamProperty property in new[]
        {
            ExecutionManager.ProgramParamProperty.PathIncludingFilename,
            ExecutionManager.ProgramParamProperty.Arguments,
            ExecutionManager.ProgramParamProperty.ParentDirectory
        })
        {
            contextMenu.Items.Add(ExecutionManager.GetDescription(property), null, AddProgramParameterClick).Tag = property;
        }
        // This named item is the anchor that BuildExtractionRuleMenu searches for when placing the
        // data menu.
        contextMenu.Items.Add(StringTable.Get(25302144), null, null).Name = StringTable.Get(25302465);
    }
    private void AddDynamicQueryMenuItem()
    {
        ToolStripMenuItem queryMenu;
        // The lookup searches only the top level, which is where this method adds the menu.
        ToolStripMenuItem existingMenu = contextMenu.Items.Find(StringTable.Get(25302314), false).FirstOrDefault() as ToolStripMenuItem;
        if (existingMenu != null)
        {
            queryMenu = existingMenu;
            queryMenu.DropDownItems.Clear();
        }
        else
        {
            queryMenu = contextMenu.Items.Add(LocalizedStrings.DynamicQueriesMenu(), null, null) as ToolStripMenuItem;
        }
        // The Name is set in both branches, so a newly added menu can be found on the next
        // refresh.
        queryMenu.Name = StringTable.Get(25302314);
        // The lists are copied at build time, so lists added later appear only after
        // RefreshDynamicQueryMenu or FillMenu runs again.
        AddDynamicQueryItems(queryMenu, Options.Instance.DynamicQueryLists.Items.ToArray());
        queryMenu.DropDownItems.Add(StringTable.Get(25302144), null, null);
        // The last entry opens the options dialog on the dynamic query lists page.
        queryMenu.DropDownItems.Add(LocalizedStrings.GetResourceString25373707() + StringTable.Get(25302290)).Click += ShowQueryListsDialog;
    }
    private static void ShowQueryListsDialog(object sender, EventArgs e)
    {
        // The form is created and switched to the page before the using block. The using block
        // disposes it after the modal dialog closes.
        OptionsForm optionsForm = new OptionsForm();
        optionsForm.SelectPage(OptionsForm.OptionsPage.DynamicQueryLists);
        using (OptionsForm dialog = optionsForm)
        {
            dialog.ShowDialog();
        }
    }
    private void AddJobMenuItem()
    {
        ToolStripMenuItem jobMenu = contextMenu.Items.Add(LocalizedStrings.JobMenu(), null, null) as ToolStripMenuItem;
        // The Name lets ShowItems and HideItems target the whole job submenu.
        jobMenu.Name = StringTable.Get(25302280);
        AddMenuProperties(jobMenu, new[]
        {
            PropertyReader.FileProperty.JobName,
            PropertyReader.FileProperty.JobId,
            PropertyReader.FileProperty.JobDescription,
            PropertyReader.FileProperty.JobFolder
        });
    }
    private void AddFileInfoMenuItem()
    {
        ToolStripMenuItem fileInfoMenu = contextMenu.Items.Add(LocalizedStrings.FileMenu(), null, null) as ToolStripMenuItem;
        // The file menu holds a name submenu, parent directory and job state, then a separator,
        // then creation-date and modification-date submenus. Each date submenu gets its own family
        // and property-name prefix.
        AddPropertySubMenu(fileInfoMenu, LocalizedStrings.FileNameMenu(), new[] { PropertyReader.FileProperty.FileName, PropertyReader.FileProperty.FileFullName, PropertyReader.FileProperty.JobExternalFile });
        AddMenuProperties(fileInfoMenu, new[] { PropertyReader.FileProperty.ParentDirectory });
        AddMenuProperties(fileInfoMenu, new[] { PropertyReader.FileProperty.JobState });
        AddSeparator(fileInfoMenu);
        ToolStripMenuItem eventsMenuItem = fileInfoMenu.DropDownItems.Add(LocalizedStrings.CreationDateMenu(), null, null) as ToolStripMenuItem;
        AddEventPropertySet(eventsMenuItem, DatePlaceholderFormat.Families.FileCreated, StringTable.Get(25302385));
        ToolStripMenuItem fileDateMenuItem = fileInfoMenu.DropDownItems.Add(LocalizedStrings.ModificationDateMenu(), null, null) as ToolStripMenuItem;
        AddEventPropertySet(fileDateMenuItem, DatePlaceholderFormat.Families.FileModified, StringTable.Get(25302367));
    }
    private void AddOutlookMenuItem()
    {
        ToolStripMenuItem outlookRelatedMenu = contextMenu.Items.Add(LocalizedStrings.OutlookMenu(), null, null) as ToolStripMenuItem;
        // Each address submenu lists three properties. Attachments lists two, and the subject sits
        // directly in the menu, followed by two date submenus built the same way as in the file
        // menu.
        AddPropertySubMenu(outlookRelatedMenu, LocalizedStrings.FromMenu(), new[] { PropertyReader.FileProperty.EmailFromName, PropertyReader.FileProperty.EmailFromAddress, PropertyReader.FileProperty.EmailFrom });
        AddPropertySubMenu(outlookRelatedMenu, LocalizedStrings.ToMenu(), new[] { PropertyReader.FileProperty.EmailToName, PropertyReader.FileProperty.EmailToAddress, PropertyReader.FileProperty.EmailTo });
        AddPropertySubMenu(outlookRelatedMenu, LocalizedStrings.CcMenu(), new[] { PropertyReader.FileProperty.EmailCcName, PropertyReader.FileProperty.EmailCcAddress, PropertyReader.FileProperty.EmailCc });
        AddPropertySubMenu(outlookRelatedMenu, LocalizedStrings.BccMenu(), new[] { PropertyReader.FileProperty.EmailBccName, PropertyReader.FileProperty.EmailBccAddress, PropertyReader.FileProperty.EmailBcc });
        AddPropertySubMenu(outlookRelatedMenu, LocalizedStrings.ReplyToMenu(), new[] { PropertyReader.FileProperty.EmailReplyToName, PropertyReader.FileProperty.EmailReplyToAddress, PropertyReader.FileProperty.EmailReplyTo });
        AddPropertySubMenu(outlookRelatedMenu, LocalizedStrings.SenderMenu(), new[] { PropertyReader.FileProperty.EmailSenderName, PropertyReader.FileProperty.EmailSenderAddress, PropertyReader.FileProperty.EmailSender });
        AddPropertySubMenu(outlookRelatedMenu, LocalizedStrings.AttachmentsMenu(), new[] { PropertyReader.FileProperty.EmailAttachmentCount, PropertyReader.FileProperty.EmailAttachmentNames });
        AddMenuProperties(outlookRelatedMenu, new[] { PropertyReader.FileProperty.EmailSubject });
        AddSeparator(outlookRelatedMenu);
        ToolStripMenuItem deliveryDateMenuItem = outlookRelatedMenu.DropDownItems.Add(LocalizedStrings.CreationDateMenu(), null, null) as ToolStripMenuItem;
        AddEventPropertySet(deliveryDateMenuItem, DatePlaceholderFormat.Families.MailCreated, StringTable.Get(25302348));
        ToolStripMenuItem receptionDateMenuItem = outlookRelatedMenu.DropDownItems.Add(LocalizedStrings.ModificationDateMenu(), null, null) as ToolStripMenuItem;
        AddEventPropertySet(receptionDateMenuItem, DatePlaceholderFormat.Families.MailModified, StringTable.Get(25302715));
    }
    private void AddEnvironmentMenuItem()
    {
        ToolStripMenuItem environementMenu = contextMenu.Items.Add(LocalizedStrings.EnvironmentMenu(), null, null) as ToolStripMenuItem;
        try
        {
            // One item per variable name, with the name itself stored in Tag for
            // AddEnvironmentVariableClick.
            foreach (string key in EnvironmentVariablesHelper.GetVolatileEnvironmentVariables().Keys)
            {
                environementMenu.DropDownItems.Add(key, null, AddEnvironmentVariableClick).Tag = key;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
    private void AddOCRMenuItem()
    {
        ToolStripMenuItem ocrMenu = contextMenu.Items.Add(LocalizedStrings.OcrMenu(), null, null) as ToolStripMenuItem;
        // Unlike the file and mail dates, the OCR set is placed directly in the top-level OCR menu
        // rather than in a nested submenu.
        AddEventPropertySet(ocrMenu, DatePlaceholderFormat.Families.OCR, StringTable.Get(25302697));
    }
    private void AddUserMenuItem()
    {
        ToolStripMenuItem userMenu = contextMenu.Items.Add(LocalizedStrings.UserMenu(), null, null) as ToolStripMenuItem;
        // Both the user menu and its default-property entry are named, so ShowItems and HideItems
        // can target either one.
        userMenu.Name = StringTable.Get(25302684);
        userMenu.DropDownItems.Add(LocalizedStrings.DefaultPropertyMenu(), null, AddDefaultPropertyClick).Name = StringTable.Get(25302665);
        userMenu.DropDownItems.Add(PropertyReader.GetDescription(PropertyReader.FileProperty.WindowsUserName), null, AddMenuPropertyClick)
            .Tag = PropertyReader.FileProperty.WindowsUserName;
    }
    private void AddReferenceMenuItem()
    {
        // The reference entry is a clickable top-level item, not a submenu, and it is handled by
        // AddMenuPropertyClick like any property.
        ToolStripItem referenceItem = contextMenu.Items.Add(LocalizedStrings.ReferenceMenu(), null, AddMenuPropertyClick);
        referenceItem.Tag = PropertyReader.FileProperty.Reference;
        referenceItem.Name = StringTable.Get(25302778);
    }
    private void AddMenuProperties(ToolStripMenuItem menu, PropertyReader.FileProperty[] properties)
    {
        foreach (PropertyReader.FileProperty property in properties)
        {
            // The Tag holds the enum value that AddMenuPropertyClick unboxes. An empty properties
            // array adds nothing.
            menu.DropDownItems.Add(PropertyReader.GetDescription(property), null, AddMenuPropertyClick).Tag = property;
        }
    }
    private void AddDynamicQueryItems(ToolStripMenuItem menu, DynamicQueryList[] queryLists)
    {
        foreach (DynamicQueryList queryList in queryLists)
        {
            // The Tag holds the DynamicQueryList object itself, which AddDynamicQueryClick casts
            // back.
            menu.DropDownItems.Add(queryList.Name, null, AddDynamicQueryClick).Tag = queryList;
        }
    }
    private void AddPropertySubMenu(ToolStripMenuItem menu, string text, PropertyReader.FileProperty[] properties)
    {
        ToolStripMenuItem subMenu = menu.DropDownItems.Add(text, null, null) as ToolStripMenuItem;
        AddMenuProperties(subMenu, properties);
    }
    private void AddSeparator(ToolStripMenuItem menu)
    {
        // Separators everywhere in this class are added with this same string, the same one
        // FillMenu and AddDynamicQueryMenuItem use.
        menu.DropDownItems.Add(StringTable.Get(25302144), null, null);
    }
    /// <summary>
    /// Builds a date-format submenu with no rule data and rule id 0, then a separator and up to 11
    /// properties, then a separator and up to 6 more. Each property name is the prefix joined to a
    /// suffix.
    /// </summary>
    private void AddEventPropertySet(ToolStripMenuItem menu, DatePlaceholderFormat.Families format, string prefix)
    {
        AddDateRuleMenuItem(menu, format, null, 0);
        AddSeparator(menu);
        AddMenuProperties(menu, GetFilePropertyArray(prefix, new[]
        {
            StringTable.Get(25302752),
            StringTable.Get(25302740),
            StringTable.Get(25302728),
            StringTable.Get(25302588),
            StringTable.Get(25302572),
            StringTable.Get(25302545),
            StringTable.Get(25302535),
            StringTable.Get(25302652),
            StringTable.Get(25302639),
            StringTable.Get(25302626),
            StringTable.Get(25302613)
        }));
        AddSeparator(menu);
        AddMenuProperties(menu, GetFilePropertyArray(prefix, new[]
        {
            StringTable.Get(25302602),
            StringTable.Get(25302969),
            StringTable.Get(25302952),
            StringTable.Get(25302935),
            StringTable.Get(25302914),
            StringTable.Get(25303010)
        }));
    }
    /// <summary>
    /// The same concatenation feeds both IsDefined and Parse, and both are case-sensitive, so a
    /// name that passes the filter always parses. The order of the result follows the order of the
    /// suffixes.
    /// </summary>
    private static PropertyReader.FileProperty[] GetFilePropertyArray(string prefix, string[] suffixes)
    {
        // Enum.Parse throws ArgumentException when prefix plus suffix is not a FileProperty name.
        // Every prefix passed to AddEventPropertySet must therefore combine with every suffix
        // there. Names are hidden strings, so only those that are FileProperty members are listed.
        return suffixes.Where(x => Enum.IsDefined(typeof(PropertyReader.FileProperty), prefix + x)).Select(x => (PropertyReader.FileProperty)Enum.Parse(typeof(PropertyReader.FileProperty), prefix + x)).ToArray();
    }
    /// <summary>
    /// Fills the submenu now and again on every DropDownOpening, so edits to custom formats and the
    /// current time appear without a FillMenu. The delegate captures format, cachedData and ruleId
    /// for later openings.
    /// </summary>
    private void AddDateRuleMenuItem(ToolStripMenuItem menu, DatePlaceholderFormat.Families format, Data cachedData, int ruleId)
    {
        ToolStripMenuItem validDatesPlaceholderMenuItem2 = new ToolStripMenuItem(LocalizedStrings.LocalizedText42());
        menu.DropDownItems.Add(validDatesPlaceholderMenuItem2);
        validDatesPlaceholderMenuItem2.DropDown.ShowItemToolTips = true;
        AddDateRuleChildMenuItems(validDatesPlaceholderMenuItem2, format, cachedData, ruleId);
        validDatesPlaceholderMenuItem2.DropDownOpening += delegate
        {
            AddDateRuleChildMenuItems(validDatesPlaceholderMenuItem2, format, cachedData, ruleId);
        };
    }
    private void AddDateRuleChildMenuItems(ToolStripMenuItem validDatesPlaceholderMenuItem, DatePlaceholderFormat.Families format, Data cachedData, int ruleId)
    {
        // The items are copied before Clear because Clear only removes them, and the copied list
        // lets each removed item be disposed afterwards.
        List<ToolStripItem> menu2Clean = validDatesPlaceholderMenuItem.DropDownItems.Cast<ToolStripItem>().ToList();
        validDatesPlaceholderMenuItem.DropDownItems.Clear();
        menu2Clean.ForEach(delegate (ToolStripItem x)
        {
            x.Dispose();
        });
        // Only rule menus start with a plain rule entry, whose empty third element asks for no
        // particular format.
        if (format == DatePlaceholderFormat.Families.Rule)
        {
            ToolStripItem item2 = validDatesPlaceholderMenuItem.DropDownItems.Add(LocalizedStrings.LocalizedText442());
            item2.Tag = new ValueTuple<Data, int, string>(cachedData, ruleId, string.Empty);
            item2.Click += AddDateRuleMenuItemClick;
            AddSeparator(validDatesPlaceholderMenuItem);
        }
        List<string> IndexingRuleNames = GetDatePlaceholderList();
        // This becomes true once any custom format is added, so the separator after the custom
        // formats appears only when at least one was shown.
        bool bl = false;
        foreach (string str in IndexingRuleNames)
        {
            bl |= AddPlaceholder(validDatesPlaceholderMenuItem, str, format, cachedData, ruleId);
        }
        if (bl)
        {
            AddSeparator(validDatesPlaceholderMenuItem);
        }
        // Built-in formats that already appear among the custom ones are skipped. For example,
        // custom A and B with built-ins B and C give A, B, a separator, then C.
        IEnumerable<string> source = from x in DatePlaceholderFormat.BuiltInFormats
                                     where !IndexingRuleNames.Contains(x)
                                     select x;
        foreach (string placeholder in source)
        {
            AddPlaceholder(validDatesPlaceholderMenuItem, placeholder, format, cachedData, ruleId);
        }
        AddSeparator(validDatesPlaceholderMenuItem);
        validDatesPlaceholderMenuItem.DropDownItems.Add(LocalizedStrings.ManageFormatsMenu(), null, ManageCustomDateFormats);
    }
    private static List<string> GetDatePlaceholderList()
    {
        // A null option counts as an empty list. Formats that fail IsValid are dropped, and exact
        // duplicates collapse to their first occurrence, keeping the order, so x, y, x gives x, y.
        return (Options.Instance.General.CustomDatePlaceholderFormats ?? new List<string>()).Where(DatePlaceholderFormat.IsValid).Distinct(StringComparer.Ordinal).ToList();
    }
    /// <summary>
    /// Adds one format item with a tooltip and returns true. It returns false and adds nothing when
    /// the rule description is empty, or when TryGetPlaceholders fails for other families.
    /// </summary>
    private bool AddPlaceholder(ToolStripMenuItem validDatesPlaceholderMenuItem, string placeholder, DatePlaceholderFormat.Families format, Data cachedData, int ruleId)
    {
        ToolStripItem placeholderMenuItem;
        string example;
        string validDates;
        if (format == DatePlaceholderFormat.Families.Rule)
        {
            // The third element combines a fixed string with the rule's custom format. The same
            // tuple is used for the tooltip description and as the click Tag.
            ValueTuple<Data, int, string> ruleTag = new ValueTuple<Data, int, string>(cachedData, ruleId, StringTable.Get(25302995) + DatePlaceholderFormat.GetRuleCustomFormat(placeholder));
            validDates = ReportTextHelper.DescribeExtractionRule(ruleTag);
            if (string.IsNullOrEmpty(validDates))
            {
                return false;
            }
            // The replacement changes only the text shown. The Tag still carries the unmodified
            // format.
            placeholderMenuItem = validDatesPlaceholderMenuItem.DropDownItems.Add(placeholder.Replace(StringTable.Get(25301236), StringTable.Get(25302847)), null, AddDateRuleMenuItemClick);
            placeholderMenuItem.Tag = ruleTag;
        }
        else
        {
            if (!DatePlaceholderFormat.TryGetPlaceholders(placeholder, format, out validDates))
            {
                return false;
            }
            placeholderMenuItem = validDatesPlaceholderMenuItem.DropDownItems.Add(placeholder.Replace(StringTable.Get(25301236), StringTable.Get(25302847)), null, AddPredefinedDateRuleMenuItemClick);
            // For these families the Tag is the text from TryGetPlaceholders, which the click
            // inserts unchanged.
            placeholderMenuItem.Tag = validDates;
        }
        // The example uses the time when the submenu was built, and because the submenu is rebuilt
        // on each opening, it reflects the latest opening.
        example = ((format == DatePlaceholderFormat.Families.Rule) ? DatePlaceholderFormat.GetRuleExample(placeholder, DateTime.Now) : DatePlaceholderFormat.GetExample(placeholder, DateTime.Now));
        placeholderMenuItem.ToolTipText = string.Format(LocalizedStrings.LocalizedText45(), example) + Environment.NewLine + validDates;
        return true;
    }
    private void AddPredefinedDateRuleMenuItemClick(object sender, EventArgs e)
    {
        // If the Tag is not a string, for example null, the click does nothing.
        string datePlaceholder2 = (sender as ToolStripItem)?.Tag as string;
        if (datePlaceholder2 != null)
        {
            InsertText(datePlaceholder2);
        }
    }
    private void ManageCustomDateFormats(object sender, EventArgs e)
    {
        DatePlaceholderDialog datePlaceholderDialog = new DatePlaceholderDialog();
        // The dialog starts from the filtered list, so invalid or duplicate stored entries are not
        // shown to the user.
        datePlaceholderDialog.SetFormats(GetDatePlaceholderList());
        using (DatePlaceholderDialog dialog = datePlaceholderDialog)
        {
            if (dialog.ShowDialog(textbox?.FindForm()) != DialogResult.OK)
            {
                return;
            }
            // Only OK replaces the whole stored list and saves it. Open date submenus pick up the
            // change the next time they open.
            Options.Instance.General.CustomDatePlaceholderFormats = dialog.GetFormats();
            Options.Instance.Save();
        }
    }
    private void AddMenuPropertyClick(object sender, EventArgs e)
    {
        // The cast unboxes the Tag, so only items built with a FileProperty Tag may use this
        // handler.
        string text = ReportTextHelper.DescribeFileProperty((PropertyReader.FileProperty)(sender as ToolStripItem).Tag);
        InsertText(text);
    }
    private void AddDynamicQueryClick(object sender, EventArgs e)
    {
        string text = ReportTextHelper.DescribeDynamicList((DynamicQueryList)(sender as ToolStripItem).Tag);
        InsertText(text);
    }
    private void AddDefaultPropertyClick(object sender, EventArgs e)
    {
        string text = ReportTextHelper.DescribeDefaultFileProperty();
        InsertText(text);
    }
    private void AddDateRuleMenuItemClick(object sender, EventArgs e)
    {
        // Shared by plain rule items, date-part items and rule format items, all of which store
        // the same three-element tuple in Tag.
        string text = ReportTextHelper.DescribeExtractionRule((ValueTuple<Data, int, string>)(sender as ToolStripItem).Tag);
        InsertText(text);
    }
    private void AddProgramParameterClick(object sender, EventArgs e)
    {
        ExecutionManager.ProgramParamProperty property = (ExecutionManager.ProgramParamProperty)(sender as ToolStripItem).Tag;
        InsertText(ReportTextHelper.DescribeProgramParamProperty(property));
    }
    private void AddEnvironmentVariableClick(object sender, EventArgs e)
    {
        // The variable name is upper-cased and wrapped with the same string on both sides.
        string str = ((sender as ToolStripItem).Tag as string).ToUpper();
        InsertText(StringTable.Get(25302838) + str + StringTable.Get(25302838));
    }
    /// <summary>
    /// All click handlers end here. When something is subscribed to textChosen, the text goes only
    /// to those subscribers and the text box is left untouched; otherwise ReportTextHelper inserts
    /// the text into the text box.
    /// </summary>
    private void InsertText(string text)
    {
        if (textChosen != null)
        {
            var args = new TextEventArgs();
            args.SetText(text);
            textChosen(this, args);
            return;
        }
        ReportTextHelper.InsertPlaceholderText(textbox, text);
    }
    /// <summary>
    /// Carries the chosen text to textChosen subscribers. InsertText calls SetText before raising
    /// the event, and GetText and Text both return that same value.
    /// </summary>
    public sealed class TextEventArgs : EventArgs
    {
        private string text;
        public string GetText()
        {
            return this.text;
        }
        public string Text => this.text;
        public void SetText(string value)
        {
            this.text = value;
        }
    }
}
