/*
 * Only loads its XAML content; it has no behaviour of its own.
 */
namespace CamShow.UnitView
{
    using System.Windows.Controls;

    public partial class TriangleUserControl : UserControl
    {
        public TriangleUserControl()
        {
            this.InitializeComponent();
        }
    }
}
