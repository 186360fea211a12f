/*
 * Sizes the four shape radio buttons of this border according to the global UI size mode, where
 * UIType 0, 1 and 2 select the big, centre and small constants. The sizing runs once in the
 * constructor and again when the border loads. Both Updata and UpdataPopup write Width and Height
 * of the same four buttons, so whichever runs second, UpdataPopup with the style sizes, sets the
 * final size. For a UIType other than 0, 1 or 2 nothing is set and the sizes from the markup stay.
 */
using System.Windows;
using System.Windows.Controls;
using CamShow.CustomButtons;

namespace CamShow.BrushAttributeUI
{
    /// <summary>
    /// MaskAttribute.xaml 的交互逻辑
    /// </summary>
    public partial class MaskAttribute : System.Windows.Controls.Border
    {
        /// <summary>
        /// InitializeComponent must run first, since it creates the shapeRadioButton fields that
        /// the sizing calls write to.
        /// </summary>
        public MaskAttribute()
        {
            InitializeComponent();

            // These are three separate ifs rather than a chain, but UIType has a single value, so
            // at most one branch runs.
            if (CamShow.Consts.UI_Const.UIType == 0)
            {
                Updata(Consts.UI_Const.BIGMASKWIDTH, Consts.UI_Const.BIGMASKHEIGHT);
                UpdataPopup(Consts.UI_Const.BIGMASKSTYLEWIDTH, Consts.UI_Const.BIGMASKSTYLEHEIGHT);
            }
            if (CamShow.Consts.UI_Const.UIType == 1)
            {
                Updata(Consts.UI_Const.CENTREMASKWIDTH, Consts.UI_Const.CENTREMASKHEIGHT);
                UpdataPopup(CamShow.Consts.UI_Const.CENTREMASKSTYLEWIDTH, Consts.UI_Const.CENTREMASKSTYLEHEIGHT);
            }
            if (CamShow.Consts.UI_Const.UIType == 2)
            {
                Updata(Consts.UI_Const.SMALLMASKWIDTH, Consts.UI_Const.SMALLMASKHEIGHT);
                UpdataPopup(Consts.UI_Const.SMALLMASKSTYLEWIDTH, Consts.UI_Const.SMALLMASKSTYLEHEIGHT);
            }
        }
        /// <summary>
        /// Gives all four buttons the same width and height; it always returns true and the callers
        /// ignore the result.
        /// </summary>
        private bool Updata(double width, double height)
        {
            this.shapeRadioButton1.Width = width;
            this.shapeRadioButton1.Height= height;
            this.shapeRadioButton2.Width = width;
            this.shapeRadioButton2.Height = height;
            this.shapeRadioButton3.Width = width;
            this.shapeRadioButton3.Height = height;
            this.shapeRadioButton4.Width = width;
            this.shapeRadioButton4.Height = height;
            return true;
        }

        /// <summary>
        /// Writes the same four buttons as Updata, so its values replace the ones Updata set just
        /// before.
        /// </summary>
        private bool UpdataPopup(double width, double height)
        {
            this.shapeRadioButton1.Width = width;
            this.shapeRadioButton1.Height = height;
            this.shapeRadioButton2.Width = width;
            this.shapeRadioButton2.Height = height;
            this.shapeRadioButton3.Width = width;
            this.shapeRadioButton3.Height = height;
            this.shapeRadioButton4.Width = width;
            this.shapeRadioButton4.Height = height;
            return true;
        }

        /// <summary>
        /// Reads UIType again at load time, so the sizes match its value at that moment rather than
        /// the value seen at construction.
        /// </summary>
        private void Border_Loaded(object sender, RoutedEventArgs e)
        {
            {
                if (CamShow.Consts.UI_Const.UIType == 0)
                {
                    Updata(Consts.UI_Const.BIGMASKWIDTH, Consts.UI_Const.BIGMASKHEIGHT);
                    UpdataPopup(Consts.UI_Const.BIGMASKSTYLEWIDTH, Consts.UI_Const.BIGMASKSTYLEHEIGHT);
                }
                if (CamShow.Consts.UI_Const.UIType == 1)
                {
                    Updata(Consts.UI_Const.CENTREMASKWIDTH, Consts.UI_Const.CENTREMASKHEIGHT);
                    UpdataPopup(CamShow.Consts.UI_Const.CENTREMASKSTYLEWIDTH, Consts.UI_Const.CENTREMASKSTYLEHEIGHT);
                }
                if (CamShow.Consts.UI_Const.UIType == 2)
                {
                    Updata(Consts.UI_Const.SMALLMASKWIDTH, Consts.UI_Const.SMALLMASKHEIGHT);
                    UpdataPopup(Consts.UI_Const.SMALLMASKSTYLEWIDTH, Consts.UI_Const.SMALLMASKSTYLEHEIGHT);
                }
            }
        }
    }
}
