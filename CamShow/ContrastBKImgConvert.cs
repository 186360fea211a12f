/*
 * Converts an integer button state from a binding into one of three contrast-button images stored
 * as application pack resources, for use in one-way bindings only.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CamShow
{
    [ValueConversion(typeof(int), typeof(BitmapImage))]
	class ContrastBKImgConvert : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Starts from the selected image, so any value other than 0 or 1, for example 5 or -1,
            // shows the selected image.
            BitmapImage bitmap = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Contrast_Selected.png", UriKind.RelativeOrAbsolute));
            // A null value converts to 0 and picks the normal image; a value that cannot become an
            // Int32, such as the string "abc", throws here.
            int type = System.Convert.ToInt32(value);
            if (type == 0)
            {
                bitmap = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Contrast_Normal.png", UriKind.RelativeOrAbsolute));
            }
            else if (type == 1)
            {
                bitmap = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Contrast_Mouse.png", UriKind.RelativeOrAbsolute));
            }
            else if(type==2)
            {
                bitmap = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Contrast_Selected.png", UriKind.RelativeOrAbsolute));
            }
            return bitmap;
        }

        /// <summary>
        /// Turning an image back into a state is not supported, so a two-way binding fails here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }

}
