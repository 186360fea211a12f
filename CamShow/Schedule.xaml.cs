/*
 * A small tip window driven by a flag. For the loading flag the OK button is collapsed, so the
 * caller must close the window; for any other value the OK button shows and closes the window.
 */
using System.Windows;

namespace CamShow
{
    /// <summary>
    /// 提示窗口的类型
    /// </summary>
    public static class ScheduleFlag
    {
        /// <summary>
        /// 进度提示：Show()显示，Hide()关闭
        /// </summary>
        public const int loading = 0;

        /// <summary>
        /// 信息提示：ShowDialog()显示，用户关闭
        /// </summary>
        public const int information = 3;
    }

    /// <summary>
    /// 提示窗口
    /// </summary>
    public partial class Schedule : Window
    {
        public Schedule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置提示文字；进度提示没有确定按钮
        /// </summary>
        public void SetTipText(string text, int flag)
        {
            TipText.Text = text;
            btn_OK.Visibility = flag == ScheduleFlag.loading ? Visibility.Collapsed : Visibility.Visible;
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
