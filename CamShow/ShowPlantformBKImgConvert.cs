/*
 * Maps a numeric platform-button state to its background image for a one-way binding: 0 gives the
 * normal image, 1 the mouse-over image and 2 the selected image.
 */
using System;
using System.Windows.Media.Imaging;
using System.Windows.Data;

namespace CamShow
{
    /// <summary>
    /// 判断用户点击的平台来更换点中平台背景颜色
    /// </summary>
    [ValueConversion(typeof(Int32), typeof(BitmapImage))]
    class ShowPlantformBKImgConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The selected image is also the fallback, so any state other than 0, 1 or 2 shows it.
            // For those three values this first image is replaced.
            BitmapImage bmpImg = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Plat_Selected.png", UriKind.RelativeOrAbsolute));
            // Convert.ToInt32 turns a null value into 0, which gives the normal image, and it
            // throws on a value it cannot convert.
            Int32 state = System.Convert.ToInt32(value);
            if (state == 0)
            {
                bmpImg = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Plat_Normal.png", UriKind.RelativeOrAbsolute));//默认状态
            }
            else if (state == 1)
            {
                bmpImg = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Plat_Mouse.png", UriKind.RelativeOrAbsolute));//鼠标指向
            }
            else if (state == 2)
            {
                bmpImg = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Plat_Selected.png", UriKind.RelativeOrAbsolute));//被选中平台状态
            }

            return bmpImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only source-to-target conversion is provided.
            throw new NotSupportedException();
        }
    }
}
