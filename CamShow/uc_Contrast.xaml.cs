/*
 * Hosts one uc_ShowPicture inside grid_contrast and sizes it to match that grid. The constructor
 * stores this instance in GlobalHelper._ucContrast, and both sizing methods read the grid through
 * that static field, so they use whichever uc_Contrast was constructed last.
 */
using System.Windows;
using System.Windows.Controls;

namespace CamShow
{
    /// <summary>
    /// uc_Contrast.xaml 的交互逻辑
    /// </summary>
    public partial class uc_Contrast : UserControl
    {
        uc_ShowPicture _ucShowPictures = new uc_ShowPicture();
        public uc_Contrast()
        {
            InitializeComponent();
            GlobalHelper._ucContrast = this;
            grid_contrast.Children.Add(_ucShowPictures);
            this.Loaded += new RoutedEventHandler(uc_Contrast_Loaded);
        }

        void uc_Contrast_Loaded(object sender, RoutedEventArgs e)
        {
            // ActualHeight and ActualWidth hold the laid-out size by Loaded.
            _ucShowPictures.Height = GlobalHelper._ucContrast.grid_contrast.ActualHeight;
            _ucShowPictures.Width = GlobalHelper._ucContrast.grid_contrast.ActualWidth;
        }

        /// <summary>设置实际大小</summary>
        public void GetActualSize()
        {
            // Copies the grid's Height and Width properties rather than their Actual values, so if
            // they are unset (NaN) the child becomes auto-sized.
            _ucShowPictures.Height = GlobalHelper._ucContrast.grid_contrast.Height;
            _ucShowPictures.Width = GlobalHelper._ucContrast.grid_contrast.Width;
        }
    }
}
