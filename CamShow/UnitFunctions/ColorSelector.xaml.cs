/*
 * Gives the seven color buttons one width and height chosen by the shared UI_Const.UIType setting:
 * 0 uses the big color sizes, 1 the centre ones and 2 the small ones. The constructor applies the
 * sizes and the panel's Loaded handler applies them again. With any other UIType value the buttons
 * keep their XAML sizes.
 */
using System.Windows;
using System.Windows.Controls;
using CamShow.Consts;
using CamShow.CustomButtons;

namespace CamShow.UnitFunctions
{
    public partial class ColorSelector : StackPanel
    {
        public ColorSelector()
        {
            InitializeComponent();
            if (UI_Const.UIType == 0)
            {
                Updata(UI_Const.BIGCOLORWIDTH, UI_Const.BIGCOLORHEIGHT);
            }
            if (UI_Const.UIType == 1)
            {
                Updata(UI_Const.CENTRECOLORWIDTH, UI_Const.CENTRECOLORHEIGHT);
            }
            if (UI_Const.UIType == 2)
            {
                Updata(UI_Const.SMALLCOLORWIDTH, UI_Const.SMALLCOLORHEIGHT);
            }
        }
        /// <summary>
        /// Sets the same width and height on colorButton1 to colorButton7 one by one; a button
        /// added to the XAML must be added here too to follow the UI type. The returned true is
        /// unused.
        /// </summary>
        private bool Updata(double width, double height)
        {
            colorButton1.Width = width;
            colorButton1.Height = height;

            colorButton2.Width = width;
            colorButton2.Height = height;

            colorButton3.Width = width;
            colorButton3.Height = height;

            colorButton4.Width = width;
            colorButton4.Height = height;

            colorButton5.Width = width;
            colorButton5.Height = height;

            colorButton6.Width = width;
            colorButton6.Height = height;

            colorButton7.Width = width;
            colorButton7.Height = height;
            return true;
        }

        /// <summary>
        /// Repeats the constructor's sizing once the panel has loaded, using the UIType value
        /// current at that moment.
        /// </summary>
        private void StackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            if (UI_Const.UIType == 0)
            {
                Updata(UI_Const.BIGCOLORWIDTH, UI_Const.BIGCOLORHEIGHT);
            }
            if (UI_Const.UIType == 1)
            {
                Updata(UI_Const.CENTRECOLORWIDTH, UI_Const.CENTRECOLORHEIGHT);
            }
            if (UI_Const.UIType == 2)
            {
                Updata(UI_Const.SMALLCOLORWIDTH, UI_Const.SMALLCOLORHEIGHT);
            }
        }
    }
}
