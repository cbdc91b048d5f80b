/*
 * Builds and maintains the right-click menu of a text box, so that choosing an entry inserts a
 * placeholder or value into that text box. BuildMenu clears the strip and appends its submenus in
 * a fixed order. Refresh and AddDataMenu later rebuild single submenus in place by finding them
 * through their Name, so the names set while building are what tie these calls together. Most leaf
 * items carry their payload in Tag, and each click handler casts Tag back to the type it expects,
 * formats it through PdfFormHelpers and passes the text to InsertText. ShowItems and HideItems
 * toggle the visibility of named items anywhere in the menu tree.
 */
using Microsoft.Win32;

using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

using System;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Class to manage the different context-menus in "TemplateEditor".
/// </summary>
public sealed partial class ContextMenuManager
{
    /// <summary>
    /// The strip that BuildMenu clears and refills; every later lookup by name searches its Items.
    /// </summary>
    private ContextMenuStrip _contextMenu;

    /// <summary>
    /// Target of every insertion made by the click handlers, through InsertText.
    /// </summary>
    private TextBox _txtValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="ContextMenuManager" /> class.
    /// </summary>
    /// <param name="contextMenuStrip">The context menu strip.</param>
    /// <param name="textBox">The text box.</param>
    public ContextMenuManager(ContextMenuStrip contextMenuStrip, TextBox textBox)
    {
        // Both references are stored as given, so the menu and text box stay owned by the caller.
        _contextMenu = contextMenuStrip;
        _txtValue = textBox;
    }

    /// <summary>
    /// Builds the context menu.
    /// </summary>
    /// <param name="sections">The optional sections to include.</param>
    public void BuildMenu(MenuSection[] sections)
    {
        // Clearing first makes BuildMenu repeatable; without it a second call would append a
        // duplicate set of submenus.
        _contextMenu.Items.Clear();
        // The sections array is only tested with Contains, so its order and any duplicates do not
        // matter; a null array would throw here.
        if (sections.Contains(MenuSection.Execution))
            AddExecutionCtxMenu();
        // When sections contain MenuSection.File, the dynamic query submenu is added here, before
        // the file submenu.
        if (sections.Contains(MenuSection.File))
            AddDynamicQueryCtxMenu();
        // These submenus are always added, in this order, whatever sections holds.
        AddFileCtxMenu();
        AddSourceCtxMenu();
        AddDataCtxMenu();
        AddProgramSettingsCtxMenu();
        // Adds an item with the same text that AddSeparator uses, but gives it no Name, so
        // AddDataMenu cannot find it.
        _contextMenu.Items.Add(ResourceStrings2.Lookup(-734790143), null, null);
        AddLWErrorCtxMenu();
        AddLWNormalCtxMenu();
        AddTestEnginesCtxMenu();
    }

    /// <summary>
    /// Rebuilds the dynamic query submenu.
    /// </summary>
    public void Refresh()
    {
        // AddDynamicQueryCtxMenu reuses the submenu if it finds one by name, clearing and
        // refilling it in place. If none is found, it appends a new one at the end of the strip.
        AddDynamicQueryCtxMenu();
    }

    /// <summary>
    /// Adds a subMenu to the context menu.
    /// </summary>
    /// <param name="data">The data of the template.</param>
    public void AddDataMenu(Data data)
    {
        // Filled either by the existing data submenu or by a newly created one, so repeated calls
        // replace the entries instead of stacking submenus.
        ToolStripMenuItem Item = null;

        // The search covers only top-level items (searchAllChildren is false), so the data submenu
        // must sit directly on the strip to be reused.
        if (_contextMenu.Items.Find(ResourceStrings2.Lookup(-734789690), false).FirstOrDefault() is ToolStripMenuItem menu)
        {
            Item = menu;
            // Old entries are cleared so rules removed from data do not linger.
            Item.DropDownItems.Clear();
        }
        else
        {
            Item = new ToolStripMenuItem
            {
                Text = ResourceStrings.T_Data(),
                Name = ResourceStrings2.Lookup(-734789690)
            };

            // Looks for the named item created by AddExecutionCtxMenu, so the data submenu lands
            // right after the execution entries when they were built.
            if (_contextMenu.Items.Find(ResourceStrings2.Lookup(-734789665), false).FirstOrDefault() is ToolStripSeparator separator)
            {
                _contextMenu.Items.Insert(
                    _contextMenu.Items.IndexOf(separator) + 1, Item);
            }
            else
            {
                // Without that item, for example when BuildMenu was called without
                // MenuSection.Execution, the submenu goes to the very top.
                _contextMenu.Items.Insert(0, Item);
            }
        }

        // Grouping by name and keeping the first rule of each group shows rules sharing a name
        // only once. For example, rules named A, B, A yield two entries, and the second A is
        // ignored.
        foreach (var er in data.ExtractionRules.Items.GroupBy(x => x.General.Name).Select(g => g.First()))
        {
            // Date rules get a nested submenu with one entry per DateParts value, so the user
            // picks which part of the date to insert.
            if (er.General.DataType.Type == DataType.Types.Date)
            {
                var child = Item.DropDownItems.Add(er.General.Name);

                foreach (DataPlaceHolderHelper.DateParts item in Enum.GetValues(typeof(DataPlaceHolderHelper.DateParts)))
                {
                    var childItem = (child as ToolStripMenuItem).DropDownItems
                        .Add(DataPlaceHolderHelper.GetDatePartDescription(item));
                    // The tag holds the data, the rule Id and the date part's enum name.
                    // ExtractionRule_Click unpacks this tuple.
                    childItem.Tag = new ValueTuple<Data, int, string>(data, er.General.Id, item.ToString());
                    childItem.Click += ExtractionRule_Click;
                }
            }
            else
            {
                var child = Item.DropDownItems.Add(er.General.Name);
                // Non-date rules use an empty string as the part, which is how the tuple tells
                // them apart from date parts.
                child.Tag = new ValueTuple<Data, int, string>(data, er.General.Id, string.Empty);
                child.Click += ExtractionRule_Click;
            }
        }
    }

    /// <summary>
    /// Shows the menu items by name
    /// </summary>
    /// <param name="names">The names of ToolstripItem to be shown</param>
    public void ShowItems(string[] names)
    {
        foreach (var item in names)
        {
            // searchAllChildren is true, so names are matched in nested submenus too, but only the
            // first match is changed.
            var items = _contextMenu.Items.Find(item, true);
            var toolStrip = items.FirstOrDefault();

            // Names with no matching item are skipped silently.
            if (toolStrip != null)
                toolStrip.Visible = true;
        }
    }

    /// <summary>
    /// Hides the menu items by name
    /// </summary>
    /// <param name="names">The names of ToolstripItem to be hidden</param>
    public void HideItems(string[] names)
    {
        foreach (var item in names)
        {
            // Same lookup as ShowItems: a deep search, first match only, and unknown names
            // ignored.
            var items = _contextMenu.Items.Find(item, true);
            var toolStrip = items.FirstOrDefault();

            if (toolStrip != null)
                toolStrip.Visible = false;
        }
    }

    /// <summary>
    /// Add an "execution" context menu.
    /// </summary>
    private void AddExecutionCtxMenu()
    {
        // One entry per program parameter; the enum value is kept in Tag for ExecutionMenu_Click.
        foreach (var param in new[] { ExecutionManager.ProgramParamProperty.PathIncludingFilename, ExecutionManager.ProgramParamProperty.Filename, ExecutionManager.ProgramParamProperty.Arguments })
        {
            _contextMenu.Items.Add(
                ExecutionManager.GetDescription(param), null, ExecutionMenu_Click).Tag = param;
        }
        // This item is given a Name so that AddDataMenu can find it and insert the data submenu
        // right after it.
        _contextMenu.Items.Add(ResourceStrings2.Lookup(-734790143), null, null).Name = ResourceStrings2.Lookup(-734789665);
    }

    /// <summary>
    /// Add a "dynamic process query" context menu.
    /// </summary>
    private void AddDynamicQueryCtxMenu()
    {
        // Reuse is what lets Refresh rebuild this submenu without adding a second copy.
        if (_contextMenu.Items.Find(ResourceStrings2.Lookup(-734789644), false).FirstOrDefault() is ToolStripMenuItem menu)
            menu.DropDownItems.Clear();
        else
            menu = (ToolStripMenuItem)_contextMenu.Items.Add(ResourceStrings.T_Dynamic(), null, null);

        // The Name is assigned in both branches, so a newly created submenu can be found on the
        // next Refresh.
        menu.Name = ResourceStrings2.Lookup(-734789644);

        // Reads the current query lists from the Options singleton on each call, so a rebuild
        // picks up lists edited since the last one.
        CreateDynamicQueryCtxMenu(menu, Options.Instance.DynamicQueryLists.Items.ToArray());

        menu.DropDownItems.Add(ResourceStrings2.Lookup(-734790143), null, null);
        // The last entry opens the list editor. That handler does not rebuild this submenu, so new
        // lists appear only after Refresh or BuildMenu.
        menu.DropDownItems.Add(ResourceStrings.T_New() + ResourceStrings2.Lookup(-734789748)).Click += OpenQueryListEditor;
    }

    /// <summary>
    /// Add a "file" context menu.
    /// </summary>
    private void AddFileCtxMenu()
    {
        var subMenu = (ToolStripMenuItem)_contextMenu.Items.Add(ResourceStrings.T_File(), null, null);
        // The name lets ShowItems and HideItems target this submenu.
        subMenu.Name = ResourceStrings2.Lookup(-734789738);
        CreateCommonCtxMenu(subMenu, PropertyReader.FileProperty.FileName, PropertyReader.FileProperty.FileFullName, PropertyReader.FileProperty.ParentDirectory);
    }

    /// <summary>
    /// Add a "source" context menu.
    /// </summary>
    private void AddSourceCtxMenu()
    {
        var subMenu = (ToolStripMenuItem)_contextMenu.Items.Add(ResourceStrings.T_SourceProps(), null, null);
        // Mixes grouped entries, which go under their own nested submenu, with ArchiveDate added
        // directly below.
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_OriginalFile(),
            PropertyReader.FileProperty.ORIGINAL_NAME, PropertyReader.FileProperty.OriginalFullFileName, PropertyReader.FileProperty.OriginalFilePath);
        CreateCommonCtxMenu(subMenu, PropertyReader.FileProperty.ArchiveDate);
        AddSeparator(subMenu);
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_AttachementProps(), PropertyReader.FileProperty.AttachementSize, PropertyReader.FileProperty.AttachementName, PropertyReader.FileProperty.AttachementDateCreated,
            PropertyReader.FileProperty.AttachementDateModified, PropertyReader.FileProperty.AttachementDateArchived, PropertyReader.FileProperty.AttachementSubject, PropertyReader.FileProperty.AttachementFrom, PropertyReader.FileProperty.AttachementFromDisplayName,
            PropertyReader.FileProperty.AttachementFromEmail);
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_EmailProps(), PropertyReader.FileProperty.EmailDateCreated, PropertyReader.FileProperty.EmailDateModified, PropertyReader.FileProperty.EmailDateArchived, PropertyReader.FileProperty.EmailSubject,
            PropertyReader.FileProperty.EmailFrom, PropertyReader.FileProperty.EmailFromName, PropertyReader.FileProperty.EmailFromAddress, PropertyReader.FileProperty.EmailTo, PropertyReader.FileProperty.EmailProcessedFileName);
    }

    /// <summary>
    /// Add a "Data" context menu.
    /// </summary>
    private void AddDataCtxMenu()
    {
        // This submenu gets no Name, so it cannot be shown or hidden by name.
        var subMenu = (ToolStripMenuItem)_contextMenu.Items.Add(ResourceStrings.T_DocumentProps(), null, null);

        CreateCommonCtxMenu(subMenu, ResourceStrings.T_CommonProperties(), PropertyReader.FileProperty.InvoiceNumber, PropertyReader.FileProperty.InvoiceDate, PropertyReader.FileProperty.InvoiceDueDate);
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_Ocr(), PropertyReader.FileProperty.OcrFirstPage, PropertyReader.FileProperty.OcrFirstPageNoCropping, PropertyReader.FileProperty.OcrPages);
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_BatchProp(), PropertyReader.FileProperty.BatchDateCreated, PropertyReader.FileProperty.BatchDateModified, PropertyReader.FileProperty.BatchDateArchived);
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_CaseProps(), PropertyReader.FileProperty.CaseDateCreated, PropertyReader.FileProperty.CaseDateModified, PropertyReader.FileProperty.CaseDateArchived);
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_ReplaceProps(), PropertyReader.FileProperty.ReplaceDateCreated, PropertyReader.FileProperty.ReplaceDateModified, PropertyReader.FileProperty.ReplaceDateArchived);
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_Barcode(), PropertyReader.FileProperty.BarcodeValue, PropertyReader.FileProperty.BarcodeType, PropertyReader.FileProperty.BarcodePage);
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_PageProps(), PropertyReader.FileProperty.CasePageCount, PropertyReader.FileProperty.ReplacePageCount);
        // BatchDocument goes in directly rather than under a heading.
        CreateCommonCtxMenu(subMenu, PropertyReader.FileProperty.BatchDocument);
        AddSeparator(subMenu);
        // These use the Processed property values, in contrast with the attachment and email
        // entries of the source submenu.
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_AttachementProps(), PropertyReader.FileProperty.ProcessedAttachementSize, PropertyReader.FileProperty.ProcessedAttachementName, PropertyReader.FileProperty.ProcessedAttachementDateCreated,
            PropertyReader.FileProperty.ProcessedAttachementDateModified, PropertyReader.FileProperty.ProcessedAttachementDateArchived, PropertyReader.FileProperty.ProcessedAttachementSubject, PropertyReader.FileProperty.ProcessedAttachementFrom, PropertyReader.FileProperty.ProcessedAttachementFromDisplayName,
            PropertyReader.FileProperty.ProcessedAttachementFromEmail);
        CreateCommonCtxMenu(subMenu, ResourceStrings.T_EmailProps(), PropertyReader.FileProperty.ProcessedEmailDateCreated, PropertyReader.FileProperty.ProcessedEmailDateModified, PropertyReader.FileProperty.ProcessedEmailDateArchived, PropertyReader.FileProperty.ProcessedEmailSubject,
            PropertyReader.FileProperty.ProcessedEmailFrom, PropertyReader.FileProperty.ProcessedEmailFromDisplayName, PropertyReader.FileProperty.ProcessedEmailFromEmail, PropertyReader.FileProperty.ProcessedEmailTo, PropertyReader.FileProperty.ProcessedEmailFileName);
    }

    /// <summary>
    /// Add a context menu with the settings stored in the registry.
    /// </summary>
    private void AddProgramSettingsCtxMenu()
    {
        var subMenu = (ToolStripMenuItem)_contextMenu.Items.Add(ResourceStrings.T_LW_ProgramSettings(), null, null);

        try
        {
            // Each value name under this current-user registry key becomes one menu entry.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ResourceStrings2.Lookup(-734789713)))
            {
                foreach (var name in key.GetValueNames())
                {
                    // The value name is stored in Tag; CmsEngineItem_Click upper-cases it when
                    // inserting.
                    subMenu.DropDownItems.Add(name, null, CmsEngineItem_Click).Tag = name;
                }
            }
        }
        catch (Exception ex)
        {
            // OpenSubKey returns null when the key is missing, so GetValueNames then throws. The
            // error is logged and the submenu stays empty or partly filled rather than breaking
            // BuildMenu.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Adds the error-property submenu; each entry inserts its property through InsertItem_Click.
    /// </summary>
    private void AddLWErrorCtxMenu()
    {
        var subMenu = (ToolStripMenuItem)_contextMenu.Items.Add(ResourceStrings.T_LW_Error(), null, null);

        CreateCommonCtxMenu(subMenu, PropertyReader.FileProperty.LWErrorDate, PropertyReader.FileProperty.LWErrorDocType, PropertyReader.FileProperty.LWErrorFileName,
            PropertyReader.FileProperty.LWErrorMessage, PropertyReader.FileProperty.LWErrorNumber, PropertyReader.FileProperty.LWErrorRaised,
            PropertyReader.FileProperty.LWErrorSource, PropertyReader.FileProperty.LWErrorTemplate, PropertyReader.FileProperty.LWErrorWorkflow
        );
    }

    /// <summary>
    /// Add a "LW_Normal" context menu.
    /// </summary>
    private void AddLWNormalCtxMenu()
    {
        var subMenu = (ToolStripMenuItem)_contextMenu.Items.Add(ResourceStrings.T_LW_Normal(), null, null);
        // Named so that this submenu and its marked-settings entry can be shown or hidden by name.
        subMenu.Name = ResourceStrings2.Lookup(-734789824);

        // This entry has no Tag; saveValue_Click inserts a generated default property key instead.
        subMenu.DropDownItems.Add(ResourceStrings.T_MarkedSettings(), null, saveValue_Click).Name = ResourceStrings2.Lookup(-734789795);
        subMenu.DropDownItems.Add(PropertyReader.GetDescription(PropertyReader.FileProperty.array_stamp_programText), null, InsertItem_Click).Tag =
            PropertyReader.FileProperty.array_stamp_programText;
    }

    /// <summary>
    /// Add a "LWEngine" context menu item.
    /// </summary>
    private void AddTestEnginesCtxMenu()
    {
        // A top-level leaf rather than a submenu, tagged with the Engine property and named for
        // ShowItems and HideItems.
        var item = _contextMenu.Items.Add(ResourceStrings.T_LWEngine(), null, InsertItem_Click);
        item.Tag = PropertyReader.FileProperty.Engine;
        item.Name = ResourceStrings2.Lookup(-734789790);
    }

    /// <summary>
    /// Adds one entry per property, labelled by its description and tagged with the enum value; an
    /// empty list adds nothing.
    /// </summary>
    private void CreateCommonCtxMenu(ToolStripMenuItem toolStripMenuItem, params PropertyReader.FileProperty[] properties)
    {
        foreach (var property in properties)
        {
            toolStripMenuItem.DropDownItems.Add(
                PropertyReader.GetDescription(property), null, InsertItem_Click).Tag = property;
        }
    }

    /// <summary>
    /// Tags each entry with the list object itself, so the click formats whatever that object holds
    /// when it is clicked.
    /// </summary>
    private void CreateDynamicQueryCtxMenu(ToolStripMenuItem toolStripMenuItem, DynamicQueryList[] dynamicQueryLists)
    {
        foreach (var item in dynamicQueryLists)
        {
            toolStripMenuItem.DropDownItems.Add(item.Name, null, DynamicQuery_Click).Tag = item;
        }
    }

    /// <summary>
    /// Groups properties under a nested submenu labelled subMenuText and then adds them through the
    /// flat overload.
    /// </summary>
    private void CreateCommonCtxMenu(ToolStripMenuItem toolStripMenuItem, string subMenuText, params PropertyReader.FileProperty[] properties)
    {
        var subMenu = toolStripMenuItem.DropDownItems.Add(subMenuText, null, null) as ToolStripMenuItem;

        CreateCommonCtxMenu(subMenu, properties);
    }

    /// <summary>
    /// Adds the same item text used before the New entry of the dynamic query menu; these items get
    /// no click handler.
    /// </summary>
    private void AddSeparator(ToolStripMenuItem toolStripMenuItem)
    {
        toolStripMenuItem.DropDownItems.Add(ResourceStrings2.Lookup(-734790143), null, null);
    }

    private void InsertItem_Click(object sender, EventArgs e)
    {
        // The cast assumes the Tag holds a FileProperty, which holds for every item wired to this
        // handler above.
        string text = PdfFormHelpers.FormatFileProperty((PropertyReader.FileProperty)(sender as ToolStripItem).Tag);
        InsertText(text);
    }

    private void DynamicQuery_Click(object sender, EventArgs e)
    {
        string text = PdfFormHelpers.FormatQueryPlaceholder((DynamicQueryList)(sender as ToolStripItem).Tag);
        InsertText(text);
    }

    private void saveValue_Click(object sender, EventArgs e)
    {
        string text = PdfFormHelpers.CreateDefaultPropertyKey();
        InsertText(text);
    }

    private void ExtractionRule_Click(object sender, EventArgs e)
    {
        // Unpacks the data, Id and date-part tuple stored by AddDataMenu; the part is empty for
        // non-date rules.
        string text = PdfFormHelpers.GetExtractionRuleText((ValueTuple<Data, int, string>)(sender as ToolStripItem).Tag);
        InsertText(text);
    }

    private void ExecutionMenu_Click(object sender, EventArgs e)
    {
        var prop = (ExecutionManager.ProgramParamProperty)(sender as ToolStripItem).Tag;
        InsertText(PdfFormHelpers.FormatProgramParam(prop));
    }

    private void CmsEngineItem_Click(object sender, EventArgs e)
    {
        // Throws if Tag is not a string; items from AddProgramSettingsCtxMenu always store the
        // value name there.
        var strTag = ((sender as ToolStripItem).Tag as string).ToUpper();
        // The upper-cased name is wrapped between two copies of the same looked-up string.
        InsertText(ResourceStrings2.Lookup(-734789884) + strTag + ResourceStrings2.Lookup(-734789884));
    }

    private void InsertText(string text)
    {
        // Every handler ends here, so insertion into the text box is decided in one place by
        // PdfFormHelpers.
        PdfFormHelpers.InsertText(_txtValue, text);
    }

    private static void OpenQueryListEditor(object sender, EventArgs e)
    {
        // Initialize runs before the using block, so the dialog is disposed once the modal
        // ShowDialog returns.
        var dialog = new DynamicQueryListsDialog();
        dialog.Initialize(DynamicQueryListsDialog.ListType.DynamicQueryLists);
        using (dialog)
        {
            dialog.ShowDialog();
        }
    }

    /// <summary>
    /// Event arguments carrying a text.
    /// </summary>
    public sealed class TextEventArgs : EventArgs
    {
        /// <summary>
        /// Stays null until SetText is called.
        /// </summary>
        private string _text;

        public string GetText()
        {
            return _text;
        }

        public void SetText(string text)
        {
            _text = text;
        }
    }
}
