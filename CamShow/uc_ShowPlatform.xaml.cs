/*
 * Registers itself globally on construction and binds to the shared video controller, so that
 * controller must exist first.
 */
using System.Windows.Controls;

namespace CamShow
{
    /// <summary>
    /// 展台画面：显示视频控制器的视频帧
    /// </summary>
    public partial class uc_ShowPlatform : UserControl
    {
        public uc_ShowPlatform()
        {
            InitializeComponent();
            GlobalHelper._mpv = this;
            DataContext = GlobalHelper.VideoControl;
        }
    }
}
