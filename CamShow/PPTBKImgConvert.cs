/*
 * WPF value converter that turns a button state number into a PPT background image. State 0 gives
 * the Normal image, 1 gives the Mouse image and 2 gives the Selected image.
 */
namespace CamShow
{
    using System;
    using System.Windows.Data;
    using System.Windows.Media.Imaging;


    /// <summary>
    ///将按钮状态转为背景图片
    /// </summary>
    [ValueConversion(typeof(int), typeof(BitmapImage))]
    class PPTBKImgConvert : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The Selected image is the default, so any value other than 0, 1 or 2 (for example 5
            // or -1) also shows it.
            BitmapImage btmp = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_PPT_Selected.png", UriKind.RelativeOrAbsolute));
            // Convert.ToInt32 accepts boxed numbers or numeric strings. A null value becomes 0, so
            // a null state shows the Normal image.
            int val = System.Convert.ToInt32(value);
            if (val == 0)
            {
                btmp = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_PPT_Normal.png", UriKind.RelativeOrAbsolute));
            }
            else if (val == 1)
            {
                btmp = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_PPT_Mouse.png", UriKind.RelativeOrAbsolute));
            }
            else if (val == 2)
            {
                btmp = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_PPT_Selected.png", UriKind.RelativeOrAbsolute));
            }
            return btmp;
        }


        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
