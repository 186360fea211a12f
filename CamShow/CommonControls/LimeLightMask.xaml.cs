/*
 * Makes a spotlight-style mask. Once the control is loaded, it sizes a rectangle shape and a
 * fixed-radius ellipse from the control's actual size. A left-button press, or a drag with the
 * left button held, then moves P by writing Canvas.Left and Canvas.Top from the pointer position
 * in C.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CamShow.CommonControls
{
    /// <summary>
    /// 聚光灯蒙板
    /// </summary>
    public partial class LimeLightMask : UserControl
    {
        /// <summary>
        /// Used as the radius on both axes, so the ellipse is a circle 250 units across.
        /// </summary>
        private const double ELLIPSESIZE = 125;
        private double halfWidth = 0;
        private double halfHeight = 0;

        public LimeLightMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sizes are read only once, here. The mouse handlers use the stored halves, which stay
        /// 0 until Loaded runs and do not change on resize. For an 800x600 control the rectangle
        /// spans -400..1200 by -300..900, half a control past each edge, and the ellipse centre is
        /// (400, 300).
        /// </summary>
        private void UC_Loaded(object sender, RoutedEventArgs e)
        {
            double actualWidth = this.ActualWidth;
            double actualHeight = this.ActualHeight;
            halfWidth = actualWidth / 2;
            halfHeight = actualHeight / 2;
            RectangleShape.Rect = new Rect(-halfWidth, -halfHeight, 2 * actualWidth, 2 * actualHeight);
            EllipseShape.Center = new Point(halfWidth, halfHeight);
            EllipseShape.RadiusX = ELLIPSESIZE;
            EllipseShape.RadiusY = ELLIPSESIZE;
        }

        /// <summary>
        /// Subtracting the half size puts the local point (halfWidth, halfHeight) under the
        /// pointer: for an 800x600 control, a press at (500, 200) gives Left 100 and Top -100.
        /// </summary>
        private void MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point point = e.GetPosition(C);
            P.SetValue(Canvas.LeftProperty, point.X - halfWidth);
            P.SetValue(Canvas.TopProperty, point.Y - halfHeight);
        }

        private void MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                System.Windows.Point point = e.GetPosition(C);
                P.SetValue(Canvas.LeftProperty, point.X - halfWidth);
                P.SetValue(Canvas.TopProperty, point.Y - halfHeight);
            }
        }
    }
}
