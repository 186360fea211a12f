/*
 * A separate window for desktop mode that shares the main view model, so pen and eraser choices
 * here change the same brush as the main window. Its back button unchecks the main window's
 * desktop toggle, whose Unchecked handler closes this window and shows the main one.
 */
using System.Windows;

namespace CamShow
{
    /// <summary>
    /// 桌面模式：透明窗口上的画板和可拖动的工具栏
    /// </summary>
    public partial class DeskTopWindow : Window
    {
        public DeskTopWindow()
        {
            InitializeComponent();
            DataContext = GlobalHelper.MainViewModel;
        }

        /// <summary>
        /// 颜色：用画笔书写
        /// </summary>
        private void btn_Color_Checked(object sender, RoutedEventArgs e)
        {
            GlobalHelper.MainViewModel.UsePen();
        }

        private void btn_Eraser_Checked(object sender, RoutedEventArgs e)
        {
            GlobalHelper.MainViewModel.UseEraser();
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
