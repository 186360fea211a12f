/*
 * Sizes the EditManager1 element inside this Border from the UI_Const pair that matches
 * UI_Const.UIType: 0 uses the BIG pair, 1 the CENTRE pair and 2 the SMALL pair, and any other
 * value leaves its size unchanged. The constructor applies this once, and EditManager1_Loaded
 * applies the same choice again.
 */
using System.Windows;
using System.Windows.Controls;
using CamShow.Consts;


namespace CamShow.BrushAttributeUI
{
    public partial class ShapeAttribute : Border
    {

        public ShapeAttribute()
        {
            InitializeComponent();

            if (UI_Const.UIType == 0)
            {
                Updata(UI_Const.BIGBRUSHWIDTH, UI_Const.BIGBRUSHHEIGHT);
            }
            if (UI_Const.UIType == 1)
            {
                Updata(UI_Const.CENTREBRUSHWIDTH, UI_Const.CENTREBRUSHHEIGHT);

            }
            if (UI_Const.UIType == 2)
            {
                Updata(UI_Const.SMALLBRUSHWIDTH, UI_Const.SMALLBRUSHHEIGHT);
            }
        }

        #region 方法列表
        /// <summary>
        /// 改变UserControl工具条大小
        /// </summary>
        private bool Updata(double width, double height)
        {

            // Updata returns true in every case, and neither caller reads the result.
            EditManager1.Width = width;
            EditManager1.Height = height;
            return true;
        }
        #endregion

        /// <summary>
        /// Reads UIType again when this handler runs, so a value set after construction still takes
        /// effect.
        /// </summary>
        private void EditManager1_Loaded(object sender, RoutedEventArgs e)
        {
            if (UI_Const.UIType == 0)
            {
                Updata(UI_Const.BIGBRUSHWIDTH, UI_Const.BIGBRUSHHEIGHT);
            }
            if (UI_Const.UIType == 1)
            {
                Updata(UI_Const.CENTREBRUSHWIDTH, UI_Const.CENTREBRUSHHEIGHT);

            }
            if (UI_Const.UIType == 2)
            {
                Updata(UI_Const.SMALLBRUSHWIDTH, UI_Const.SMALLBRUSHHEIGHT);
            }
        }



    }
}
