/*
 * A radio button that opens its attached Popup after a press-and-hold or right away on a
 * right-click. A left press checks the button and starts a BackgroundWorker that waits up to about
 * half a second. Releasing the mouse or leaving the button sets isCancel, and the completion
 * handler opens the popup only if neither happened. A right-button release picks whether the popup
 * opens below or above, based on where the desktop grid sits in the canvas. Unchecking the button
 * closes the popup, and the corner alignment property keeps four private visibility flags so that
 * exactly one is Visible.
 */
using CamShow.Model;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace CamShow.CustomButtons
{
    /// <summary>
    /// MCButton.xaml 的交互逻辑
    /// </summary>
    public partial class MCButton : RadioButton
    {
        /// <summary>
        /// Defaults to an empty string when nothing is assigned.
        /// </summary>
        public static readonly DependencyProperty SignNumberProperty = DependencyProperty.Register("SignNumber", typeof(string), typeof(MCButton), new FrameworkPropertyMetadata(string.Empty));
        public string SignNumber
        {
            get { return (string)GetValue(SignNumberProperty); }
            set { SetValue(SignNumberProperty, value); }
        }

        /// <summary>
        /// Defaults to DimGray.
        /// </summary>
        public static readonly DependencyProperty CornerColorProperty = DependencyProperty.Register("CornerColor", typeof(Color), typeof(MCButton), new FrameworkPropertyMetadata(Colors.DimGray));
        public Color CornerColor
        {
            get { return (Color)GetValue(CornerColorProperty); }
            set { SetValue(CornerColorProperty, value); }
        }

        /// <summary>
        /// Has no default value, and the press, right-click and uncheck handlers all dereference
        /// it, so it must be assigned before the user interacts with the button.
        /// </summary>
        public static readonly DependencyProperty PopupProperty = DependencyProperty.Register("Popup", typeof(Popup), typeof(MCButton), new FrameworkPropertyMetadata());
        public Popup Popup
        {
            get { return (Popup)GetValue(PopupProperty); }
            set { SetValue(PopupProperty, value); }
        }

        /// <summary>
        /// 垂直位置
        /// </summary>
        public static readonly DependencyProperty CornerVerticalAlignmentProperty =
            DependencyProperty.Register("CornerVerticalAlignment", typeof(CornerAlignment), typeof(MCButton), new FrameworkPropertyMetadata(CornerAlignment.BottomRight,
                (d, e) => ((MCButton)d).UpdateCornerAlignment((CornerAlignment)e.NewValue)));
        public CornerAlignment CornerVerticalAlignment
        {
            get { return (CornerAlignment)GetValue(CornerVerticalAlignmentProperty); }
            // The corner flags are updated here and again by the property's change callback, so
            // a value set from markup or a binding updates them too.
            set { UpdateCornerAlignment(value); SetValue(CornerVerticalAlignmentProperty, value); }
        }

        /// <summary>
        /// First hides every corner and then shows the one named, so at most one flag is Visible;
        /// for example, TopRight leaves only topRightVisibility as Visible. A value outside the
        /// four cases leaves all four flags Hidden.
        /// </summary>
        private void UpdateCornerAlignment(CornerAlignment alignment)
        {
            HideAllCorner();
            switch (alignment)
            {
                case CornerAlignment.TopLeft:
                    TopLeftVisibility = Visibility.Visible;
                    break;
                case CornerAlignment.TopRight:
                    TopRightVisibility = Visibility.Visible;
                    break;
                case CornerAlignment.BottomLeft:
                    BottomLeftVisibility = Visibility.Visible;
                    break;
                case CornerAlignment.BottomRight:
                    BottomRightVisibility = Visibility.Visible;
                    break;
            }
        }

        private void HideAllCorner()
        {
            TopLeftVisibility = Visibility.Hidden;
            TopRightVisibility = Visibility.Hidden;
            BottomLeftVisibility = Visibility.Hidden;
            BottomRightVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// Visibility.Visible is the enum's zero value, so until UpdateCornerAlignment runs, all
        /// four flags read Visible. The default BottomRight in the property metadata does not
        /// invoke the change callback.
        /// </summary>
        private Visibility topLeftVisibility;

        private Visibility TopLeftVisibility
        {
            get { return topLeftVisibility; }
            set { topLeftVisibility = value; }
        }

        private Visibility topRightVisibility;

        private Visibility TopRightVisibility
        {
            get { return topRightVisibility; }
            set { topRightVisibility = value; }
        }

        private Visibility bottomLeftVisibility;

        private Visibility BottomLeftVisibility
        {
            get { return bottomLeftVisibility; }
            set { bottomLeftVisibility = value; }
        }

        private Visibility bottomRightVisibility;

        private Visibility BottomRightVisibility
        {
            get { return bottomRightVisibility; }
            set { bottomRightVisibility = value; }
        }

        /// <summary>
        /// Shared between the UI-thread mouse handlers and the worker thread. Each press resets it,
        /// and a release or mouse leave sets it.
        /// </summary>
        private bool isCancel = false;
        public MCButton()
        {
            InitializeComponent();
        }

        private void UC_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            isCancel = false;
            IsChecked = true;//如果上一个控件已经触发了选中事件，直接把这个控件设置为选中，可以实现子菜单直接切换

            // RunWorkerAsync returns at once and WaitWork runs on a thread-pool thread. When the
            // worker is started from the UI thread, RunWorkerCompleted is raised back on that
            // thread.
            using (System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker())
            {
                worker.DoWork += new DoWorkEventHandler(WaitWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
                worker.RunWorkerAsync(e);
            }
        }

        private void UC_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            isCancel = true;
        }

        private void UC_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            isCancel = true;
        }

        /// <summary>
        /// Runs on the UI thread, so it may set Popup.IsOpen. A press held for the full wait opens
        /// the popup, while an earlier release does not.
        /// </summary>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!isCancel)
                Popup.IsOpen = true;
        }


        /// <summary>
        /// The loop runs 100 times at 5 ms each, for a wait of about 500 ms at most. isCancel is
        /// checked before every sleep, so a release ends the wait within about 5 ms.
        /// </summary>
        private void WaitWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < 100; i++)
            {
                if (isCancel) break;
                System.Threading.Thread.Sleep(5);
            }

            e.Result = e.Argument;
        }

        private void UC_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecked is a routed event, so an Unchecked raised by a control that is not an
            // MCButton and routed here is ignored and does not close the popup.
            if (e.OriginalSource is MCButton)
                Popup.IsOpen = false;

        }

        private void UC_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.IsChecked = true;
            // p is the origin of grid_deskTop expressed in the coordinates of the canvas, so myY
            // is the grid's top offset within the canvas.
            Point p = GlobalHelper._wDeskTop.grid_deskTop.TranslatePoint(new Point (0, 0), GlobalHelper._wDeskTop.can) ;
            double myY = p.Y;
            // The popup's parent must be a Label; moving its top margin shifts the point where the
            // popup is anchored.
            Label myLabel = this.Popup.Parent as Label;
            // The threshold depends on UIType: case 0 uses BIGBRUSHWIDTH, case 1 uses
            // CENTREBRUSHHEIGHT, and any other value uses SMALLBRUSHHEIGHT. If myY is below the
            // threshold, the label's top margin becomes the grid height and the popup opens below;
            // otherwise the margin is zero and the popup opens above.
            switch (CamShow.Consts.UI_Const.UIType)
            {
                case 0:
                     if (myY < CamShow.Consts.UI_Const.BIGBRUSHWIDTH)
                    {
                        myLabel.Margin = new Thickness(0, GlobalHelper._wDeskTop.grid_deskTop.Height, 0, 0);
                        this.Popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                    }
                     else
                    {
                        myLabel.Margin = new Thickness(0, 0, 0, 0);
                        this.Popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                    }
                     break;
                 case 1:
                     if (myY < CamShow.Consts.UI_Const.CENTREBRUSHHEIGHT)
                     {
                         myLabel.Margin = new Thickness(0, GlobalHelper._wDeskTop.grid_deskTop.Height, 0, 0);
                         this.Popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                     }
                     else
                     {
                         myLabel.Margin = new Thickness(0, 0, 0, 0);
                         this.Popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                     }
                     break;
                 default:
                      if (myY < CamShow.Consts.UI_Const.SMALLBRUSHHEIGHT)
                        {
                          myLabel.Margin = new Thickness(0, GlobalHelper._wDeskTop.grid_deskTop.Height, 0, 0);
                          this.Popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                      }
                      else
                     {
                        myLabel.Margin = new Thickness(0, 0, 0, 0);
                         this.Popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                      }
                      break;
            }
            // A right-click opens the popup right away, without the hold delay that a left press
            // uses.
            this.Popup.IsOpen = true;

        }
    }
}
