using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TvDatabase;
using EPGCleanerPlugin.Logging;

namespace EPGCleanerPlugin.UI
{
  /// <summary>
  /// Drop-down list of checkable display channels (and ALL / NONE) shown under a filter's
  /// Channels cell or under a channels TextBox, that writes the choice back when it closes.
  /// </summary>
  public class ChannelsDropDown : CheckedListBox
  {
    /// <summary>
    /// Items 0 and 1 are ALL and NONE. The channel at item i is _channels[i - IdxFirstChannel].
    /// </summary>
    private const int IdxAll = 0;
    private const int IdxNone = 1;
    private const int IdxFirstChannel = 2;
    private const int MaxVisibleItems = 12;
    private const int MinWidth = 180;

    private List<Channel> _channels;
    private Control _owner;
    private Rectangle _ownerBounds;
    private DataGridViewCell _cell;
    private TextBox _textBox;
    private bool _updating;
    private bool _changed;

    /// <param name="container">The control the drop-down is shown in, above its other controls</param>
    public ChannelsDropDown(Control container)
    {
      // One click toggles a check. With IntegralHeight off, the computed height is kept rather
      // than rounded to whole rows.
      CheckOnClick = true;
      IntegralHeight = false;
      Visible = false;
      // The drop-down lives in the container and stays hidden until ShowDropDown places it.
      container.Controls.Add(this);
    }

    #region show / hide

    public void ShowDropDown(DataGridViewCell cell)
    {
      _cell = cell;
      _textBox = null;
      ShowDropDown(cell.DataGridView, cell.DataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false), (string)cell.Value);
    }

    public void ShowDropDown(TextBox textBox)
    {
      _cell = null;
      _textBox = textBox;
      ShowDropDown(textBox, textBox.ClientRectangle, textBox.Text);
    }

    private void ShowDropDown(Control owner, Rectangle ownerRect, string channels)
    {
      try
      {
        var channelIds = ChannelManager.GetChannelIds(channels);
        _channels = ChannelManager.DisplayChannels;

        // _updating stops OnItemCheck from reacting to the checks set while filling.
        _updating = true;
        BeginUpdate();
        Items.Clear();
        Items.Add(ChannelManager.ALL);
        Items.Add(ChannelManager.NONE);
        foreach (Channel ch in _channels)
        {
          Items.Add(ch.DisplayName, channelIds.Contains(ch.IdChannel));
        }
        // With no channels, the count is 0 for both, so ALL and NONE are both checked.
        SetItemChecked(IdxAll, channelIds.Count == _channels.Count);
        SetItemChecked(IdxNone, channelIds.Count == 0);
        EndUpdate();
        _updating = false;
        _changed = false;

        // Place it under the owner's area, moved up and left where the container's edges would cut it off
        _owner = owner;
        _ownerBounds = owner.RectangleToScreen(ownerRect);
        var pos = Parent.PointToClient(new Point(_ownerBounds.Left, _ownerBounds.Bottom));
        // Example: 20 channels give 22 items, capped at 12 rows. With ItemHeight 15 that is
        // 12*15+4 = 184 pixels.
        var size = new Size(Math.Max(ownerRect.Width, MinWidth), Math.Min(Items.Count, MaxVisibleItems) * ItemHeight + 4);
        if (pos.Y + size.Height > Parent.ClientSize.Height)
        {
          // Moves above the owner's area: back over the owner's height, then up by its own height.
          pos.Y -= ownerRect.Height + size.Height;
        }
        // X is clamped to 0..(parent width - drop-down width). A drop-down wider than the parent
        // sits at 0.
        pos.X = Math.Max(0, Math.Min(pos.X, Parent.ClientSize.Width - size.Width));
        Bounds = new Rectangle(pos, size);

        Visible = true;
        BringToFront();
        Focus();
      }
      catch (Exception ex)
      {
        _updating = false;
        Log.Error.Write(ex);
      }
    }

    /// <summary> Hides the drop-down, writing the choice back as ALL, NONE or the names joined by ChannelManager.Separator </summary>
    public void HideDropDown()
    {
      var owner = _owner;
      if (owner == null) return;

      try
      {
        // _owner is cleared first, so a Leave or another call raised while hiding returns at the
        // null check.
        _owner = null;
        Visible = false;

        // The owner's text is rewritten only if a check changed.
        if (_changed)
        {
          var channelIds = new List<int>();
          for (int i = IdxFirstChannel; i < Items.Count; i++)
          {
            if (GetItemChecked(i))
            {
              channelIds.Add(_channels[i - IdxFirstChannel].IdChannel);
            }
          }
          var channels = ChannelManager.GetCsvDisplayNamesWithAllOrNone(channelIds);

          if (_cell != null)
            _cell.Value = channels;
          else if (_textBox != null)
            _textBox.Text = channels;
        }

        owner.Focus();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion show / hide

    #region events

    protected override void OnItemCheck(ItemCheckEventArgs ice)
    {
      // SetItemChecked below raises this override again, so _updating keeps those nested calls
      // from recomputing.
      base.OnItemCheck(ice);
      if (_updating) return;

      try
      {
        _updating = true;
        _changed = true;
        bool isChecked = ice.NewValue == CheckState.Checked;

        if (ice.Index == IdxAll || ice.Index == IdxNone)
        {
          // ALL checks every channel and NONE clears them; unchecking either does the opposite
          bool channelsChecked = (ice.Index == IdxAll) == isChecked;
          for (int i = IdxFirstChannel; i < Items.Count; i++)
          {
            SetItemChecked(i, channelsChecked);
          }
          SetItemChecked(ice.Index == IdxAll ? IdxNone : IdxAll, !isChecked);
        }
        else
        {
          // The clicked item still holds its old state during ItemCheck, so it is counted from
          // NewValue and skipped in the loop.
          int checkedCount = isChecked ? 1 : 0;
          for (int i = IdxFirstChannel; i < Items.Count; i++)
          {
            if (i != ice.Index && GetItemChecked(i))
              checkedCount++;
          }
          SetItemChecked(IdxAll, checkedCount == _channels.Count);
          SetItemChecked(IdxNone, checkedCount == 0);
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
      finally
      {
        _updating = false;
      }
    }

    protected override bool IsInputKey(Keys keyData)
    {
      // Return closes the drop-down, before a form's AcceptButton could take it
      return keyData == Keys.Return || base.IsInputKey(keyData);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);

      // Only a plain Return closes it; Alt+Return and Ctrl+Return are left alone.
      if (!e.Alt && !e.Control && e.KeyCode == Keys.Return)
      {
        e.Handled = true;
        HideDropDown();
      }
    }

    protected override void OnLeave(EventArgs e)
    {
      base.OnLeave(e);

      // A click on the owner's cell or TextBox is left to the owner's MouseDown handler, which hides the drop-down.
      if (_owner != null && !_ownerBounds.Contains(MousePosition))
      {
        HideDropDown();
      }
    }

    #endregion events
  }
}
