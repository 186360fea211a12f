/*
 * Code-behind for a RadioButton subclass whose appearance comes from its XAML markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace CamShow.CustomButtons
{
    public partial class ColorButton: RadioButton
    {
        public ColorButton()
        {
            InitializeComponent();
        }
    }
}
