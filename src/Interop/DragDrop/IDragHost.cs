using System.Windows.Input;

namespace ManagedUI.Interop.DragDrop
{
    /// <summary>
    /// View model of a control that items are dragged from. DragInitializeCommand receives a
    /// <see cref="DragInitializeArgs"/> and sets the effects that the drag allows.
    /// </summary>
    public interface IDragHost
    {
        ICommand DragInitializeCommand { get; }
    }
}
