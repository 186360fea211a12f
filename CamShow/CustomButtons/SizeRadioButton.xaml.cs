/*
 * Adds a double Size dependency property, registered with a default of 10.0, to a WPF RadioButton
 * so that XAML styles and bindings can set a size for each button.
 */
namespace CamShow.CustomButtons
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class SizeRadioButton : RadioButton
    {
        public static readonly DependencyProperty SizeProperty;

        static SizeRadioButton()
        {
            //注册自定义属性Size
            SizeProperty = DependencyProperty.Register("Size", typeof(double), typeof(SizeRadioButton),
                new UIPropertyMetadata(10.0));
        }

        public SizeRadioButton()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// CLR wrapper over SizeProperty. Bindings and styles work through the registered property,
        /// not through this getter and setter.
        /// </summary>
        public double Size
        {
            get { return (double)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }
    }
}
