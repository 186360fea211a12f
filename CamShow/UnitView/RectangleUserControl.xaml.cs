/*
 * Code-behind for RectangleUserControl. Its constructor only loads the layout declared in the XAML
 * through InitializeComponent.
 */
namespace CamShow.UnitView
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class RectangleUserControl : UserControl
    {
        public RectangleUserControl()
        {
            this.InitializeComponent();
        }
    }
}
