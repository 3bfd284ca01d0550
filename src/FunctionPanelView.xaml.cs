/*
 * Code-behind for a WPF user control; its constructor only loads the control's XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace ManagedUI.Shared
{
    public partial class FunctionPanelView : UserControl
    {
        #region Constructors

        public FunctionPanelView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
