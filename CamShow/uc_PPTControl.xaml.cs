/*
 * Slide navigation bar for the presentation. Each click first clears the highlighter marks on the
 * main window's IC_Board. It then asks the shared GlobalHelper._mPPT object to go to the first,
 * previous, next or last slide. The constructor stores this instance in GlobalHelper._ucPPTControl
 * so other code can reach it.
 */
namespace CamShow
{
    using System.Windows;
    using System.Windows.Controls;


    /// <summary>
    /// PPT控制栏
    /// </summary>
    public partial class uc_PPTControl : UserControl
    {
        public uc_PPTControl()
        {
            this.InitializeComponent();
            GlobalHelper._ucPPTControl = this;
            // All four buttons start disabled. Nothing in this class enables them again, so that
            // has to happen through the GlobalHelper reference.
            Btn_First.IsEnabled = false;
            Btn_Front.IsEnabled = false;
            Btn_Last.IsEnabled = false;
            Btn_Next.IsEnabled = false;
        }
        #region CNormalButtonEvents

        /// <summary>
        /// 上一张
        /// </summary>
        private void Btn_Front_Click(object sender, RoutedEventArgs e)
        {
            // Highlights are cleared before the slide changes, so marks drawn over one slide do
            // not stay visible on the next.
            GlobalHelper._mw.IC_Board.ClearHighlighter();
            GlobalHelper._mPPT.PPTFront();
        }

        /// <summary>
        /// 下一张
        /// </summary>
        private void Btn_Next_Click(object sender, RoutedEventArgs e)
        {
            GlobalHelper._mw.IC_Board.ClearHighlighter();
            GlobalHelper._mPPT.PPTNext();
        }

        /// <summary>
        /// 最后一张
        /// </summary>
        private void Btn_Last_Click(object sender, RoutedEventArgs e)
        {
            GlobalHelper._mw.IC_Board.ClearHighlighter();
            GlobalHelper._mPPT.PPTLast();
        }

        /// <summary>
        /// 第一张
        /// </summary>
        private void FirstClick(object sender, RoutedEventArgs e)
        {
            GlobalHelper._mw.IC_Board.ClearHighlighter();
            GlobalHelper._mPPT.PPTFirst();
        }
        #endregion
    }
}
