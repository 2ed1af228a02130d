/*
 * Owner-drawn, virtual-mode list view whose groups are ordinary rows that can be collapsed. All
 * displayed rows live in one flat cache: for each group a header row, then a spacer row drawn as a
 * line, then the group's displayed items, which RetrieveVirtualItem hands to the control by index.
 * Groups is a MyListViewGroupCollection that updates that cache as groups are added or removed.
 * Expand and Collapse insert or drop item rows, and RefreshSorting rebuilds the whole cache in
 * group and item order. An item is displayed only when it is Visible or ShowHiddenItems is set,
 * and a group with no such item gets no header row.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using EPGCleanerPlugin.Logging;

namespace EPGCleanerPlugin.UI
{
  public class MyListView : ListView
  {
    #region Fields

    /// <summary>
    /// Rows in display order, matching the virtual list index for index; VirtualListSize must be
    /// set to its Count after each change.
    /// </summary>
    private readonly List<ListViewItem> _virtualListViewCache;
    private readonly MyListViewGroupCollection _groups;

    /// <summary>
    /// When set, items whose Visible is false are displayed too.
    /// </summary>
    private bool _showHiddenItems;
    /// <summary>
    /// When false, any selection is cleared as soon as it is made.
    /// </summary>
    private bool _enableSelection;
    private bool _showGroupItemCount;
    /// <summary>
    /// Height the expand/collapse image is scaled down to; it does not change the control's row
    /// height.
    /// </summary>
    private int _rowHeight;

    /// <summary>
    /// Item that was selected when its group collapsed, restored by Expand.
    /// </summary>
    private MyListViewItem _previousSelectedItem;
    /// <summary>
    /// This and _groupRowClicked record the last mouse press, so OnSelectedIndexChanged can undo a
    /// selection made by clicking a header or spacer row.
    /// </summary>
    private MyListViewItem _selectedItemOnClick;
    private ListViewItem _clickedItem;
    private bool _groupRowClicked;

    private Image _collapseImage;
    private Image _expandImage;
    private Font _groupHeaderFont;
    private Color _groupHeaderForeColor;
    private string _groupItemTypeLabel;
    private Font _groupSubHeadingFont;
    private Color _groupSubHeadingForeColor;

    #endregion

    public MyListView()
    {
      _virtualListViewCache = new List<ListViewItem>();
      _groups = new MyListViewGroupCollection(this);

      _enableSelection = true;
      _rowHeight = 16;
      _groupHeaderForeColor = SystemColors.HotTrack;
      _groupSubHeadingForeColor = SystemColors.GrayText;

      this.View = View.Details;
      // With virtual mode and owner drawing together, rows come from the cache and every row is
      // painted by this class.
      this.VirtualMode = true;
      this.OwnerDraw = true;
    }

    #region Public Methods

    /// <summary>
    /// Removes all groups and items from the list view.
    /// </summary>
    public void ClearItems()
    {
      try
      {
        // The selection is cleared first, while the old rows still exist; then the cache and
        // VirtualListSize are emptied together.
        this.SelectedIndices.Clear();
        _groups.Clear();
        _virtualListViewCache.Clear();
        _previousSelectedItem = null;
        _clickedItem = null;
        this.VirtualListSize = 0;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    public void CollapseAll()
    {
      try
      {
        this.BeginUpdate();
        foreach (MyListViewGroup group in _groups)
          group.Collapse();
        this.EndUpdate();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    public void ExpandAll()
    {
      try
      {
        this.BeginUpdate();
        foreach (MyListViewGroup group in _groups)
          group.Expand();
        this.EndUpdate();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    public List<MyListViewGroup> GetCollapsedGroups()
    {
      // Checks every group in the collection, including groups whose header row is not displayed.
      return _groups.FindAll(group => group.IsCollapsed);
    }

    /// <summary>
    /// Rebuilds the displayed rows from the order of the groups and their items,
    /// showing the hidden items only when ShowHiddenItems is set.
    /// </summary>
    public void RefreshSorting()
    {
      try
      {
        // The selected item is taken before the rebuild and selected again at its new index; if it
        // is no longer displayed, nothing stays selected.
        MyListViewItem selectedItem = this.SelectedItem;

        this.BeginUpdate();
        _virtualListViewCache.Clear();

        foreach (MyListViewGroup group in _groups)
        {
          bool groupAdded = false;
          foreach (MyListViewItem item in group.Items)
          {
            // Hidden items are skipped, and the header and spacer are added only once the first
            // displayed item is found, so a group with none does not appear.
            if (!item.Visible && !_showHiddenItems) continue;

            if (!groupAdded)
            {
              _virtualListViewCache.Add(group);
              _virtualListViewCache.Add(group.Spacer);
              groupAdded = true;
            }

            // A collapsed group keeps its header and spacer rows but gets no item rows.
            if (!group.IsCollapsed)
            {
              _virtualListViewCache.Add(item);
              item.ListView = this;
            }
          }
        }

        this.VirtualListSize = _virtualListViewCache.Count;
        this.SelectedItem = selectedItem;
        this.EndUpdate();
        this.Invalidate();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Index of the group's last displayed row (its spacer when no item is displayed), -1 if the group is not displayed.
    /// </summary>
    public int IndexOfLastItemInGroup(MyListViewGroup group)
    {
      // group.Parent lets a spacer stand for its group. From the header, the index steps to the
      // spacer, then across the following rows while they are items of this group. Example: a
      // header at 5, a spacer at 6 and three items at 7 to 9 give 9.
      int index = _virtualListViewCache.IndexOf(group.Parent);
      if (index < 0) return -1;

      index++;
      while (index + 1 < _virtualListViewCache.Count)
      {
        MyListViewItem item = _virtualListViewCache[index + 1] as MyListViewItem;
        if (item == null || item.Group != group.Parent) break;
        index++;
      }
      return index;
    }

    /// <summary>
    /// Index where a group that is not displayed yet is inserted: before the next displayed group of Groups.
    /// </summary>
    public int GetInsertIndexForGroup(MyListViewGroup group)
    {
      // Returns the end of the cache when no later group is displayed, and -1 when the group is
      // not in Groups.
      int position = _groups.IndexOf(group.Parent);
      if (position < 0) return -1;

      for (int i = position + 1; i < _groups.Count; i++)
      {
        int index = _virtualListViewCache.IndexOf(_groups[i]);
        if (index >= 0) return index;
      }
      return _virtualListViewCache.Count;
    }

    /// <summary>
    /// Sizes the columns to the text of the displayed items: Mono measures no rows of a virtual list view.
    /// </summary>
    public new void AutoResizeColumns(ColumnHeaderAutoResizeStyle headerAutoResize)
    {
      // Other styles are left to the base method.
      if (headerAutoResize != ColumnHeaderAutoResizeStyle.ColumnContent)
      {
        base.AutoResizeColumns(headerAutoResize);
        return;
      }

      try
      {
        foreach (ColumnHeader column in this.Columns)
        {
          int width = 0;
          foreach (ListViewItem row in _virtualListViewCache)
          {
            // Only item rows are measured; header and spacer rows are skipped even though they are
            // in the cache.
            if (row is MyListViewItem && column.Index < row.SubItems.Count)
              width = Math.Max(width, TextRenderer.MeasureText(row.SubItems[column.Index].Text, row.SubItems[column.Index].Font).Width);
          }
          // Column 0 also makes room for the small image plus its 4-pixel gap, as OnDrawSubItem
          // does. Example: a widest text of 120 with 16-pixel images gives 120 + 20 + 8 = 148; a
          // column with no text gets 8.
          if (column.Index == 0 && this.SmallImageList != null)
            width += this.SmallImageList.ImageSize.Width + 4;
          column.Width = width + 8;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion

    #region Event Handling Methods

    protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
    {
      // A request outside the cache leaves e.Item unset.
      if (e.ItemIndex >= 0 && e.ItemIndex < _virtualListViewCache.Count)
        e.Item = _virtualListViewCache[e.ItemIndex];

      base.OnRetrieveVirtualItem(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      try
      {
        // _clickedItem maps a spacer to its group, so a click on either row reports the group.
        ListViewItem item = this.GetItemAt(e.X, e.Y);
        MyListViewGroup group = item as MyListViewGroup;
        _clickedItem = group != null ? group.Parent : item;

        // a click on a group header collapses or expands the group
        if (e.Button == MouseButtons.Left && e.Clicks == 1 && group != null && group.IsParent)
        {
          // Only a single left press on a header row toggles the group; a spacer is a group but
          // not a parent, and the second press of a double-click has Clicks 2.
          if (group.IsCollapsed)
            group.Expand();
          else
            group.Collapse();
        }

        // Kept until mouse-up, so OnSelectedIndexChanged can restore the selection recorded here.
        _groupRowClicked = group != null;
        _selectedItemOnClick = this.SelectedItem;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }

      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      // Clearing the flag here limits the restore in OnSelectedIndexChanged to selection changes
      // made while the button is down.
      _groupRowClicked = false;
      base.OnMouseUp(e);
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      try
      {
        // Returning early means SelectedIndexChanged is not raised for a refused selection.
        if (this.SelectedIndices.Count > 0 && !_enableSelection)
        {
          this.SelectedIndices.Clear();
          return;
        }

        // a click on a group header or spacer keeps the item that was selected
        if (this.SelectedIndices.Count > 0 && this.SelectedItem == null && _groupRowClicked)
        {
          // SelectedItem is null here because the selected row is a header or spacer. The flag is
          // cleared first, so the change made by setting SelectedItem is not taken for another
          // header click, and the event is not raised.
          _groupRowClicked = false;
          this.SelectedItem = _selectedItemOnClick;
          return;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }

      base.OnSelectedIndexChanged(e);
    }

    #endregion

    #region Drawing Methods

    protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
    {
      // Column headers keep the standard look.
      e.DrawDefault = true;
      base.OnDrawColumnHeader(e);
    }

    protected override void OnDrawItem(DrawListViewItemEventArgs e)
    {
      try
      {
        // items are drawn per column in OnDrawSubItem
        MyListViewGroup group = e.Item as MyListViewGroup;
        // Item rows draw nothing here; each of their columns is painted in OnDrawSubItem.
        if (group == null) return;

        // the group rows are drawn over the whole width of the list view
        Rectangle bounds = new Rectangle(e.Bounds.Left, e.Bounds.Top, Math.Max(e.Bounds.Width, this.ClientSize.Width - e.Bounds.Left), e.Bounds.Height);
        // A group row is painted from its left edge across the whole client width, not only across
        // the first column's bounds.
        using (SolidBrush backBrush = new SolidBrush(this.BackColor))
          e.Graphics.FillRectangle(backBrush, bounds);

        if (group.IsSpacer)
        {
          // A spacer row is only a line across its middle, in the header colour.
          int y = bounds.Top + bounds.Height / 2;
          using (Pen linePen = new Pen(_groupHeaderForeColor))
            e.Graphics.DrawLine(linePen, bounds.Left + 2, y, bounds.Right - 2, y);
          return;
        }

        // the expand/collapse image is fitted into the row height
        int x = bounds.Left + 2;
        Image image = group.IsCollapsed ? _expandImage : _collapseImage;
        if (image != null)
        {
          // Images taller than RowHeight are scaled down, keeping their aspect: a 32x24 image with
          // RowHeight 16 is drawn 21x16, and the text starts 25 pixels further right.
          int height = Math.Min(image.Height, _rowHeight);
          int width = image.Width * height / image.Height;
          e.Graphics.DrawImage(image, x, bounds.Top + (bounds.Height - height) / 2, width, height);
          x += width + 4;
        }

        Font headerFont = _groupHeaderFont ?? this.Font;
        Font subHeadingFont = _groupSubHeadingFont ?? this.Font;
        string header = group.HeaderLabel;
        if (_showGroupItemCount)
        {
          // The count uses the same display rule as the rows; 3 such items append "  (3)", or "
          // (3 label)" when GroupItemTypeLabel is set.
          int count = group.Items.FindAll(item => item.Visible || _showHiddenItems).Count;
          header += string.IsNullOrEmpty(_groupItemTypeLabel) ?
            string.Format("  ({0})", count) :
            string.Format("  ({0} {1})", count, _groupItemTypeLabel);
        }

        // DrawGroupText returns the measured text width, so the sub-heading starts 12 pixels after
        // the header text.
        x += DrawGroupText(e.Graphics, header, headerFont, _groupHeaderForeColor, x, bounds);
        if (!string.IsNullOrEmpty(group.SubHeadingLabel))
          DrawGroupText(e.Graphics, group.SubHeadingLabel, subHeadingFont, _groupSubHeadingForeColor, x + 12, bounds);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
    {
      try
      {
        // group headers and spacers are drawn over the whole row in OnDrawItem
        if (e.Item is MyListViewGroup) return;

        // Selection is looked up by row index in SelectedIndices.
        bool selected = this.SelectedIndices.Contains(e.ItemIndex);
        Rectangle bounds = e.Bounds;
        using (SolidBrush backBrush = new SolidBrush(selected ? SystemColors.Highlight : this.BackColor))
          e.Graphics.FillRectangle(backBrush, bounds);

        // The image is drawn only in column 0 and only for an index inside the image list; the
        // text rectangle then moves right by the image width plus 4, e.g. 20 pixels for 16-pixel
        // images.
        if (e.ColumnIndex == 0 && this.SmallImageList != null &&
          e.Item.ImageIndex >= 0 && e.Item.ImageIndex < this.SmallImageList.Images.Count)
        {
          Size imageSize = this.SmallImageList.ImageSize;
          this.SmallImageList.Draw(e.Graphics, bounds.Left + 2, bounds.Top + (bounds.Height - imageSize.Height) / 2, e.Item.ImageIndex);
          bounds.X += imageSize.Width + 4;
          bounds.Width -= imageSize.Width + 4;
        }

        // Selected rows use the highlight text colour instead of each sub-item's own colour; text
        // stays on one line, ends in an ellipsis when cut, and & is drawn literally.
        TextRenderer.DrawText(e.Graphics, e.SubItem.Text, e.SubItem.Font, bounds,
          selected ? SystemColors.HighlightText : e.SubItem.ForeColor,
          TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine |
          TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private int DrawGroupText(Graphics graphics, string text, Font font, Color color, int x, Rectangle bounds)
    {
      TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
      // The text area runs from x to the row's right edge, with a width of zero when x is already
      // past that edge.
      Rectangle textBounds = new Rectangle(x, bounds.Top, Math.Max(0, bounds.Right - x), bounds.Height);
      TextRenderer.DrawText(graphics, text, font, textBounds, color, flags);
      return TextRenderer.MeasureText(graphics, text, font, textBounds.Size, flags).Width;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The live cache list, not a copy; MyListViewGroupCollection and MyListViewGroup edit it
    /// directly and set VirtualListSize afterwards.
    /// </summary>
    public List<ListViewItem> VirtualListViewCache
    {
      get { return _virtualListViewCache; }
    }

    /// <summary>
    /// Hides ListView.Groups, so a reference typed as ListView still reaches the base groups, which
    /// this class does not use.
    /// </summary>
    public new MyListViewGroupCollection Groups
    {
      get { return _groups; }
    }

    /// <summary>
    /// Item or group under the last click, null if the click was not on a row.
    /// </summary>
    public ListViewItem ClickedItem
    {
      get { return _clickedItem; }
    }

    [Browsable(false)]
    public MyListViewItem SelectedItem
    {
      get
      {
        if (this.SelectedIndices.Count == 0) return null;
        int index = this.SelectedIndices[0];
        // Header and spacer rows, and indices past the cache, read as no selected item.
        return index < _virtualListViewCache.Count ? _virtualListViewCache[index] as MyListViewItem : null;
      }
      set
      {
        // Setting null, an item not in the cache, or any item while selection is disabled leaves
        // nothing selected.
        int index = value != null ? _virtualListViewCache.IndexOf(value) : -1;
        this.SelectedIndices.Clear();
        if (index >= 0 && _enableSelection)
          this.SelectedIndices.Add(index);
      }
    }

    /// <summary>
    /// Item that was selected when its group collapsed, selected again when the group expands.
    /// </summary>
    [Browsable(false)]
    public MyListViewItem PreviousSelectedItem
    {
      get { return _previousSelectedItem; }
      set { _previousSelectedItem = value; }
    }

    public bool ShowHiddenItems
    {
      get { return _showHiddenItems; }
      set
      {
        // Changing the value rebuilds the rows; setting the same value does nothing.
        if (_showHiddenItems == value) return;
        _showHiddenItems = value;
        RefreshSorting();
      }
    }

    public bool EnableSelection
    {
      get { return _enableSelection; }
      set
      {
        _enableSelection = value;
        // Disabling selection also drops the current selection.
        if (!value) this.SelectedIndices.Clear();
      }
    }

    public bool ShowGroupItemCount
    {
      get { return _showGroupItemCount; }
      set { _showGroupItemCount = value; }
    }

    public Image CollapseImage
    {
      get { return _collapseImage; }
      set { _collapseImage = value; }
    }

    public Image ExpandImage
    {
      get { return _expandImage; }
      set { _expandImage = value; }
    }

    public Font GroupHeaderFont
    {
      get { return _groupHeaderFont; }
      set { _groupHeaderFont = value; }
    }

    public Color GroupHeaderForeColor
    {
      get { return _groupHeaderForeColor; }
      set { _groupHeaderForeColor = value; }
    }

    public string GroupItemTypeLabel
    {
      get { return _groupItemTypeLabel; }
      set { _groupItemTypeLabel = value; }
    }

    public Font GroupSubHeadingFont
    {
      get { return _groupSubHeadingFont; }
      set { _groupSubHeadingFont = value; }
    }

    public Color GroupSubHeadingForeColor
    {
      get { return _groupSubHeadingForeColor; }
      set { _groupSubHeadingForeColor = value; }
    }

    public int RowHeight
    {
      get { return _rowHeight; }
      set { _rowHeight = value; }
    }

    #endregion
  }

  /// <summary>
  /// Group list that keeps MyListView's row cache in step with its contents. Add and Remove hide
  /// the List methods of the same name, so a call made through a List&lt;MyListViewGroup&gt;
  /// reference changes only the list.
  /// </summary>
  public class MyListViewGroupCollection : List<MyListViewGroup>
  {
    private MyListView _listView;

    public MyListViewGroupCollection(MyListView listView)
    { 
      _listView = listView;
    }

    public void Add(MyListViewGroup group)
    {
      // Adding a group twice does not duplicate it in the list, but its items are still checked
      // against the cache below.
      if (!this.Contains(group))
      {
        SyncSubItemCountToColumnCount(group);
        base.Add(group);
      }
      
      _listView.BeginUpdate();
      _listView.SuspendLayout();
      
      group.ListView = _listView;

      bool initGroup = false;
      // New rows are appended at the end of the cache, wherever the group sits in the list;
      // RefreshSorting puts them back in collection order. Items already in the cache are skipped,
      // the header and spacer go in only before the first displayed item, and a collapsed group
      // gets no item rows.
      foreach (MyListViewItem item in group.Items)
      {
        if (item.Visible || _listView.ShowHiddenItems)
        {
          if (!_listView.VirtualListViewCache.Contains(item))
          {
            if (!initGroup && !_listView.VirtualListViewCache.Contains(group))
            {
              _listView.VirtualListViewCache.Add(group);
              _listView.VirtualListViewCache.Add(group.Spacer);
              initGroup = true;
            }
            
            if (!group.IsCollapsed)
            {
              _listView.VirtualListViewCache.Add(item);
              item.ListView = _listView;
            }
          }
        }
      }

      _listView.VirtualListSize = _listView.VirtualListViewCache.Count;
      _listView.ResumeLayout();
      _listView.EndUpdate();
    }

    public void Remove(MyListViewGroup group)
    {
      // The group leaves the list even when none of its rows are displayed; the cache work below
      // runs only if its header row is present.
      if (this.Contains(group)) base.Remove(group);

      if (_listView.VirtualListViewCache.Contains(group))
      {
        _listView.BeginUpdate();
        _listView.SuspendLayout();

        foreach (MyListViewItem item in group.Items)
        {
          if (_listView.VirtualListViewCache.Contains(item))
            _listView.VirtualListViewCache.Remove(item);
          
          // Every item of the group loses its list view reference, whether or not it was
          // displayed.
          item.ListView = null;
        }

        _listView.VirtualListViewCache.Remove(group);
        _listView.VirtualListViewCache.Remove(group.Spacer);
        group.ListView = null;

        _listView.VirtualListSize = _listView.VirtualListViewCache.Count;
        _listView.ResumeLayout();
        _listView.EndUpdate();
      }
    }

    /// <summary>
    /// Pads or trims the header and spacer so each has one sub-item per column. For example, with 5
    /// columns a new header, whose text is its only sub-item, gets 4 empty ones.
    /// </summary>
    private void SyncSubItemCountToColumnCount(MyListViewGroup group)
    {
      while (group.SubItems.Count != _listView.Columns.Count)
      {
        if (group.SubItems.Count < _listView.Columns.Count)
          group.SubItems.Add(string.Empty);
        else if (group.SubItems.Count > _listView.Columns.Count)
          group.SubItems.RemoveAt(group.SubItems.Count - 1);
      }
      
      while (group.Spacer.SubItems.Count != _listView.Columns.Count)
      {
        if (group.Spacer.SubItems.Count < _listView.Columns.Count)
          group.Spacer.SubItems.Add(string.Empty);
        else if (group.Spacer.SubItems.Count > _listView.Columns.Count)
          group.Spacer.SubItems.RemoveAt(group.Spacer.SubItems.Count - 1);
      }
    }

    public MyListView ListView
    {
      get { return _listView; }
    }
  }

  /// <summary>
  /// A group is itself a list row. The public constructors make a header row, which builds its own
  /// spacer row through the private constructor. Both rows share the header's state through Parent,
  /// so IsCollapsed, HeaderLabel, SubHeadingLabel and Items answer the same on either, while
  /// ListView is kept per row.
  /// </summary>
  public class MyListViewGroup : ListViewItem
  {
    private readonly bool _isParent;
    private readonly bool _isSpacer;

    private MyListView _listView;
    private MyListViewGroup _parent;
    private MyListViewGroup _spacer;
    private MyListViewItemCollection _groupItems;

    private string _groupHeaderLabel;
    private string _groupSubHeading;
    private bool _isCollapsed;

    public MyListViewGroup(string headerLabelText)
    {
      _parent = this;
      // The spacer's Parent is this header, and its Spacer is itself.
      _spacer = new MyListViewGroup(this);
      _groupItems = new MyListViewItemCollection(this);
      
      _groupHeaderLabel = headerLabelText;
      _groupSubHeading = null;
      _isCollapsed = false;
      _isParent = true;
      _isSpacer = false;
    }

    public MyListViewGroup(string headerLabelText, string subHeadingLabel) : this (headerLabelText)
    {
      _groupSubHeading = subHeadingLabel;
    }

    private MyListViewGroup(MyListViewGroup parent)
    {
      _parent = parent;
      _spacer = this;
      _isParent = false;
      _isSpacer = true;
    }

    public void Expand()
    {
      // Nothing happens for a group that is already expanded or not attached to a list view.
      if (!this.IsCollapsed || _listView == null) return;

      this.IsCollapsed = false;

      // If the header is not displayed, only the flag changes, and the next RefreshSorting or Add
      // lays out the items.
      int indexOfGroup = _listView.VirtualListViewCache.IndexOf(this);
      if (indexOfGroup >= 0 && indexOfGroup < _listView.VirtualListViewCache.Count)
      {
        // The selection is read before inserting, because inserting rows shifts the indices; it is
        // set again afterwards at the item's new index.
        MyListViewItem selectedItem = _listView.SelectedItem;
        // Items go right after the header and spacer, in Items order; e.g. a header at 5 puts the
        // first item at 7.
        int offSet = indexOfGroup + 2;

        foreach (MyListViewItem item in this.Items)
        {
          if (!_listView.VirtualListViewCache.Contains(item))
          {
            if (item.Visible || _listView.ShowHiddenItems)
            {
              _listView.VirtualListViewCache.Insert(offSet, item);
              offSet++;
            }
          }
        }
        _listView.VirtualListSize = _listView.VirtualListViewCache.Count;

        // can only have SelectedItem from Items collection if previously
        // selected item was under a collapsed group. Set SelectedItem to be
        // first item from PreviousSelectedItem if it is set, and is present
        // within this group
        if (selectedItem == null && _listView.PreviousSelectedItem != null &&
          this.Items.Contains(_listView.PreviousSelectedItem))
        {
          selectedItem = _listView.PreviousSelectedItem;
        }

        _listView.SelectedItem = selectedItem;
        _listView.Focus();
      }
    }

    public void Collapse()
    {
      if (this.IsCollapsed || _listView == null) return;

      // The flag is set even when the header is not displayed, so the group stays collapsed when
      // its rows are next built.
      this.IsCollapsed = true;

      if (_listView.VirtualListViewCache.Contains(this))
      {
        MyListViewItem selectedItem = _listView.SelectedItem;
        // A selected item inside this group is remembered for Expand and the selection is cleared;
        // setting selectedItem again below then finds it gone from the cache and leaves nothing
        // selected. A selection in another group is set again at its shifted index.
        if (this.Items.Contains(selectedItem))
        {
          _listView.PreviousSelectedItem = selectedItem;
          _listView.SelectedIndices.Clear();
        }

        foreach (MyListViewItem item in this.Items)
          if (_listView.VirtualListViewCache.Contains(item))
            _listView.VirtualListViewCache.Remove(item);
        
        _listView.VirtualListSize = _listView.VirtualListViewCache.Count;

        _listView.SelectedItem = selectedItem;
        _listView.Focus();
      }
    }

    public bool IsCollapsed
    {
      // Read and written on the header, so a spacer reports and changes its group's state.
      get { return _parent._isCollapsed; }
      set { _parent._isCollapsed = value; }
    }

    public string HeaderLabel
    {
      get { return _parent._groupHeaderLabel; }
      set { _parent._groupHeaderLabel = value; }
    }

    public string SubHeadingLabel
    {
      get { return _parent._groupSubHeading; }
      set { _parent._groupSubHeading = value; }
    }
    
    public MyListView ListView
    {
      get { return _listView; }
      set { _listView = value; }
    }
    
    public MyListViewGroup Parent
    {
      get { return _parent; }
    }

    public MyListViewGroup Spacer
    {
      get { return _spacer; }
    }

    public MyListViewItemCollection Items
    {
      // A spacer returns its header's item collection, while its own _groupItems field stays null.
      get { return _parent._groupItems; }
    }

    public bool IsSpacer
    {
      get { return _isSpacer; }
    }

    public bool IsParent
    {
      get { return _isParent; }
    }
  }

  /// <summary>
  /// List row for one entry; Visible decides whether the row is displayed when ShowHiddenItems is
  /// off.
  /// </summary>
  public class MyListViewItem : ListViewItem
  {
    private MyListView _listView;
    private MyListViewGroup _group;
    private bool _visible;

    /// <summary>
    /// The parameterless constructor leaves Visible false, while the text constructors set it true.
    /// </summary>
    public MyListViewItem()
    {
    }

    public MyListViewItem(string text)
      : this()
    {
      this.Text = text;
      _visible = true;
    }

    public MyListViewItem(string text, MyListViewGroup group) : this(text)
    {     
      // IndexOfLastItemInGroup compares Group with the header to find where a group's rows end.
      _group = group;
    }

    public MyListView ListView
    {
      get { return _listView; }
      internal set { _listView = value; }
    }
    
    public MyListViewGroup Group
    {
      get { return _group; }
      internal set { _group = value; }
    }

    public bool Visible
    {
      get { return _visible; }
      set { _visible = value; }
    }
  }

  #region Icon Sorting Extensions

  /// <summary>
  /// Methods to add sort icons to a columns header.
  /// NOTE: Any Columns that will potentially have a sort icon added need to
  /// be free of any image. For Header Columns ImageList has to be set to null. For
  /// Sub Item Columns each sub item must contain no image.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class MyListViewExtensions
  {
    // Messages that are needed to retrieve the ListView header
    private const int LVM_FIRST = 0x1000;
    /// <summary>
    /// LVM_GETHEADER returns the handle of the list view's header control.
    /// </summary>
    private const int LVM_GETHEADER = LVM_FIRST + 31;

    // Fields that are needed for Sorting Arrows
    private const int HDM_FIRST = 0x1200;
    private const int HDM_GETITEM = HDM_FIRST + 11;
    private const int HDM_SETITEM = HDM_FIRST + 12;

    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// The ref HDITEM overload marshals the struct in and out, so HDM_GETITEM fills it and
    /// HDM_SETITEM reads it back.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref HDITEM lParam);

    /// <summary>
    /// Adds a sort icon to the specified ListView column.
    /// </summary>
    /// <param name="listViewControl">The ListView to alter.</param>
    /// <param name="columnIndex">The zero based index of the column to modify.</param>
    /// <param name="order">The sort icon to apply.</param>
    public static void SetSortIcon(this ListView listViewControl, Int32 columnIndex, SortOrder order)
    {
      // The header handle is fetched once. Each column is then read, changed and written back, so
      // only its sort bits change and its other format flags are kept.
      IntPtr columnHeader = MyListViewExtensions.SendMessage(listViewControl.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

      for (int columnNumber = 0; columnNumber <= listViewControl.Columns.Count - 1; columnNumber++)
      {
        IntPtr columnPtr = new IntPtr(columnNumber);
        HDITEM item = new HDITEM
        {
          mask = HDITEM.Mask.Format
        };

        // A zero result from HDM_GETITEM or HDM_SETITEM throws a Win32Exception built from the
        // last Win32 error.
        if (SendMessage(columnHeader, HDM_GETITEM, columnPtr, ref item) == IntPtr.Zero)
          throw new Win32Exception();

        // Only the target column gets an arrow; every other column, and every column when order is
        // None, has both arrow bits cleared.
        if (order != SortOrder.None && columnNumber == columnIndex)
        {
          switch (order)
          {
            case SortOrder.Ascending:
              // The opposite arrow bit is cleared first, so a column never shows both arrows.
              item.fmt &= ~HDITEM.Format.SortDown;
              item.fmt |= HDITEM.Format.SortUp;
              break;
            case SortOrder.Descending:
              item.fmt &= ~HDITEM.Format.SortUp;
              item.fmt |= HDITEM.Format.SortDown;
              break;
            default:
              break;
          }
        }
        else
        {
          // ~SortDown & ~SortUp is a mask with both arrow bits off, so this clears both.
          item.fmt &= ~HDITEM.Format.SortDown & ~HDITEM.Format.SortUp;
        }

        if (SendMessage(columnHeader, HDM_SETITEM, columnPtr, ref item) == IntPtr.Zero)
          throw new Win32Exception();
      }
    }

    /// <summary>
    /// Removes the sort icons from all columns of the specified ListView.
    /// </summary>
    /// <param name="listViewControl">The ListView to alter.</param>
    public static void ClearSortIcons(this ListView listViewControl)
    {
      // Same read, change and write pass as SetSortIcon, clearing both arrow bits on every column.
      IntPtr columnHeader = MyListViewExtensions.SendMessage(listViewControl.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

      for (int columnNumber = 0; columnNumber <= listViewControl.Columns.Count - 1; columnNumber++)
      {
        IntPtr columnPtr = new IntPtr(columnNumber);
        HDITEM item = new HDITEM
        {
          mask = HDITEM.Mask.Format
        };

        if (MyListViewExtensions.SendMessage(columnHeader, HDM_GETITEM, columnPtr, ref item) == IntPtr.Zero)
          throw new Win32Exception();

        item.fmt &= ~HDITEM.Format.SortDown & ~HDITEM.Format.SortUp;

        if (SendMessage(columnHeader, HDM_SETITEM, columnPtr, ref item) == IntPtr.Zero)
          throw new Win32Exception();
      }
    }


    /// <summary>
    /// The layout mirrors the Win32 HDITEM structure field for field, and reordering or removing
    /// fields would break marshaling. Only mask and fmt are used here, with mask asking for the
    /// format alone.
    /// </summary>
    public struct HDITEM
    {
      public Mask mask;
      public int cxy;
      [MarshalAs(UnmanagedType.LPTStr)]
      public string pszText;
      public IntPtr hbm;
      public int cchTextMax;
      public Format fmt;
      public IntPtr lParam;
      public int iImage;
      public int iOrder;
      public uint type;
      public IntPtr pvFilter;
      public uint state;

      [Flags]
      public enum Mask
      {
        Format = 0x4, // HDI_FORMAT
      };

      [Flags]
      public enum Format
      {
        SortDown = 0x200, // HDF_SORTDOWN
        SortUp = 0x400, // HDF_SORTUP
      };
    }
  }
  #endregion
}
