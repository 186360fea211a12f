using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using CamShow.ViewModels;
using LanleVel.Controls.VideoManager;

namespace CamShow
{
    /// <summary>
    /// 主窗口：视图、工具栏、模式按钮和遮罩
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            GlobalHelper._mw = this;
            GlobalHelper.MainViewModel = new MainViewModel();
            GlobalHelper.VideoControl = new VideoControllerWorkspace();
            InitializeComponent();
            DataContext = GlobalHelper.MainViewModel;

            PenButton.Popup = (Popup)Resources["PenPopup"];
            EraserButton.Popup = (Popup)Resources["EraserPopup"];
            LimiLightButton.Popup = (Popup)Resources["LimeLightPopup"];
            MagnityButton.Popup = (Popup)Resources["MagnifyPopup"];
            CurtainMaskButton.Popup = (Popup)Resources["CurtainPopup"];

            btn_Platform.IsChecked = true;
            ArrowButton.IsChecked = true;
        }

        #region 属性
        /// <summary>
        /// 保存路径
        /// </summary>
        public string SavePath
        {
            get { return ((App)Application.Current).Settings.CurrentRestorePath; }
        }

        /// <summary>
        /// 录像、静态图、截图的状态
        /// </summary>
        public int VideotapeStillScreenshot { get; set; }
        #endregion

        #region 启动与退出
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            GlobalHelper.VideoControl.InitializeDeviceCollection();
        }

        private void Window_Closed(object sender, System.EventArgs e)
        {
            GlobalHelper.VideoControl.Dispose();
        }
        #endregion

        #region 模式切换
        /// <summary>
        /// 显示所选模式的视图和工具栏
        /// </summary>
        private void Mode_Checked(object sender, RoutedEventArgs e)
        {
            ShowPlatform.Visibility = ShowPlatformBar.Visibility = btn_Platform.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
            PPT.Visibility = PPTBar.Visibility = btn_PPT.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
            WhiteBoard.Visibility = WhiteBoardBar.Visibility = btn_WhiteBoard.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
            Contrast.Visibility = ContrastBar.Visibility = btn_Contrast.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
            ModeState_Changed(sender, e);
        }

        /// <summary>
        /// 按钮图片状态：0 默认，1 鼠标指向，2 选中
        /// </summary>
        private void ModeState_Changed(object sender, RoutedEventArgs e)
        {
            ToggleButton button = (ToggleButton)sender;
            button.Tag = button.IsChecked == true ? 2 : button.IsMouseOver ? 1 : 0;
        }

        private void btn_Desktop_Checked(object sender, RoutedEventArgs e)
        {
            ModeState_Changed(sender, e);
            GlobalHelper._wDeskTop = new DeskTopWindow();
            GlobalHelper._wDeskTop.Show();
            Hide();
        }

        private void btn_Desktop_Unchecked(object sender, RoutedEventArgs e)
        {
            ModeState_Changed(sender, e);
            GlobalHelper._wDeskTop.Close();
            Show();
        }

        /// <summary>
        /// 打开PPT：与PPT视图中的打开按钮相同
        /// </summary>
        private void Btn_Menu_First_Click(object sender, RoutedEventArgs e)
        {
            btn_PPT.IsChecked = true;
            PPT.borderNoneItems.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }

        /// <summary>
        /// 画板在PPT之上，滚轮翻页交给PPT视图
        /// </summary>
        private void IC_Board_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (PPT.Visibility == Visibility.Visible)
            {
                PPT.RaiseEvent(new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta) { RoutedEvent = UIElement.MouseWheelEvent });
            }
        }
        #endregion

        /// <summary>
        /// 指针：关闭遮罩，鼠标交还画板和画面
        /// </summary>
        private void ArrowButton_Checked(object sender, RoutedEventArgs e)
        {
            LimeLightMask.Visibility = Visibility.Collapsed;
            MagnifyMask.Visibility = Visibility.Collapsed;
            Curtain.Visibility = Visibility.Collapsed;
            IC_Board.IsHitTestVisible = true;
            GlobalHelper._mpv.PC.IsHitTestVisible = true;
        }
    }
}
