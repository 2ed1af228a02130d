/*
 * Drives the plugin's setup section the way the host does and checks both what it shows and what
 * it saves. Each test writes an XML database of three channels plus setting rows, then opens the
 * section on a shown form. It works the section's private controls and handlers through reflection
 * and the windowing messages that a user's clicks and keys produce. It then deactivates the
 * section and compares the settings it saved, or the result of an EPG import that reads them.
 * Modal dialogs are answered by a UI timer that runs while the dialog's own message loop is
 * pumping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using EPGCleanerPlugin;
using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.UI;
using TvDatabase;
using TvService;
using Xunit;
using Host = TvServerHost.Program;

namespace EPGCleaner.Tests
{
  /// <summary>
  /// The setup section as the host shows it: the database is loaded, the section is put on a shown form and activated,
  /// its controls and handlers are driven as the user drives them, and it is deactivated (which saves the settings).
  /// </summary>
  public class SetupTests : IDisposable
  {
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own empty temporary
    /// folder for its database and EPG files.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "st_" + Guid.NewGuid().ToString("N"));
    private readonly string _db;
    /// <summary>
    /// Both are null until Open runs, which is why Dispose checks the form before disposing it.
    /// </summary>
    private Form _form;
    private EPGCleanerSetup _setup;

    public SetupTests()
    {
      Directory.CreateDirectory(_dir);
      _db = Path.Combine(_dir, "DB.xml");
      // Set before any section is created, so it is already in force when Open builds one.
      Settings.SuppressMessages = true;
    }

    public void Dispose()
    {
      if (_form != null) _form.Dispose();
      // Deletes the folder recursively, together with DB.xml and any EPG.xml a test wrote. The
      // form is disposed first.
      Directory.Delete(_dir, true);
    }

    #region Helpers

    private static XAttribute A(string name, object value)
    {
      return new XAttribute(name, value);
    }

    /// <summary> TV channels One, Two, Three (visible in the guide, tuned by service ids 1-3), one program each, then the rows given </summary>
    private void WriteDb(params XElement[] rows)
    {
      XElement root = new XElement("TvDatabase");
      // Index 0 is a placeholder, so the channel id i can index the name directly.
      string[] names = { "", "One", "Two", "Three" };
      for (int i = 1; i <= 3; i++)
      {
        // The times are the relative strings that XmlDatabase.ParseTime reads, so every program
        // starts in the current hour and lasts sixty minutes.
        root.Add(new XElement("Channel", A("idChannel", i), A("displayName", names[i]), A("isTv", true), A("visibleInGuide", true), A("sortOrder", i)),
                 new XElement("TuningDetail", A("idTuning", i), A("idChannel", i), A("networkId", 1), A("transportId", 1), A("serviceId", i)),
                 new XElement("Program", A("idProgram", i), A("idChannel", i), A("startTime", "hour+0"), A("endTime", "hour+60"), A("title", "Show " + i)));
      }
      // The given rows are changed in place: each one gets an idSetting counting up from 1 in the
      // order passed.
      int id = 0;
      foreach (XElement row in rows)
      {
        row.Add(A("idSetting", ++id));
        root.Add(row);
      }
      new XDocument(root).Save(_db);
    }

    private static XElement Set(string tag, object value)
    {
      // Every tag gets the "EPGCleaner_" prefix, the same prefix Saved and the last test search
      // for.
      return new XElement("Setting", A("tag", "EPGCleaner_" + tag), A("value", value));
    }

    /// <summary> Title or description filters as the section saves them: pattern, replacement, channel ids ("" = all) </summary>
    private static IEnumerable<XElement> Filters(string type, params string[] patternReplaceChannels)
    {
      // The arguments are read in triples, and any leftover one or two values are ignored. For
      // example, Filters("Title", "^A", "a", "") yields Count=1 and then
      // Filter_Title_00_Pattern=^A, _ReplaceWith=a, _ApplyToAll=True and _ChannelIds="".
      yield return Set("Filter_" + type + "_Count", patternReplaceChannels.Length / 3);
      for (int i = 0; i < patternReplaceChannels.Length / 3; i++)
      {
        // The {1:00} format pads the index to two digits, giving 00, 01 and so on, which matches
        // the tags the tests read back, such as "02_Pattern".
        string f = string.Format("Filter_{0}_{1:00}_", type, i);
        yield return Set(f + "Pattern", patternReplaceChannels[3 * i]);
        yield return Set(f + "ReplaceWith", patternReplaceChannels[3 * i + 1]);
        yield return Set(f + "ApplyToAll", patternReplaceChannels[3 * i + 2] == "");
        yield return Set(f + "ChannelIds", patternReplaceChannels[3 * i + 2]);
      }
    }

    private static string Saved(string tag)
    {
      // Reads the setting through the business layer, so it sees what deactivation wrote into the
      // loaded database, not what is in the file.
      return new TvBusinessLayer().GetSetting("EPGCleaner_" + tag).Value;
    }

    /// <summary> As the host's setup: loads the database, shows the section and activates it </summary>
    private void Open()
    {
      XmlDatabase.Load(_db);
      new TVController();
      _setup = new EPGCleanerSetup { Dock = DockStyle.Fill };
      _form = new Form { Size = new Size(800, 600) };
      _form.Controls.Add(_setup);
      _form.Show();
      // Lets the newly shown form handle its pending messages before the section is activated.
      Pump();
      _setup.OnSectionActivated();
      Pump();
    }

    /// <summary> As the host when its window closes: deactivates the section and saves the database </summary>
    private void Close()
    {
      _setup.OnSectionDeActivated();
      // Writes the loaded database back to _db. Host.Import reads that file, so settings saved on
      // deactivation reach the import only after this call.
      XmlDatabase.Save();
    }

    private static void Pump(Func<bool> until = null)
    {
      // Runs at least 5 passes of about 10 ms each. After that it keeps going only while the
      // condition is false, up to 500 passes, which is roughly five seconds. With no condition it
      // runs exactly 5 passes. A timeout does not fail the test here; the assertion that follows
      // does.
      for (int i = 0; i < 500 && (i < 5 || (until != null && !until())); i++)
      {
        Application.DoEvents();
        Thread.Sleep(10);
      }
    }

    private T F<T>(string name)
    {
      // GetField returns null for a wrong name, so a misspelt field ends in a
      // NullReferenceException. A wrong T gives an InvalidCastException.
      return (T)typeof(EPGCleanerSetup).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_setup);
    }

    /// <summary> Raises one of the section's event handlers as its control does </summary>
    private void Raise(string handler, object sender, EventArgs e)
    {
      // The handler runs synchronously. An exception it throws reaches the test wrapped in a
      // TargetInvocationException.
      typeof(EPGCleanerSetup).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_setup, new[] { sender, e });
    }

    /// <summary> Opens the filters' context menu of the selected filter tab and clicks the item </summary>
    private void FilterMenu(string item)
    {
      // Opening is raised before the click, in the order the strip itself uses, so the menu state
      // matches the current tab and selection when the item is clicked.
      Raise("cmsFilters_Opening", F<ContextMenuStrip>("cmsFilters"), new System.ComponentModel.CancelEventArgs());
      Raise("cmsFilters_ItemClicked", F<ContextMenuStrip>("cmsFilters"), new ToolStripItemClickedEventArgs(F<ToolStripItem>(item)));
    }

    /// <summary> Selects the filters (rows) of the grid </summary>
    private void Select(string grid, params int[] rows)
    {
      DataGridView dgv = F<DataGridView>(grid);
      // Makes the pattern cell of the first given row current. This needs at least one row index,
      // or rows[0] throws. ClearSelection then drops whatever setting the current cell selected,
      // so only the listed rows stay selected.
      dgv.CurrentCell = dgv[1, rows[0]];
      dgv.ClearSelection();
      foreach (int row in rows) dgv.Rows[row].Selected = true;
    }

    /// <summary> "enabled|pattern|replace with|channels" of the grid's filters </summary>
    private string[] Rows(string grid)
    {
      // Column 2 is left out, so the columns joined are 0, 1, 3 and 4. Null cell values join as
      // empty text, which is why a filter with no replacement shows as "^B||…".
      return F<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                                 .Select(r => string.Join("|", r.Cells[0].Value, r.Cells[1].Value, r.Cells[3].Value, r.Cells[4].Value)).ToArray();
    }

    /// <summary> Runs the action; each dialog it opens is handled (by default closed) and its caption returned </summary>
    private List<string> WithDialogs(Action action, Action<Form> handle = null)
    {
      List<string> captions = new List<string>();
      // A Windows Forms timer ticks on the UI thread only while messages are pumped. Its ticks
      // therefore arrive inside the dialog's modal loop that the action starts, every 300 ms.
      using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 })
      {
        timer.Tick += delegate
        {
          // Every visible form other than the section's form counts as a dialog. The list is
          // copied before handling, because closing a form changes Application.OpenForms.
          foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != _form && f.Visible).ToList())
          {
            captions.Add(dialog.Text);
            // A handler that does not close its dialog gets it again on the next tick, so its
            // caption can be recorded more than once.
            if (handle != null) handle(dialog); else dialog.Close();
          }
        };
        timer.Start();
        // The timer is disposed when the block ends, right after the action returns, so no tick
        // can touch later dialogs.
        action();
      }
      return captions;
    }

    /// <summary> In the channel selector dialog, checks only the channels given and clicks OK </summary>
    private static Action<Form> ChooseChannels(params string[] names)
    {
      return dialog =>
      {
        CheckedListBox list = (CheckedListBox)dialog.Controls.Find("clbChannels", true)[0];
        // Unchecks every item not named as well as checking the named ones, so the result does not
        // depend on what was checked before.
        for (int i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, names.Contains((string)list.Items[i]));
        ((Button)dialog.Controls.Find("bttnOK", true)[0]).PerformClick();
      };
    }

    /// <summary> Sends the window message to the control as the windowing system does </summary>
    private static void Send(Control control, int msg, int wParam, int lParam)
    {
      // Calls the protected WndProc directly, so the message skips the thread's message queue.
      // Reading control.Handle creates the handle if the control has none yet.
      typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                     .Invoke(control, new object[] { Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam) });
    }

    /// <summary> A left click (WM_LBUTTONDOWN, WM_LBUTTONUP) on the grid's cell </summary>
    private static void Click(DataGridView dgv, int column, int row)
    {
      Rectangle cell = dgv.GetCellDisplayRectangle(column, row, false);
      // The lParam holds y in the high word and x in the low word of the cell's centre. For
      // example, a cell at X=40, Y=20, 100 by 22 gives x=90 and y=31, which is 31<<16 | 90 =
      // 2031706.
      int at = (cell.Y + cell.Height / 2) << 16 | (cell.X + cell.Width / 2);
      Send(dgv, 0x201, 1, at);
      Send(dgv, 0x202, 0, at);
      Pump();
    }

    /// <summary> Types the letters (WM_KEYDOWN, WM_CHAR) into the focused grid or its editing control, then presses Return as the message loop does </summary>
    private static void Type(DataGridView dgv, string letters)
    {
      foreach (char c in letters)
      {
        // The key-down carries the upper-case letter, which for letters is the virtual-key code.
        // The first one goes to the grid, which starts editing. Later ones go to the editing
        // control, which then receives the character itself.
        Send(dgv.IsCurrentCellInEditMode ? dgv.EditingControl : dgv, 0x100, char.ToUpper(c), 0);
        Send(dgv.EditingControl, 0x102, c, 0);
      }
      // The editing control must exist by now, which holds only if the letters started an edit. An
      // empty string would fail here.
      Message enter = Message.Create(dgv.EditingControl.Handle, 0x100, (IntPtr)Keys.Return, IntPtr.Zero);
      dgv.EditingControl.PreProcessMessage(ref enter);
      Pump();
    }

    #endregion

    [Fact]
    public void SectionOpensWithTheSavedSettingsAndSavesChangesForTheNextImport()
    {
      // Title case is off, matching all filters is on, and there is one title filter, "^New: ",
      // for all channels.
      WriteDb(new[] { Set("UpperToTitleCase", false), Set("FiltersMatchAll", true), Set("RepairSchedules", false) }
              .Concat(Filters("Title", "^New: ", "", "")).ToArray());
      Open();
      TabPage page = F<TabPage>("tabPageSettings");
      // The button panel and the filter tabs must fit inside the settings page as it is laid out
      // at 800 by 600.
      Assert.True(F<Panel>("pnlFilterBttns").Right <= page.Width && F<TabControl>("tabControlFilters").Bottom <= page.Height);
      Assert.False(F<CheckBox>("cbUpperToTitleCase").Checked);
      Assert.True(F<CheckBox>("cbFiltersMatchAll").Checked);
      Assert.Equal(new[] { "True|^New: ||ALL" }, Rows("dgvTitleFilters"));

      F<CheckBox>("cbUpperToTitleCase").Checked = true;
      F<DataGridView>("dgvTitleFilters")[1, 0].Value = "^(New|Repeat): ";
      // Deactivation saves the ticked title case and the edited pattern, and sets ReloadSettings.
      Close();

      Assert.Equal("True", Saved("ReloadSettings"));
      string epg = Path.Combine(_dir, "EPG.xml");
      new XDocument(new XElement("Epg", new XElement("Channel", A("networkId", 1), A("transportId", 1), A("serviceId", 1),
        new XElement("Program", A("start", "hour+0"), A("end", "hour+60"), new XElement("Text", A("title", "Repeat: THE BILL"), A("description", "d")))))).Save(epg);
      // The imported title "Repeat: THE BILL" loses "Repeat: " to the edited pattern, and title
      // case turns "THE BILL" into "The Bill".
      Host.Import(_db, epg);
      Assert.Equal("The Bill", Channel.ListAll().Single(c => c.IdChannel == 1).ReferringProgram().Single().Title);
    }

    [Fact]
    public void FilterGridsAreEditedWithTheirButtonsMenuDropDownAndChannelSelector()
    {
      // Three title filters: ^A→a on all channels, ^B on channels 1 and 3, and "(C", whose
      // unclosed group is not a valid regex.
      WriteDb(Filters("Title", "^A", "a", "", "^B", "", "1,3", "(C", "", "").ToArray());
      Open();
      DataGridView dgv = F<DataGridView>("dgvTitleFilters");
      Assert.True(F<Label>("lblHasInvalidFilters").Visible);
      Assert.StartsWith("Regex Error: ", dgv[1, 2].ToolTipText);
      Assert.Equal("One; Three", dgv[4, 1].Value);

      Select("dgvTitleFilters", 0);
      // Moving ^A down swaps it with ^B. The next move up puts it back at the top.
      F<Button>("bttnFilterMoveDn").PerformClick();
      Assert.Equal(new[] { "^B", "^A", "(C" }, Rows("dgvTitleFilters").Select(r => r.Split('|')[1]));
      F<Button>("bttnFilterMoveUp").PerformClick();
      FilterMenu("menuCopyFilter");
      // After the copy, paste and disable, the grid holds two ^A filters, and the one at index 1
      // is the disabled copy.
      FilterMenu("menuPasteFilter");
      FilterMenu("menuDisableSelectedFilters");
      Assert.Equal(new[] { "True|^A|a|ALL", "False|^A|a|ALL", "True|^B||One; Three", "True|(C||ALL" }, Rows("dgvTitleFilters"));

      Select("dgvTitleFilters", 1);
      F<Button>("bttnFilterDelete").PerformClick();
      dgv[1, 2].Value = "<C*>";
      Select("dgvTitleFilters", 2);
      // Before this, "<C*>" is set as the third filter's pattern. The conversion turns it into
      // "^C.*?$", a valid regex, so the invalid-filters label goes away.
      FilterMenu("menuConvertToRegex");
      Assert.False(F<Label>("lblHasInvalidFilters").Visible);

      // Channels of filter 1 with the drop-down (a click opens and closes it), of filter 2 with the channel selector
      MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
      // The first mouse-down on the channels cell opens the drop-down and the second closes it.
      // Unchecking item 3 in between turns "ALL" into "One; Three".
      Raise("dgvFilters_CellMouseDown", dgv, new DataGridViewCellMouseEventArgs(4, 0, 0, 0, left));
      F<ChannelsDropDown>("channelsDropDown").SetItemChecked(3, false);
      Raise("dgvFilters_CellMouseDown", dgv, new DataGridViewCellMouseEventArgs(4, 0, 0, 0, left));
      // A content click on column 5 of row 1 opens the channel selector, and only "Two" is chosen
      // there.
      WithDialogs(() => Raise("dgvFilters_CellContentClick", dgv, new DataGridViewCellEventArgs(5, 1)), ChooseChannels("Two"));
      Assert.Equal(new[] { "True|^A|a|One; Three", "True|^B||Two", "True|^C.*?$||ALL" }, Rows("dgvTitleFilters"));

      Close();
      // The channels are saved as ids, so "One; Three" becomes "1,3". The converted third filter
      // keeps ApplyToAll.
      Assert.Equal(new[] { "3", "^A", "a", "1,3", "^B", "2", "^C.*?$", "True" },
                   new[] { "Count", "00_Pattern", "00_ReplaceWith", "00_ChannelIds", "01_Pattern", "01_ChannelIds", "02_Pattern", "02_ApplyToAll" }
                     .Select(t => Saved("Filter_Title_" + t)));
    }

    [Fact]
    public void FiltersAreEnabledAndAddedWithTheMouse()
    {
      // The second filter, " \(Repeat\)$", is saved as disabled.
      WriteDb(Filters("Title", "^New: ", "", "", @" \(Repeat\)$", "", "").Concat(new[] { Set("Filter_Title_01_Enabled", false) }).ToArray());
      Open();
      DataGridView dgv = F<DataGridView>("dgvTitleFilters");

      // A click on a disabled filter's Enabled box enables it; its other cells stay read only while it is disabled
      Assert.True(dgv[1, 1].ReadOnly && dgv[3, 1].ReadOnly);
      // A real click message on the check box cell of the disabled row enables it, and that makes
      // its pattern cell editable.
      Click(dgv, 0, 1);
      Assert.False(dgv[1, 1].ReadOnly);

      // A pattern typed into the new row, then Return, adds an enabled filter for all channels
      Click(dgv, 1, 2);
      Type(dgv, "Repeat");
      Assert.Equal(new[] { "True|^New: ||ALL", @"True| \(Repeat\)$||ALL", "True|Repeat||ALL" }, Rows("dgvTitleFilters"));
      // With only a replacement typed into it, it is added disabled
      Click(dgv, 3, 3);
      // Row 3 is the new row at this point. With a replacement but no pattern, the row is added
      // disabled.
      Type(dgv, "x");
      Assert.Equal("False||x|ALL", Rows("dgvTitleFilters")[3]);

      Close();
      // The count is 3 and not 4: the disabled row that has only a replacement is not among the
      // saved filters.
      Assert.Equal(new[] { "3", "True", "Repeat", "True", "True" },
                   new[] { "Count", "01_Enabled", "02_Pattern", "02_Enabled", "02_ApplyToAll" }.Select(t => Saved("Filter_Title_" + t)));
    }

    [Fact]
    public void FilterTesterRunsTheSelectedAllOrChannelFiltersWithTitleCase()
    {
      // "\s*\(R\)$" applies only to channel 2, and the description filter "^.*$" replaces the
      // whole text with nothing.
      WriteDb(Filters("Title", "^New: ", "", "", @"\s*\(R\)$", "", "2").Concat(Filters("Description", "^.*$", "", "")).ToArray());
      Open();
      ContextMenuStrip menu = F<ContextMenuStrip>("cmsTestFilters");
      F<TextBox>("tbTestTitle").Text = "New: THE BILL (R)";

      F<Button>("bttnTestTitleContext").PerformClick();
      Raise("cmsTestFilters_ItemClicked", menu, new ToolStripItemClickedEventArgs(F<ToolStripMenuItem>("menuAllFilters")));
      // With all filters, both title filters apply and title case follows: "New: THE BILL (R)"
      // becomes "The Bill".
      Assert.Equal("The Bill", F<TextBox>("tbTestTitleResult").Text);

      ToolStripItem channelOne = F<ToolStripMenuItem>("menuFiltersForChannel").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "One");
      Raise("cmsTestFilters_ItemClicked", menu, new ToolStripItemClickedEventArgs(channelOne));
      // For channel One, only "^New: " applies because the other filter is limited to channel 2.
      // "THE BILL (R)" in title case gives "The Bill (r)".
      Assert.Equal("The Bill (r)", F<TextBox>("tbTestTitleResult").Text);

      F<CheckBox>("cbUpperToTitleCase").Checked = false;
      Select("dgvTitleFilters", 1);
      FilterMenu("menuTestSelectedFilters");
      // With title case off, only the selected second filter runs, removing " (R)" and leaving
      // "New: THE BILL".
      Assert.Equal("New: THE BILL", F<TextBox>("tbTestTitleResult").Text);

      F<DataGridView>("dgvTitleFilters").ClearSelection();
      // With no row selected, the test button only opens a dialog, whose caption is the one
      // returned.
      Assert.Equal(new[] { "No Filters Selected" }, WithDialogs(() => F<Button>("bttnTestTitle").PerformClick()));

      F<TabControl>("tabControlFilters").SelectedIndex = 1;
      F<Button>("bttnTestDescContext").PerformClick();
      Raise("cmsTestFilters_ItemClicked", menu, new ToolStripItemClickedEventArgs(F<ToolStripMenuItem>("menuAllFilters")));
      // Index 1 is the description tab. Its filter empties the text, so the result box shows a
      // message instead of a result.
      Assert.StartsWith("Filter(s) resulted in empty string", F<TextBox>("syncTbTestDescResult").Text);
    }

    [Fact]
    public void FilterTesterTextIsSavedWhenItIsTheOnlyChange()
    {
      // A database of just the channels, so the tester text is the only thing that changes.
      WriteDb();
      Open();
      F<TextBox>("tbTestTitle").Text = "New: Vera";
      Close();
      Assert.Equal("New: Vera", Saved("TestTitle"));
    }

    [Fact]
    public void GeneralAndLoggingSettingsAreSavedAndRefreshEpgClearsThePrograms()
    {
      WriteDb();
      // channel Two under a name longer than a line of the channels' tooltip
      string longName = "BBC One London and the South East Regional News and Weather HD";
      // The channel is renamed in the file before Open, so the section loads the long name.
      XmlDatabase.Load(_db);
      Channel two = Channel.ListAll().Single(c => c.IdChannel == 2);
      two.DisplayName = longName;
      two.Persist();
      XmlDatabase.Save();
      Open();
      CheckBox upperToTitle = F<CheckBox>("cbUpperToTitleCase");
      TextBox upperToTitleChannels = F<TextBox>("tbUpperToTitleChannels");
      upperToTitle.Checked = false;
      // Turning title case off disables its channel box and the ignore-list button.
      Assert.False(upperToTitleChannels.Enabled || F<Button>("bttnIgnoreListShow").Enabled);
      upperToTitle.Checked = true;
      F<Button>("bttnIgnoreListShow").PerformClick();
      Assert.True(F<Panel>("pnlIgnoreList").Visible);
      // The lines of the ignore list are saved comma-joined, as "NFL,CSI".
      F<TextBox>("tbIgnoreList").Text = "NFL\r\nCSI";
      F<Button>("bttnIgnoreListHide").PerformClick();
      Assert.False(F<Panel>("pnlIgnoreList").Visible);

      Raise("tbChannels_MouseDown", upperToTitleChannels, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
      F<ChannelsDropDown>("channelsDropDown").SetItemChecked(3, false);
      // The second mouse-down applies the unchecked item, leaving channels One and Three.
      Raise("tbChannels_MouseDown", upperToTitleChannels, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
      Assert.Equal("One; Three", upperToTitleChannels.Text);
      F<TextBox>("tbSeparator").Text = ":";
      WithDialogs(() => F<Button>("bttnFixShortDescChannels").PerformClick(), ChooseChannels(longName));
      // The tooltip breaks the long name after its first 55 characters.
      Assert.Equal(longName.Substring(0, 55) + Environment.NewLine + longName.Substring(55),
                   F<ToolTip>("toolTip1").GetToolTip(F<TextBox>("tbFixShortDescChannels")));
      F<CheckBox>("cbSimpleFilter").Checked = true;
      F<CheckBox>("cbRepairSchedules").Checked = false;
      Assert.False(F<NumericUpDown>("nbSchedRepairMins").Enabled);
      // The value is set while the box is disabled, and it is still saved as "30".
      F<NumericUpDown>("nbSchedRepairMins").Value = 30;

      int filtersTop = F<TabControl>("tabControlFilters").Top;
      F<CheckBox>("cbShowHideGenSettings").Checked = true;
      Assert.False(F<GroupBox>("gbGeneral").Visible);
      // Hiding the general settings moves the filter tabs up. Showing them again restores the
      // exact previous Top.
      Assert.True(F<TabControl>("tabControlFilters").Top < filtersTop);
      F<CheckBox>("cbShowHideGenSettings").Checked = false;
      Assert.Equal(filtersTop, F<TabControl>("tabControlFilters").Top);

      TabControl tabs = F<TabControl>("tabControlSetup");
      Assert.Contains(F<TabPage>("tabPageLogging"), tabs.TabPages.Cast<TabPage>());
      F<CheckBox>("cbLogging").Checked = false;
      // Turning logging off removes the Logging page from the tab control, and turning it back on
      // adds it again.
      Assert.DoesNotContain(F<TabPage>("tabPageLogging"), tabs.TabPages.Cast<TabPage>());
      F<CheckBox>("cbLogging").Checked = true;
      F<CheckBox>("cbDebug").Checked = true;
      Assert.Contains(F<TabPage>("tabPageDebugLog"), F<TabControl>("tabControlLogging").TabPages.Cast<TabPage>());

      F<Button>("bttnRefreshEPG").PerformClick();
      Assert.True(F<PictureBox>("pbRefreshingEPG").Visible);
      // The refresh runs without blocking the UI. Its picture box stays visible until it finishes,
      // so the test pumps until the box is hidden.
      Pump(() => !F<PictureBox>("pbRefreshingEPG").Visible);
      Assert.False(F<PictureBox>("pbRefreshingEPG").Visible);
      // After the refresh, every channel's last grab time is reset to Schedule.MinSchedule and no
      // channel has any programs.
      Assert.All(Channel.ListAll(), c => Assert.Equal(Schedule.MinSchedule, c.LastGrabTime));
      Assert.Empty(Channel.ListAll().SelectMany(c => c.ReferringProgram()));

      Close();
      // The separator ":" is saved as " : ". The channel choices also clear both "AllChannels"
      // flags.
      Assert.Equal(new[] { "True", "NFL,CSI", "False", "1,3", " : ", "False", "2", "True", "False", "30", "True", "True" },
                   new[] { "UpperToTitleCase", "UpperToTitleCaseIgnore", "UpperToTitleCaseAllChannels", "UpperToTitleCaseChannelIds", "FixShortDescSeparator",
                           "FixShortDescAllChannels", "FixShortDescChannelIds", "SimpleFilter", "RepairSchedules", "MaxScheduleRepairMins", "LogEnabled", "Debug" }
                     .Select(Saved));
    }

    [Fact]
    public void LoggingTabShowsClearsTheLogsAndKeepsTheirDays()
    {
      // The filter "^Show " renames "Show 2" to "2", and Debug makes the import write debug log
      // lines.
      WriteDb(Filters("Title", "^Show ", "", "").Concat(new[] { Set("Debug", true) }).ToArray());
      XmlDatabase.Load(_db);
      // A schedule for "Show 2" on channel 2, made before the import, gives the import a schedule
      // to repair after the rename.
      new Schedule(2, "Show 2", XmlDatabase.ParseTime("hour+0"), XmlDatabase.ParseTime("hour+60")).Persist();
      XmlDatabase.Save();
      string epg = Path.Combine(_dir, "EPG.xml");
      new XDocument(new XElement("Epg", new XElement("Channel", A("networkId", 1), A("transportId", 1), A("serviceId", 2),
        new XElement("Program", A("start", "hour+0"), A("end", "hour+60"), new XElement("Text", A("title", "Show 2"), A("description", "d")))))).Save(epg);
      Host.Import(_db, epg);
      Open();
      Log.Error.Write("setup test error");

      F<TabControl>("tabControlSetup").SelectedTab = F<TabPage>("tabPageLogging");
      ListViewCleanerLog cleanerLog = F<ListViewCleanerLog>("listViewCleanerLog");
      // The cleaner log fills without blocking the UI, so the test pumps until the single channel
      // group appears.
      Pump(() => cleanerLog.Groups.Count == 1);
      Assert.Equal("Two", ((CleanerLog.EntryList)cleanerLog.Groups[0].Tag).ChannelName);
      MyListViewItem item = cleanerLog.Groups[0].Items[0];
      for (int i = 0; i < item.SubItems.Count; i++)
      {
        // Each column is at least as wide as the measured text of the first item's matching cell.
        Assert.True(cleanerLog.Columns[i].Width >= TextRenderer.MeasureText(item.SubItems[i].Text, item.SubItems[i].Font).Width);
      }
      F<Button>("bttnClearCleanerLog").PerformClick();
      Assert.Empty(cleanerLog.Groups);
      Assert.True(F<Label>("lblCleanerLogNoData").Visible);

      // the schedule of the renamed program, repaired and logged
      F<TabControl>("tabControlLogging").SelectedTab = F<TabPage>("tabPageRepairLog");
      ListViewScheduleLog repairLog = F<ListViewScheduleLog>("listViewSchedRepairLog");
      // The repair log is a virtual list, so its size shows when its data has arrived.
      Pump(() => repairLog.VirtualListSize > 0);
      Assert.Equal("Two", repairLog.Items[2].SubItems[1].Text);
      F<Button>("bttnClearSchedRepairLog").PerformClick();
      Assert.Equal(0, repairLog.VirtualListSize);

      F<TabControl>("tabControlLogging").SelectedTab = F<TabPage>("tabPageDebugLog");
      // The refresh button's text differs from "Refresh" until loading ends, so the test waits for
      // both the text and the button.
      Pump(() => F<RichTextBox>("rtbDebugLog").Text.Contains("Program title changed from [Show 2] to [2]") && F<Button>("bttnRefreshDebugLog").Text == "Refresh");
      Assert.Contains("Program title changed from [Show 2] to [2]", F<RichTextBox>("rtbDebugLog").Text);

      F<TabControl>("tabControlLogging").SelectedTab = F<TabPage>("tabPageErrorLog");
      Pump(() => F<RichTextBox>("rtbErrorLog").Text.Contains("setup test error") && F<Button>("bttnRefreshErrorLog").Text == "Refresh");
      Assert.Contains("setup test error", F<RichTextBox>("rtbErrorLog").Text);
      F<NumericUpDown>("nbErrorLogKeepDays").Value = 9;

      Close();
      Assert.Equal("9", Saved("ErrorLogKeepDays"));
    }

    [Fact]
    public void TestAppButtonsRunTheirTests()
    {
      WriteDb(Set("Debug", true));
      Open();
      // Channel One's only program, read before the test buttons change it.
      DateTime start = Channel.ListAll().Single(c => c.IdChannel == 1).ReferringProgram().Single().StartTime;
      F<TabControl>("tabControlSetup").SelectedTab = F<TabPage>("tabPageTestApp");
      Pump();
      // "On" matches channel One only, so only its program moves, by the 10-minute offset.
      F<TextBox>("testTextBoxChannelName").Text = "On";
      F<NumericUpDown>("testNumBoxProgOffset").Value = 10;

      F<Button>("testBttnModifyAllProgramTimes").PerformClick();
      F<Button>("testBttnClearDatabaseSettings").PerformClick();

      Assert.Equal(new[] { start.AddMinutes(10), start, start }, Channel.ListAll().OrderBy(c => c.IdChannel).Select(c => c.ReferringProgram().Single().StartTime));
      // Clearing the database settings removes every setting with the "EPGCleaner_" prefix.
      Assert.DoesNotContain(Setting.ListAll(), s => s.Tag.StartsWith("EPGCleaner_"));
    }
  }
}
