using System.Windows;

namespace ManagedUI.Interop.DragDrop
{
    /// <summary>
    /// Arguments of <see cref="IDragHost.DragInitializeCommand"/>: the data object of the drag and
    /// the effects that the command allows. No effect is allowed until the command sets one.
    /// </summary>
    public class DragInitializeArgs
    {
        public DragInitializeArgs(IDataObject data)
        {
            this.Data = data;
        }

        public IDataObject Data { get; }

        public DragDropEffects AllowedEffects { get; set; }
    }
}
