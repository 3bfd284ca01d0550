/*
 * Sends drag and drop on a tree list box to the view models. When a drag starts, the dragged items
 * are stored in the data object under a fixed format key, and the source control's DataContext, if
 * it is an IDragHost, sets the allowed effects. While dragging over and when dropping, a
 * DragEventArgsEx carries the pointer's height within the target row as a fraction. The target
 * item, or the root item over empty space, runs DragOverCommand or DropCommand. The resulting
 * offset is then mapped to Before, After or On.
 */
namespace ManagedUI.Shared.DragDrop
{
    using ActiproSoftware.Windows.Controls.Grids;
    using ManagedUI.Interop.DragDrop;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Tree list box item adapter that forwards drag and drop operations to the
    /// <see cref="IDragHost"/> and <see cref="IDropTarget"/> view models.
    /// </summary>
    public abstract class DragDropTreeItemAdapter : TreeListBoxItemAdapter
    {
        public DragDropTreeItemAdapter()
        {
        }

        public override DragDropEffects InitializeDataObject(TreeListBox sourceControl, IDataObject dataObject, IEnumerable<object> items)
        {
            dataObject.SetData("{4D506B84-46C4-437B-B7B4-31C50F144DDD}", items);
            // The args wrap the data object, so the drag host's command sets AllowedEffects on it
            // before the value is returned.
            var dragInitEventArgs = new DragInitializeArgs(dataObject);
            (sourceControl.DataContext as IDragHost)?.DragInitializeCommand.Execute(dragInitEventArgs);
            return dragInitEventArgs.AllowedEffects;
        }

        /// <summary>
        /// Called while items are dragged over the tree; <see cref="IDropTarget.DragOverCommand"/> is called by this method.
        /// </summary>
        /// <param name="e">The event data.</param>
        /// <param name="targetControl">The target control.</param>
        /// <param name="targetItem">The target item.</param>
        /// <param name="dropArea">The current drop area.</param>
        /// <returns>
        /// The new drop area.
        /// </returns>
        public override TreeItemDropArea OnDragOver(DragEventArgs e, TreeListBox targetControl, object targetItem, TreeItemDropArea dropArea)
        {
            // Effects and Handled are set first, so every early return below refuses the drop.
            e.Effects = DragDropEffects.None;
            e.Handled = true;

            if (!e.Data.GetDataPresent("{4D506B84-46C4-437B-B7B4-31C50F144DDD}")) return 0;
            var dragEventArgsEx = CreateDragEventArgsEx(targetControl, targetItem, e);
            var dragItems = e.Data.GetData("{4D506B84-46C4-437B-B7B4-31C50F144DDD}") as IEnumerable<object>;
            var target = targetItem as IDropTarget;

            if (targetItem == null)
            {
                // Over empty space there is no row to measure, so a fixed midpoint offset is used
                // and the root item receives the drag.
                dragEventArgsEx.Offset = 0.5;
                target = targetControl.RootItem as IDropTarget;
                target.DragOverCommand.Execute(dragEventArgsEx);
                return ConvertOffsetToArea(dragEventArgsEx);
            }
            else
            if(target == null)
            {
                return 0;
            }
            else
            if (dragItems.Any(i => i == targetItem))
            {
                return 0;
            }

            // For each dragged item, if the common ancestor of target and item is the item itself,
            // the target lies inside that item's subtree. Such a drop is refused unless the item
            // is the root.
            foreach (var item in dragItems)
            {
                var navigator = targetControl.GetItemNavigator(target);
                if (navigator.GoToCommonAncestor(item))
                {
                    var commonAncestor = navigator.CurrentItem;
                    if (commonAncestor == item && commonAncestor != targetControl.RootItem)
                    {
                        dropArea = 0;
                        return 0;
                    }
                }
            }

            target?.DragOverCommand.Execute(dragEventArgsEx);
            // The area is read from the args after the view model's command has run.
            return ConvertOffsetToArea(dragEventArgsEx);
        }

        /// <summary>
        /// Called when an item is dropped.
        /// </summary>
        /// <param name="e">The event data.</param>
        /// <param name="targetControl">The target control.</param>
        /// <param name="targetItem">The target item.</param>
        /// <param name="dropArea">The drop area.</param>
        public override void OnDrop(DragEventArgs e, TreeListBox targetControl, object targetItem, TreeItemDropArea dropArea)
        {
            if (!e.Data.GetDataPresent("{4D506B84-46C4-437B-B7B4-31C50F144DDD}")) return;
            var dragEventArgsEx = CreateDragEventArgsEx(targetControl, targetItem, e);
            var target = targetItem as IDropTarget;
            // A drop on empty space goes to the root item at the same midpoint offset that
            // OnDragOver uses.
            if (targetItem == null)
            {
                target = targetControl.RootItem as IDropTarget;
                dragEventArgsEx.Offset = 0.5;
            }

            // The drop command runs inside a selection batch, and afterwards the selected item, if
            // there is one, gets focus.
            using (targetControl.CreateSelectionBatch())
            {
                target?.DropCommand.Execute(dragEventArgsEx);
                if (targetControl.SelectedItem != null)
                    targetControl.FocusItem(targetControl.SelectedItem);
            }
        }

        private DragEventArgsEx CreateDragEventArgsEx(TreeListBox treeListBox, object dropTarget, DragEventArgs e)
        {
            double? yOffset = default;
            if (dropTarget != null)
            {
                var targetContainer = treeListBox.ItemContainerGenerator.ContainerFromItem(dropTarget) as TreeListBoxItem;
                yOffset = CalculateOffset(targetContainer, e.GetPosition(targetContainer));
            }
            else yOffset = 0;

            return new DragEventArgsEx(e, yOffset);
        }

        private double? CalculateOffset(TreeListBoxItem element, Point location)
        {
            double? offset = default;
            double height = element.ActualHeight;

            // Positions outside the row's bounds give null. For example, with a row height of 20,
            // Y = 5 gives 0.25, and Y = 20 gives null because the upper bound is exclusive.
            if (location.X >= 0 && location.X < element.ActualWidth &&
                location.Y >= 0 && location.Y < height)
            {
                offset = location.Y / height;
            }
            return offset;
        }

        private TreeItemDropArea ConvertOffsetToArea(DragEventArgsEx args)
        {
            // A null offset means the pointer was outside the target row, so the zero drop area is
            // returned.
            if (args.Offset == null) return 0;

            if(args.IsBeforeTarget)
                return TreeItemDropArea.Before;
            
            if(args.IsAfterTarget)
                return TreeItemDropArea.After;
            
            return TreeItemDropArea.On;
        }
    }
}
