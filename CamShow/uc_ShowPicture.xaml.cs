/*
 * A picture view bound to the shared video controller, which must already exist when the view is
 * built.
 */
using System.Windows.Controls;

namespace CamShow
{
    /// <summary>
    /// 对比图片：拖动、缩放（未锁定时）
    /// </summary>
    public partial class uc_ShowPicture : UserControl
    {
        public uc_ShowPicture()
        {
            InitializeComponent();
            DataContext = GlobalHelper.VideoControl;
        }
    }
}
