using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EPGCleanerPlugin.UI
{
  public class MyListViewGroupCollection : List<MyListViewGroup>
  {
    private MyListView _listView;

    public MyListViewGroupCollection(MyListView listView)
    { 
      _listView = listView;
    }

    public void Add(MyListViewGroup group)
    {
      if (!this.Contains(group))
      {
        SyncSubItemCountToColumnCount(group);
        base.Add(group);
      }
      
      _listView.BeginUpdate();
      _listView.SuspendLayout();
      
      group.ListView = _listView;

      bool initGroup = false;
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
      if (this.Contains(group)) base.Remove(group);

      if (_listView.VirtualListViewCache.Contains(group))
      {
        _listView.BeginUpdate();
        _listView.SuspendLayout();

        foreach (MyListViewItem item in group.Items)
        {
          if (_listView.VirtualListViewCache.Contains(item))
            _listView.VirtualListViewCache.Remove(item);
          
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
          group.Spacer.SubItems.RemoveAt(group.SubItems.Count - 1);
      }
    }

    public MyListView ListView
    {
      get { return _listView; }
    }
  }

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
      if (!this.IsCollapsed || _listView == null) return;

      this.IsCollapsed = false;

      int indexOfGroup = _listView.VirtualListViewCache.IndexOf(this);
      if (indexOfGroup >= 0 && indexOfGroup < _listView.VirtualListViewCache.Count)
      {
        MyListViewItem selectedItem = _listView.SelectedItem;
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

      this.IsCollapsed = true;

      if (_listView.VirtualListViewCache.Contains(this))
      {
        MyListViewItem selectedItem = _listView.SelectedItem;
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

  public class MyListViewItem : ListViewItem
  {
    private MyListView _listView;
    private MyListViewGroup _group;
    private bool _visible;

    public MyListViewItem()
    {
    }

    public MyListViewItem(string text)
      : this()
    {
      this.Text = text;
      _visible = true;
    }

    public MyListViewItem(string text, MyListViewGroup group) : this()
    {     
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
    private const int LVM_GETHEADER = LVM_FIRST + 31;

    // Fields that are needed for Sorting Arrows
    private const int HDM_FIRST = 0x1200;
    private const int HDM_GETITEM = HDM_FIRST + 11;
    private const int HDM_SETITEM = HDM_FIRST + 12;

    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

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
      IntPtr columnHeader = MyListViewExtensions.SendMessage(listViewControl.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

      for (int columnNumber = 0; columnNumber <= listViewControl.Columns.Count - 1; columnNumber++)
      {
        IntPtr columnPtr = new IntPtr(columnNumber);
        HDITEM item = new HDITEM
        {
          mask = HDITEM.Mask.Format
        };

        if (SendMessage(columnHeader, HDM_GETITEM, columnPtr, ref item) == IntPtr.Zero)
          throw new Win32Exception();

        if (order != SortOrder.None && columnNumber == columnIndex)
        {
          switch (order)
          {
            case SortOrder.Ascending:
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
