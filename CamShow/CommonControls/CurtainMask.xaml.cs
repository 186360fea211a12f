/*
 * Shows a resizable curtain along one edge of the control, picked by the CurtainMode dependency
 * property. Changing the mode hides all four splitters, areas and rows or columns, then opens one
 * side to 75% of the control's current size. Each side's splitter border handles mouse down, move
 * and up to drag that side's row or column. All four sides share one start position and one
 * starting size, so only one drag is tracked at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CamShow.CommonControls
{
    /// <summary>
    /// Interaction logic for CurtainMask.xaml
    /// </summary>
    public partial class CurtainMask : UserControl
    {
        public CurtainMask()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Default values do not invoke the callback, so the initial Top value does not run
        /// UpdateCurtainMode; the curtain layout is applied only after a value is set.
        /// </summary>
        public static readonly DependencyProperty CurtainModeProperty = DependencyProperty.Register("CurtainMode", typeof(CurtainMode), typeof(CurtainMask), new FrameworkPropertyMetadata(CurtainMode.Top, CurtainMask.CurtainModeChangedCallback));


        /// <summary>
        /// Collapsed size, in pixels, for the rows and columns of hidden sides.
        /// </summary>
        private const double MIN_SIZE = 0;

        public CurtainMode CurtainMode
        {
            get
            {
                return (CurtainMode)GetValue(CurtainModeProperty);
            }
            set
            {
                UpdateCurtainMode(value);
                SetValue(CurtainModeProperty, value);
            }
        }

        /// <summary>
        /// Mouse coordinate (X or Y, depending on the side) and row or column size, both captured
        /// on mouse down and used as the base for every move until the next mouse down.
        /// </summary>
        private double startPosition = 0;
        private double currentValue = 0;

        /// <summary>
        /// Fraction of ActualWidth or ActualHeight given to the open side when the mode changes.
        /// </summary>
        private const double RATE = 0.75;

        /// <summary>
        /// Routes values set through XAML, bindings or styles into the CLR setter so
        /// UpdateCurtainMode runs; the setter's SetValue then writes an equal value, which raises
        /// no further change.
        /// </summary>
        private static void CurtainModeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CurtainMask cm = d as CurtainMask;
            cm.CurtainMode = (CurtainMode)e.NewValue;
        }

        /// <summary>
        /// ActualWidth and ActualHeight are 0 before the first layout pass, so a mode set that
        /// early opens its side at size 0.
        /// </summary>
        private void UpdateCurtainMode(CurtainMode mode)
        {
            HiddenAll();
            switch (mode)
            {
                case CurtainMode.Left:
                    LeftSpliter.Visibility = Visibility.Visible;
                    LeftArea.Visibility = Visibility.Visible;
                    // Example: ActualWidth 800 gives a left column of 600 pixels.
                    LeftColumn.Width = new GridLength(this.ActualWidth * RATE);
                    break;
                case CurtainMode.Top:
                    TopSpliter.Visibility = Visibility.Visible;
                    TopArea.Visibility = Visibility.Visible;
                    TopRow.Height = new GridLength(this.ActualHeight * RATE);
                    break;
                case CurtainMode.Right:
                    RightSpliter.Visibility = Visibility.Visible;
                    RightArea.Visibility = Visibility.Visible;
                    RightColumn.Width = new GridLength(this.ActualWidth * RATE);
                    break;
                case CurtainMode.Bottom:
                    BottomSpliter.Visibility = Visibility.Visible;
                    BottomArea.Visibility = Visibility.Visible;
                    BottomRow.Height = new GridLength(this.ActualHeight * RATE);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Collapses every side, so after UpdateCurtainMode at most one side is visible and
        /// non-zero.
        /// </summary>
        private void HiddenAll()
        {
            LeftSpliter.Visibility = Visibility.Hidden;
            RightSpliter.Visibility = Visibility.Hidden;
            TopSpliter.Visibility = Visibility.Hidden;
            BottomSpliter.Visibility = Visibility.Hidden;

            LeftArea.Visibility = Visibility.Hidden;
            TopArea.Visibility = Visibility.Hidden;
            RightArea.Visibility = Visibility.Hidden;
            BottomArea.Visibility = Visibility.Hidden;

            TopRow.Height = new GridLength(MIN_SIZE);
            BottomRow.Height = new GridLength(MIN_SIZE);
            LeftColumn.Width = new GridLength(MIN_SIZE);
            RightColumn.Width = new GridLength(MIN_SIZE);

        }

        /// <summary>
        /// Clamps a dragged size to zero or more, mapping NaN to 0; there is no upper limit.
        /// </summary>
        private double CheckValue(double value) {
            if (Double.IsNaN(value) || value <= 0) return 0;
            return value;
        }

        //top
        private void TopMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are taken relative to this control, not the border, so they stay in one
            // frame while the border moves with the row.
            var p = e.GetPosition(this);
            startPosition = p.Y;
            currentValue = TopRow.Height.Value;
        }

        Border top;
        private void TopMouseMove(object sender, MouseEventArgs e)
        {
            // Moves without the left button held are ignored, so hovering changes nothing.
            if ((e.LeftButton == MouseButtonState.Pressed))
            {
                top = sender as Border;
                var p = e.GetPosition(this);
                var tempMousePosition = p.Y;
                // Dragging down grows the top row: start Y 100, height 300, mouse at 140 gives
                // 340; dragging up past the start by more than 300 gives 0.
                TopRow.Height = new GridLength(CheckValue(currentValue + (tempMousePosition - startPosition)));
                // Capturing keeps move events flowing to the border when the pointer leaves it
                // during a fast drag.
                top.CaptureMouse();
            }
        }
        private void TopMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releases capture on the last border dragged on this side; if no drag has moved yet
            // the field is null and nothing happens.
            if (top != null)
            {
                top.ReleaseMouseCapture();
            }
        }

        //right
        private void RightMouseDown(object sender, MouseButtonEventArgs e)
        {
            var p = e.GetPosition(this);
            startPosition = p.X;
            currentValue = RightColumn.Width.Value;
        }

        Border right;
        private void RightMouseMove(object sender, MouseEventArgs e)
        {
            if ((e.LeftButton == MouseButtonState.Pressed))
            {
                right = sender as Border;
                var p = e.GetPosition(this);
                var tempMousePosition = p.X;
                // The right column grows as the mouse moves left, so the delta is reversed: start
                // X 500, width 200, mouse at 450 gives 250.
                RightColumn.Width = new GridLength(CheckValue(currentValue + (startPosition - tempMousePosition)));
                right.CaptureMouse();
            }
        }
        private void RightMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (right != null)
            {
                right.ReleaseMouseCapture();
            }
        }

        //left
        private void LeftMouseDown(object sender, MouseButtonEventArgs e)
        {
            var p = e.GetPosition(this);
            startPosition = p.X;
            currentValue = LeftColumn.Width.Value;
        }
        Border left;
        private void LeftMouseMove(object sender, MouseEventArgs e)
        {
            if ((e.LeftButton == MouseButtonState.Pressed))
            {
                left = sender as Border;
                var p = e.GetPosition(this);
                var tempMousePosition = p.X;
                // Like the top row, the left column grows with the mouse delta: start X 50, width
                // 100, mouse at 80 gives 130.
                LeftColumn.Width = new GridLength(CheckValue(currentValue + (tempMousePosition - startPosition)));
                left.CaptureMouse();
            }
        }
        /// <summary>
        /// Counterpart to TopMouseUp for the left splitter.
        /// </summary>
        private void LefeMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (left != null)
            {
                left.ReleaseMouseCapture();
            }
        }

        //bottom
        private void BottomMouseDown(object sender, MouseButtonEventArgs e)
        {
            var p = e.GetPosition(this);
            startPosition = p.Y;
            currentValue = BottomRow.Height.Value;
        }
        Border bottom;
        private void BottomMouseMove(object sender, MouseEventArgs e)
        {
            if ((e.LeftButton == MouseButtonState.Pressed))
            {
                bottom = sender as Border;
                var p = e.GetPosition(this);
                var tempMousePosition = p.Y;
                // The bottom row grows as the mouse moves up: start Y 600, height 150, mouse at
                // 560 gives 190.
                BottomRow.Height = new GridLength(CheckValue(currentValue + (startPosition - tempMousePosition)));
                bottom.CaptureMouse();
            }
        }
        private void BottomMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releases capture on the bottom border once the button comes up.
            if (bottom != null)
            {
                bottom.ReleaseMouseCapture();
            }
        }
    }
}
