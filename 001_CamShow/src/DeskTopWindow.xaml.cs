using System.Windows;

namespace CamShow
{
    /// <summary>
    /// 桌面模式：透明窗口上可拖动的工具栏
    /// </summary>
    public partial class DeskTopWindow : Window
    {
        public DeskTopWindow()
        {
            InitializeComponent();
            DataContext = GlobalHelper.MainViewModel;
        }

        /// <summary>
        /// 退出桌面模式
        /// </summary>
        private void btn_Back_Click(object sender, RoutedEventArgs e)
        {
            GlobalHelper._mw.btn_Desktop.IsChecked = false;
        }
    }
}
