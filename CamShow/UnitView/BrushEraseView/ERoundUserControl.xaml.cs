/*
 * Code-behind for the round eraser preview control; the constructor only loads its XAML content,
 * and CustomBrush creates instances of it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CamShow.UnitView.BrushEraseView
{
    /// <summary>
    /// ERoundUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class ERoundUserControl : UserControl
    {
        public ERoundUserControl()
        {
            InitializeComponent();
        }
    }
}
