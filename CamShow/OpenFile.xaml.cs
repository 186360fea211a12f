using System.Diagnostics;
using System.Windows;

namespace CamShow
{
    /// <summary>
    /// 导出PDF之后：显示保存位置，可打开文件
    /// </summary>
    public partial class OpenFile : Window
    {
        public OpenFile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ToolTip holds the whole path; the text may be shortened.
        /// </summary>
        private void btn_Open_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(OpenFileLTxt.ToolTip.ToString());
            Close();
        }

        private void btn_Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
