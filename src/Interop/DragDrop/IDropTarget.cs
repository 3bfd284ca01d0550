using System.Windows.Input;

namespace ManagedUI.Interop.DragDrop
{
    /// <summary>
    /// View model of an item that dragged items can be dropped on. Both commands receive a
    /// <see cref="DragEventArgsEx"/>.
    /// </summary>
    public interface IDropTarget
    {
        ICommand DragOverCommand { get; }

        ICommand DropCommand { get; }
    }
}
