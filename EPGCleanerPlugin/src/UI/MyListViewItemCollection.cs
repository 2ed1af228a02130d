using System.Collections.Generic;
using System.Windows.Forms;

namespace EPGCleanerPlugin.UI
{
    /// <summary>
    /// Items of a list view group, kept in sync with the virtual list of the owning list view.
    /// </summary>
    public class MyListViewItemCollection : List<MyListViewItem>
    {
        private MyListViewGroup _group;

        public MyListViewItemCollection(MyListViewGroup group)
        {
            _group = group.Parent;
        }

        /// <summary>
        /// Add an item to the group and show it in the list view, if the group is expanded.
        /// </summary>
        /// <param name="item"></param>
        public new void Add(MyListViewItem item)
        {
            // A duplicate is not stored twice, but the rest still runs, so adding it again
            // re-links it to the group and shows it if it is not already shown.
            if (!Contains(item))
            {
                base.Add(item);
            }
            item.Group = _group;

            // Without a list view only the collection and the item's group change.
            if (_group.ListView == null)
            {
                return;
            }

            MyListView listView = _group.ListView;
            if (!_group.IsCollapsed)
            {
                if (item.Visible || listView.ShowHiddenItems)
                {
                    // The cache holds group headers, spacers and items as rows; this check keeps
                    // an item from getting two rows.
                    if (!listView.VirtualListViewCache.Contains(item))
                    {
                        int groupIndex = listView.VirtualListViewCache.IndexOf(_group);
                        if (groupIndex >= 0)
                        {
                            // group already shown: add behind its last item
                            int lastIndex = listView.IndexOfLastItemInGroup(_group);
                            // When no last item is found the item is not shown and its ListView is
                            // left as it was.
                            if (lastIndex >= 0)
                            {
                                listView.VirtualListViewCache.Insert(lastIndex + 1, item);
                                item.ListView = listView;
                            }
                        }
                        else
                        {
                            // group not shown yet: add group header, spacer and item
                            int insertIndex = listView.GetInsertIndexForGroup(_group);
                            if (insertIndex >= 0)
                            {
                                // Row order is header, spacer, then the group's first item; Remove
                                // drops the header and spacer together.
                                listView.VirtualListViewCache.Insert(insertIndex, _group);
                                listView.VirtualListViewCache.Insert(insertIndex + 1, _group.Spacer);
                                listView.VirtualListViewCache.Insert(insertIndex + 2, item);
                                item.ListView = listView;
                            }
                        }
                        // The virtual list view asks for rows by index below VirtualListSize, so
                        // it must equal the cache count after each change.
                        listView.VirtualListSize = listView.VirtualListViewCache.Count;
                    }
                }
            }
        }

        /// <summary>
        /// Remove an item from the group and from the list view. The group is hidden when no visible item is left.
        /// </summary>
        /// <param name="item"></param>
        public new void Remove(MyListViewItem item)
        {
            if (Contains(item))
            {
                base.Remove(item);
            }
            // Cleared even for an item this collection did not hold.
            item.Group = null;

            if (_group.ListView == null)
            {
                return;
            }

            MyListView listView = _group.ListView;
            if (listView.VirtualListViewCache.Contains(item))
            {
                listView.VirtualListViewCache.Remove(item);
                item.ListView = null;
            }

            bool groupEmpty = true;
            // Runs after the removal above, so the removed item no longer counts; hidden items
            // count only while ShowHiddenItems is set.
            foreach (MyListViewItem groupItem in _group.Items)
            {
                if (groupItem.Visible || listView.ShowHiddenItems)
                {
                    groupEmpty = false;
                    break;
                }
            }

            if (groupEmpty && listView.VirtualListViewCache.Contains(_group))
            {
                listView.VirtualListViewCache.Remove(_group);
                listView.VirtualListViewCache.Remove(_group.Spacer);
            }
            listView.VirtualListSize = listView.VirtualListViewCache.Count;
        }

        public MyListViewGroup Group
        {
            get { return _group; }
        }

        public MyListView ListView
        {
            get { return _group.ListView; }
        }
    }
}
