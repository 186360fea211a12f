/*
 * Sizes the eraser options border and its popup from the size mode in UI_Const.UIType, and opens
 * the popup when the pointer enters the point-eraser option. Each of the modes 0, 1 and 2 selects
 * its own BIG, CENTRE or SMALL pair of width and height constants for the border and another pair
 * for the popup. Any other UIType value matches no branch and leaves both elements at their XAML
 * sizes. The same selection runs in the constructor and again in border_Loaded, so the values read
 * at load time are the ones applied last.
 */
using System.Windows;
using System.Windows.Controls;

using System.Xml.Serialization;

namespace CamShow.BrushAttributeUI
{
    /// <summary>
    /// EraserAttribute.xaml の相互作用ロジック
    /// </summary>
    public partial class EraserAttribute : Border
    {
        public EraserAttribute()
        {
            // InitializeComponent must come first: border and EraserByPointPopup are created from
            // the XAML here, and calling Updata before it would hit null fields.
            this.InitializeComponent();

            // These are separate ifs, not else-if, but UIType can equal only one value at a time,
            // so at most one branch runs.
            if (CamShow.Consts.UI_Const.UIType == 0)
            {
                Updata(CamShow.Consts.UI_Const.BIGERASERWIDTH, CamShow.Consts.UI_Const.BIGERASERHEIGHT);
                UpdataPopup(CamShow.Consts.UI_Const.BIGESTYLEUPWIDTH, CamShow.Consts.UI_Const.BIGESTYLEUPHEIGHT);
            }
            if (CamShow.Consts.UI_Const.UIType == 1)
            {
                Updata(CamShow.Consts.UI_Const.CENTREERASERWIDTH, CamShow.Consts.UI_Const.CENTREERASERHEIGHT);
                UpdataPopup(CamShow.Consts.UI_Const.CENTREESTYLEUPWIDTH, CamShow.Consts.UI_Const.CENTREESTYLEUPHEIGHT);
            }
            if (CamShow.Consts.UI_Const.UIType == 2)
            {
                Updata(CamShow.Consts.UI_Const.SMALLERASERWIDTH, CamShow.Consts.UI_Const.SMALLERASERHEIGHT);
                UpdataPopup(CamShow.Consts.UI_Const.SMALLESTYLEUPWIDTH, CamShow.Consts.UI_Const.SMALLESTYLEUPHEIGHT);
            }
        }

        /// <summary>
        /// Writes the given size onto the XAML element named border; always returns true, and no
        /// caller reads the result.
        /// </summary>
        private bool Updata(double width, double height)
        {
            border.Width= width;
            border.Height= height;

            return true;
        }
        /// <summary>
        /// Same as Updata, but sizes the popup; also always returns true.
        /// </summary>
        private bool UpdataPopup(double width, double height)
        {
            EraserByPointPopup.Width= width;
            EraserByPointPopup.Height= height;
            return true;
        }
        /// <summary>
        /// Repeats the constructor's size selection when the border loads.
        /// </summary>
        private void border_Loaded(object sender, RoutedEventArgs e)
        {
            if (CamShow.Consts.UI_Const.UIType == 0)
            {
                Updata(CamShow.Consts.UI_Const.BIGERASERWIDTH, CamShow.Consts.UI_Const.BIGERASERHEIGHT);
                UpdataPopup(CamShow.Consts.UI_Const.BIGESTYLEUPWIDTH, CamShow.Consts.UI_Const.BIGESTYLEUPHEIGHT);
            }
            if (CamShow.Consts.UI_Const.UIType == 1)
            {
                Updata(CamShow.Consts.UI_Const.CENTREERASERWIDTH, CamShow.Consts.UI_Const.CENTREERASERHEIGHT);
                UpdataPopup(CamShow.Consts.UI_Const.CENTREESTYLEUPWIDTH, CamShow.Consts.UI_Const.CENTREESTYLEUPHEIGHT);
            }
            if (CamShow.Consts.UI_Const.UIType == 2)
            {
                Updata(CamShow.Consts.UI_Const.SMALLERASERWIDTH, CamShow.Consts.UI_Const.SMALLERASERHEIGHT);
                UpdataPopup(CamShow.Consts.UI_Const.SMALLESTYLEUPWIDTH, CamShow.Consts.UI_Const.SMALLESTYLEUPHEIGHT);
            }
        }


        private void EraserByPointOption_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Only opens the popup; this class never sets IsOpen back to false.
            EraserByPointPopup.IsOpen = true;
        }
       
    }
}
