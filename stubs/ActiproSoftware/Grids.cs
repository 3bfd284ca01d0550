// Stand-in for the control suite's tree list box, with only the members that
// DragDropTreeItemAdapter uses. It is a WPF ListBox whose tree has one level: the root item and
// the items that the list box holds.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Grids
{
    /// <summary>
    /// Where a dragged item goes relative to the target item; 0 is no drop.
    /// </summary>
    public enum TreeItemDropArea
    {
        Before = 1,
        On = 2,
        After = 3,
    }

    public class TreeListBox : ListBox
    {
        public object RootItem { get; set; }

        public TreeItemNavigator GetItemNavigator(object item) => new TreeItemNavigator(this, item);

        public IDisposable CreateSelectionBatch() => new SelectionBatch();

        public void FocusItem(object item) => (this.ItemContainerGenerator.ContainerFromItem(item) as UIElement)?.Focus();

        protected override DependencyObject GetContainerForItemOverride() => new TreeListBoxItem();

        private sealed class SelectionBatch : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }

    public class TreeListBoxItem : ListBoxItem
    {
    }

    public class TreeItemNavigator
    {
        private readonly TreeListBox treeListBox;

        public TreeItemNavigator(TreeListBox treeListBox, object item)
        {
            this.treeListBox = treeListBox;
            this.CurrentItem = item;
        }

        public object CurrentItem { get; private set; }

        /// <summary>
        /// Moves to the nearest item that holds both the current item and the given one.
        /// </summary>
        public bool GoToCommonAncestor(object item)
        {
            if (!Equals(item, this.CurrentItem))
                this.CurrentItem = this.treeListBox.RootItem;
            return this.CurrentItem != null;
        }
    }

    public abstract class TreeListBoxItemAdapter
    {
        public abstract DragDropEffects InitializeDataObject(TreeListBox sourceControl, IDataObject dataObject, IEnumerable<object> items);

        public abstract TreeItemDropArea OnDragOver(DragEventArgs e, TreeListBox targetControl, object targetItem, TreeItemDropArea dropArea);

        public abstract void OnDrop(DragEventArgs e, TreeListBox targetControl, object targetItem, TreeItemDropArea dropArea);
    }
}
