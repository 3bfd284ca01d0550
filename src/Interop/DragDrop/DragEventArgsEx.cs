using System.Windows;

namespace ManagedUI.Interop.DragDrop
{
    /// <summary>
    /// Arguments of the <see cref="IDropTarget"/> commands: the drag event and where the pointer is
    /// on the target item, as a fraction of the item's height from its top.
    /// </summary>
    public class DragEventArgsEx
    {
        private readonly DragEventArgs args;

        public DragEventArgsEx(DragEventArgs args, double? offset)
        {
            this.args = args;
            this.Offset = offset;
        }

        /// <summary>
        /// Null when the pointer is outside the target item.
        /// </summary>
        public double? Offset { get; set; }

        /// <summary>
        /// The pointer is on the top quarter of the item.
        /// </summary>
        public bool IsBeforeTarget => this.Offset < 0.25;

        /// <summary>
        /// The pointer is on the bottom quarter of the item.
        /// </summary>
        public bool IsAfterTarget => this.Offset >= 0.75;

        public IDataObject Data => this.args.Data;

        /// <summary>
        /// The effect of the drop; it starts as None, which refuses the drop.
        /// </summary>
        public DragDropEffects Effects
        {
            get => this.args.Effects;
            set => this.args.Effects = value;
        }
    }
}
