/*
 * A view with no code of its own beyond loading its XAML content.
 */
using System.Windows.Controls;

namespace CamShow.UnitView.BrushEraseView
{
    /// <summary>
    /// 整笔擦除的预览
    /// </summary>
    public partial class EStripUserControl : UserControl
    {
        public EStripUserControl()
        {
            InitializeComponent();
        }
    }
}
