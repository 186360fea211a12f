/*
 * Sizes the control named EditManager inside this bordered panel according to the shared
 * UI_Const.UIType setting: 0 picks the big brush width and gesture height, 1 the centre pair and 2
 * the small pair. The sizing runs once in the constructor and again when EditManager loads. Any
 * other UIType value leaves the XAML sizes unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using CamShow.Consts;
using CamShow.CustomButtons;

namespace CamShow.BrushAttributeUI
{
    public partial class GestureAttribute : Border
    {
        public GestureAttribute()
        {
            InitializeComponent();
            if (UI_Const.UIType == 0)
            {
                Updata(UI_Const.BIGBRUSHWIDTH, UI_Const.BIGGESTUREHEIGHT);
            }
            if (UI_Const.UIType == 1)
            {
                Updata(UI_Const.CENTREBRUSHWIDTH, UI_Const.CENTREGESTUREHEIGHT);
            }
            if (UI_Const.UIType == 2)
            {
                Updata(UI_Const.SMALLBRUSHWIDTH, UI_Const.SMALLGESTUREHEIGHT);
            }
        }

        /// <summary>
        /// Writes the given width and height onto EditManager; the returned true is ignored by both
        /// callers.
        /// </summary>
        private bool Updata(double width, double height)
        {
            EditManager.Width = width;
            EditManager.Height = height;
            return true;
        }

        /// <summary>
        /// Repeats the constructor's choice, so a UIType read at load time picks the size from the
        /// same three cases.
        /// </summary>
        private void EditManager_Loaded(object sender, RoutedEventArgs e)
        {
            if (UI_Const.UIType == 0)
            {
                Updata(UI_Const.BIGBRUSHWIDTH, UI_Const.BIGGESTUREHEIGHT);
            }
            if (UI_Const.UIType == 1)
            {
                Updata(UI_Const.CENTREBRUSHWIDTH, UI_Const.CENTREGESTUREHEIGHT);
            }
            if (UI_Const.UIType == 2)
            {
                Updata(UI_Const.SMALLBRUSHWIDTH, UI_Const.SMALLGESTUREHEIGHT);
            }
        }
    }
}
