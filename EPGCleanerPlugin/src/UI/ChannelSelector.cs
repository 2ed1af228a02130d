/*
 * Dialog that lets the user tick display channels in a checked list and turns the ticks back into
 * a channel string. The constructor reads the given string into channel ids and restores the saved
 * window bounds. It then sets the sort box, which raises cbSortBy_SelectedIndexChanged to build
 * the list. After that, re-sorting, the All and None buttons and OK all work on the list's checked
 * indices. OK writes the result to Channels, and closing the form saves the position settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TvDatabase;
using EPGCleanerPlugin.Logging;

namespace EPGCleanerPlugin.UI
{
  /// <summary>
  /// Dialog to choose the display channels of a filter or a general setting.
  /// </summary>
  public partial class ChannelSelector : Form
  {
    #region types

    public enum SortBy
    {
      Display,
      Name
    }

    /// <summary> The filter row whose channels are chosen </summary>
    public class FilterItem
    {
      public FilterItem(int rowIndex, EPGFilter.Type filterType)
      {
        RowIndex = rowIndex;
        FilterType = filterType;
      }

      public int RowIndex { get; private set; }

      public EPGFilter.Type FilterType { get; private set; }
    }

    #endregion types

    /// <summary>
    /// Ids to tick when the list is next built; replaced by the current ticks before each re-sort.
    /// </summary>
    private List<int> _channelIds;
    /// <summary>
    /// Channels in list order, so list index i is _channels[i]; null until the first fill.
    /// </summary>
    private List<Channel> _channels;

    /// <param name="channels">ALL, NONE or the display names joined by ChannelManager.Separator</param>
    public ChannelSelector(string channels)
    {
      InitializeComponent();

      try
      {
        _channelIds = ChannelManager.GetChannelIds(channels);

        cbStorePosition.Checked = Settings.ChannelSelectorStorePosition;
        if (Settings.ChannelSelectorStorePosition)
        {
          // Without Manual the form ignores the Location part of Bounds and centres itself.
          StartPosition = FormStartPosition.Manual;
          Bounds = Settings.ChannelSelectorPosition;
        }

        // Fills the list
        cbSortBy.SelectedIndex = (int)Settings.ChannelSelectorSortBy;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary> The chosen channels after OK: ALL, NONE or the display names joined by ChannelManager.Separator </summary>
    public string Channels { get; private set; }

    private List<int> GetCheckedChannelIds()
    {
      var ids = new List<int>();
      foreach (int index in clbChannels.CheckedIndices)
      {
        // Works only because the list items were added in the same order as _channels.
        ids.Add(_channels[index].IdChannel);
      }
      return ids;
    }

    #region event handlers

    private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // Keep the checks of the list being re-sorted
        if (_channels != null)
        {
          // On the first fill _channels is null, so the ids parsed in the constructor are kept
          // instead.
          _channelIds = GetCheckedChannelIds();
        }

        Settings.ChannelSelectorSortBy = (SortBy)cbSortBy.SelectedIndex;

        // The copy is sorted, not ChannelManager.DisplayChannels itself. With Display sorting the
        // list keeps that list's order.
        _channels = new List<Channel>(ChannelManager.DisplayChannels);
        if (Settings.ChannelSelectorSortBy == SortBy.Name)
        {
          _channels.Sort((ch1, ch2) => string.Compare(ch1.DisplayName, ch2.DisplayName, StringComparison.CurrentCultureIgnoreCase));
        }

        // Holds off redrawing until all items are added.
        clbChannels.BeginUpdate();
        clbChannels.Items.Clear();
        foreach (Channel ch in _channels)
        {
          clbChannels.Items.Add(ch.DisplayName, _channelIds.Contains(ch.IdChannel));
        }
        clbChannels.EndUpdate();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void bttnAllNone_Click(object sender, EventArgs e)
    {
      try
      {
        for (int i = 0; i < clbChannels.Items.Count; i++)
        {
          // The All and None buttons share this handler: sender == bttnAll ticks every item, and
          // any other sender clears them.
          clbChannels.SetItemChecked(i, sender == bttnAll);
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void bttnOK_Click(object sender, EventArgs e)
    {
      try
      {
        // Channels stays null if OK is not clicked or this call throws.
        Channels = ChannelManager.GetCsvDisplayNamesWithAllOrNone(GetCheckedChannelIds());
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void ChannelSelector_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        Settings.ChannelSelectorStorePosition = cbStorePosition.Checked;
        // The checkbox state is saved either way, but the bounds only while the window is Normal,
        // so a maximized or minimized size is never stored.
        if (cbStorePosition.Checked && WindowState == FormWindowState.Normal)
        {
          Settings.ChannelSelectorPosition = Bounds;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion event handlers
  }
}
