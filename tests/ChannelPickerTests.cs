/*
 * Drives the plug-in's two channel pickers against a fresh XML database that holds three TV
 * channels and one radio channel. The constructor persists the channels and then rebuilds the
 * plug-in's display channel lists through reflection. Each test attaches a picker to real WinForms
 * controls, sets checks as the user would and reads them back as a "+"/"-" string from Checks. The
 * selector test reaches private controls by field name and checks what it leaves in Settings,
 * which the second selector then picks up.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EPGCleanerPlugin;
using EPGCleanerPlugin.UI;
using TvDatabase;
using Xunit;

namespace EPGCleaner.Tests
{
  /// <summary>
  /// The channel pickers' own rules: the drop-down's ALL / NONE items and what it writes back, the channel selector's
  /// sorting, All / None buttons and remembered position.
  /// </summary>
  public class ChannelPickerTests : IDisposable
  {
    /// <summary>
    /// A fresh folder per test instance, so each test's database file starts empty and Dispose can
    /// delete it whole.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "cp_" + Guid.NewGuid().ToString("N"));
    private readonly Form _form = new Form { Size = new Size(600, 400) };

    public ChannelPickerTests()
    {
      Directory.CreateDirectory(_dir);
      XmlDatabase.Load(Path.Combine(_dir, "db.xml"));
      // Display order comes from SortOrder: Zeta 0, Alpha 1, Mid 2, so the pickers list Zeta,
      // Alpha, Mid until they are sorted by name.
      int sortOrder = 0;
      foreach (string name in new[] { "Zeta", "Alpha", "Mid" })
      {
        new Channel { DisplayName = name, SortOrder = sortOrder++, IsTv = true, VisibleInGuide = true }.Persist();
      }
      // A radio channel (IsTv false) with the last sort order; no assertion lists it, so the
      // pickers show the TV channels only.
      new Channel { DisplayName = "Radio", SortOrder = sortOrder, IsTv = false, VisibleInGuide = true }.Persist();
      // ChannelManager is found by name and LoadDisplayChannels is invoked with no instance, as a
      // static method; it must run after the channels are persisted so the lists it builds contain
      // them.
      typeof(Settings).Assembly.GetType("EPGCleanerPlugin.ChannelManager").GetMethod("LoadDisplayChannels").Invoke(null, null);
    }

    public void Dispose()
    {
      _form.Dispose();
      Directory.Delete(_dir, true);
    }

    private static T Field<T>(object owner, string name)
    {
      // Reads a private instance field declared on the runtime type; a wrong name makes GetField
      // return null and the call throw.
      return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary> "+" checked / "-" unchecked, then the item </summary>
    private static string Checks(CheckedListBox list)
    {
      return string.Join(" ", Enumerable.Range(0, list.Items.Count).Select(i => (list.GetItemChecked(i) ? "+" : "-") + list.Items[i]));
    }

    [Fact]
    public void DropDownAllNoneItemsFollowTheChannelsAndTheChoiceIsWrittenBackOnClose()
    {
      // "Gone" names no channel, so no item is checked for it; an unchanged choice still leaves
      // the text as it was.
      var textBox = new TextBox { Text = "Alpha; Gone" };
      var grid = new DataGridView { Top = 40, Size = new Size(400, 150) };
      var other = new Button { Top = 300 };
      grid.Columns.Add("channels", "Channels");
      grid.Rows.Add("ALL");
      _form.Controls.AddRange(new Control[] { textBox, grid, other });
      // Item indices used below: 0 ALL, 1 NONE, 2 Zeta, 3 Alpha, 4 Mid.
      var dropDown = new ChannelsDropDown(_form);
      _form.Show();

      // closing without a change keeps the text, with a name no longer displayed
      dropDown.ShowDropDown(textBox);
      Assert.True(dropDown.Visible);
      Assert.Equal("-ALL -NONE -Zeta +Alpha -Mid", Checks(dropDown));
      dropDown.HideDropDown();
      Assert.False(dropDown.Visible);
      Assert.Equal("Alpha; Gone", textBox.Text);

      // checking the last channel checks ALL; unchecking one clears it again
      dropDown.ShowDropDown(textBox);
      // Zeta and Mid join the already checked Alpha, so every channel is checked and ALL follows.
      dropDown.SetItemChecked(2, true);
      dropDown.SetItemChecked(4, true);
      Assert.Equal("+ALL -NONE +Zeta +Alpha +Mid", Checks(dropDown));
      dropDown.SetItemChecked(3, false);
      Assert.Equal("-ALL -NONE +Zeta -Alpha +Mid", Checks(dropDown));
      dropDown.HideDropDown();
      Assert.Equal("Zeta; Mid", textBox.Text);

      // under a cell: unchecking ALL clears every channel (NONE), checking NONE after a channel clears it too
      dropDown.ShowDropDown(grid[0, 0]);
      Assert.Equal("+ALL -NONE +Zeta +Alpha +Mid", Checks(dropDown));
      dropDown.SetItemChecked(0, false);
      Assert.Equal("-ALL +NONE -Zeta -Alpha -Mid", Checks(dropDown));
      // Alpha is checked, then NONE, which ends with NONE alone checked: the later NONE clears the
      // channel checked before it.
      dropDown.SetItemChecked(3, true);
      dropDown.SetItemChecked(1, true);
      Assert.Equal("-ALL +NONE -Zeta -Alpha -Mid", Checks(dropDown));
      dropDown.HideDropDown();
      Assert.Equal("NONE", grid[0, 0].Value);

      // losing the focus to another control closes it and writes the choice
      dropDown.ShowDropDown(grid[0, 0]);
      dropDown.SetItemChecked(0, true);
      // DoEvents lets the focus change be processed before Visible is read.
      other.Focus();
      Application.DoEvents();
      Assert.False(dropDown.Visible);
      Assert.Equal("ALL", grid[0, 0].Value);
    }

    [Fact]
    public void ChannelSelectorSortsByNameKeepingChecksAndRemembersSortAndPosition()
    {
      // Settings are statics shared by every test, so both are set here to give the first selector
      // a known sort and no stored position.
      Settings.ChannelSelectorSortBy = ChannelSelector.SortBy.Display;
      Settings.ChannelSelectorStorePosition = false;

      using (var selector = new ChannelSelector("Alpha"))
      {
        var list = Field<CheckedListBox>(selector, "clbChannels");
        selector.Show();
        Assert.Equal("-Zeta +Alpha -Mid", Checks(list));
        list.SetItemChecked(2, true);
        // The combo box index is set from the enum value, so its items are taken to follow
        // SortBy's order; changing the index re-sorts the list at once and keeps each name's
        // check.
        Field<ComboBox>(selector, "cbSortBy").SelectedIndex = (int)ChannelSelector.SortBy.Name;
        Assert.Equal("+Alpha +Mid -Zeta", Checks(list));

        Field<CheckBox>(selector, "cbStorePosition").Checked = true;
        selector.Bounds = new Rectangle(40, 50, 300, 420);
        // OK is clicked before Close, and Channels and the Settings asserted below are read after
        // it.
        Field<Button>(selector, "bttnOK").PerformClick();
        selector.Close();
        // the names in display order
        Assert.Equal("Alpha; Mid", selector.Channels);
      }
      Assert.Equal(ChannelSelector.SortBy.Name, Settings.ChannelSelectorSortBy);
      Assert.True(Settings.ChannelSelectorStorePosition);
      Assert.Equal(new Rectangle(40, 50, 300, 420), Settings.ChannelSelectorPosition);

      using (var selector = new ChannelSelector("ALL"))
      {
        selector.Show();
        Assert.Equal(new Rectangle(40, 50, 300, 420), selector.Bounds);
        // "ALL" checks every channel, and the list opens sorted by name, the sort the first
        // selector saved.
        Assert.Equal("+Alpha +Mid +Zeta", Checks(Field<CheckedListBox>(selector, "clbChannels")));
        Field<Button>(selector, "bttnNone").PerformClick();
        Field<Button>(selector, "bttnOK").PerformClick();
        Assert.Equal("NONE", selector.Channels);
        Field<Button>(selector, "bttnAll").PerformClick();
        Field<Button>(selector, "bttnOK").PerformClick();
        Assert.Equal("ALL", selector.Channels);
      }
    }
  }
}
