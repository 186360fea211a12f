/*
 * Lets an element be dragged with the left mouse button inside its parent Canvas by rewriting
 * Canvas.Left and Canvas.Top. A press records where on the element it was grabbed and captures the
 * mouse. Each move then places the element so that the grab point stays under the pointer, and
 * release ends the capture. The horizontal and vertical limits are checked separately, so a move
 * that would cross one edge still applies along the other axis.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;

namespace CamShow.CommonControls
{
    public class DragBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Looked up from the visual parent on the first press and reused for every later drag.
        /// </summary>
        Canvas canvas = null;
        Point mouseOffset;
        bool isDragging = false;


        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseLeftButtonDown += AssociatedObjectMouseLeftButtonDown;
            AssociatedObject.MouseMove += AssociatedObjectMouseMove;
            AssociatedObject.MouseLeftButtonUp += AssociatedObjectMouseLeftButtonUp;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.MouseLeftButtonDown -= AssociatedObjectMouseLeftButtonDown;
            AssociatedObject.MouseMove -= AssociatedObjectMouseMove;
            AssociatedObject.MouseLeftButtonUp -= AssociatedObjectMouseLeftButtonUp;
        }

        //鼠标左击事件
        void AssociatedObjectMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            canvas = canvas ??
                VisualTreeHelper.GetParent(AssociatedObject) as Canvas;
            isDragging = true;
            // Grab point in the element's own coordinates, for example (10,5) when pressed 10 px
            // from its left edge.
            mouseOffset = e.GetPosition(AssociatedObject);
            // Capturing keeps move and up events coming to the element even when the pointer
            // outruns it.
            AssociatedObject.CaptureMouse();
            AssociatedObject.Cursor = Cursors.SizeAll;
        }
        //鼠标移动事件
        void AssociatedObjectMouseMove(object sender, MouseEventArgs e)
        {
            // Moves only count while a drag has started and the left button is still down.
            if (isDragging && e.LeftButton == MouseButtonState.Pressed)
            {
                Point currentPoint = e.GetPosition(canvas);
                // Pointer at (200,150) on the canvas with a grab offset of (10,5) gives left 190
                // and top 145.
                double left = currentPoint.X - this.mouseOffset.X;
                double top = currentPoint.Y - this.mouseOffset.Y;
                if (AreaDetectX(left))
                    AssociatedObject.SetValue(Canvas.LeftProperty, left);
                if (AreaDetectY(top))
                    AssociatedObject.SetValue(Canvas.TopProperty, top);
            }
        }
        //移出X轴此范围，返回 false
        private bool AreaDetectX(double x)
        {
            double Width = AssociatedObject.ActualWidth;
            // Accepts 0 <= x < canvas width minus element width; with a 400 px canvas and a 100 px
            // element, 299 passes and 300 fails. A failing value leaves the element where it was
            // rather than snapping it to the edge.
            if (x < 0 || x + Width >= canvas.ActualWidth)
            {
                return false;
            }
            return true;
        }

        //移出y轴此范围，返回 false
        private bool AreaDetectY(double y)
        {
            double Height = AssociatedObject.ActualHeight;
            if (y < 0 || y + Height >= canvas.ActualHeight)
            {
                return false;
            }
            return true;
        }

        //鼠标左键释放事件
        void AssociatedObjectMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releases only what a press captured, so an up event without a drag does nothing.
            if (isDragging)
            {
                AssociatedObject.ReleaseMouseCapture();
                AssociatedObject.Cursor = Cursors.Arrow;
                isDragging = false;
            }
        }
    }
}
