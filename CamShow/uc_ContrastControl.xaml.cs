/*
 * A user control that stores itself in GlobalHelper when constructed and sets its button's
 * DataContext to the shared main view model when that button loads. Its two click handlers set the
 * static TransformBehavior.Locked flag.
 */
using System.Windows;
using System.Windows.Controls;
using CamShow.CustomButtons;
using LanleVel.Controls.Transforms.Behaviors;
namespace CamShow
{
    /// <summary>
    /// uc_ContrastControl.xaml 的交互逻辑
    /// </summary>
    public partial class uc_ContrastControl : UserControl
    {
        public uc_ContrastControl()
        {
            InitializeComponent();
            // Each new instance replaces the one stored earlier in this global field.
            GlobalHelper._ucContrastControl = this;
        }

        private void UserControlButton_Loaded(object sender, RoutedEventArgs e)
        {


            UserControlButton.DataContext = GlobalHelper.MainViewModel;
        }
        private void unlocking_Button_Click(object sender, RoutedEventArgs e)
        {

            // Locked is reached through the type name, so this setting is shared, not held per
            // control.
            TransformBehavior.Locked = false;
        }

        private void locking_Button_Click(object sender, RoutedEventArgs e)
        {
            TransformBehavior.Locked = true;
        }
    }
}
