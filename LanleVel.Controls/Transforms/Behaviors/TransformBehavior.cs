/*
 * Adds drag-to-move and wheel-to-zoom to any element by giving it its own scale-then-translate
 * transform and listening to its mouse events. A drag starts on left-button press, moves by the
 * pointer's change in window coordinates on each move, and ends on release. The static Locked flag
 * blocks starting a drag, moving and zooming on every attached element at once.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace LanleVel.Controls.Transforms.Behaviors
{
    /// <summary>
    /// 拖动和滚轮缩放图片；Locked为true时不响应
    /// </summary>
    public class TransformBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// 锁定所有图片
        /// </summary>
        public static bool Locked { get; set; }

        /// <summary>
        /// Scale is added to the group before translate, so the picture zooms about its centre and
        /// a drag moves it by exactly the pointer distance, whatever the zoom.
        /// </summary>
        private readonly TranslateTransform translate = new TranslateTransform();
        private readonly ScaleTransform scale = new ScaleTransform();
        private Point lastPosition;
        private bool isDragging;

        protected override void OnAttached()
        {
            base.OnAttached();
            TransformGroup group = new TransformGroup();
            group.Children.Add(scale);
            group.Children.Add(translate);
            AssociatedObject.RenderTransformOrigin = new Point(0.5, 0.5);
            // This replaces any RenderTransform the element already had.
            AssociatedObject.RenderTransform = group;
            AssociatedObject.MouseLeftButtonDown += OnMouseLeftButtonDown;
            AssociatedObject.MouseMove += OnMouseMove;
            AssociatedObject.MouseLeftButtonUp += OnMouseLeftButtonUp;
            AssociatedObject.MouseWheel += OnMouseWheel;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.MouseLeftButtonDown -= OnMouseLeftButtonDown;
            AssociatedObject.MouseMove -= OnMouseMove;
            AssociatedObject.MouseLeftButtonUp -= OnMouseLeftButtonUp;
            AssociatedObject.MouseWheel -= OnMouseWheel;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Locked)
            {
                return;
            }
            isDragging = true;
            // Positions are taken relative to the window (null), which does not move with the
            // picture, so the transform does not distort the deltas.
            lastPosition = e.GetPosition(null);
            // Capture keeps move and up events arriving even when the pointer leaves the element.
            AssociatedObject.CaptureMouse();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging || Locked)
            {
                return;
            }
            Point position = e.GetPosition(null);
            // Example: a pointer moving from (100,50) to (130,45) shifts the picture 30 right and
            // 5 up.
            translate.X += position.X - lastPosition.X;
            translate.Y += position.Y - lastPosition.Y;
            lastPosition = position;
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Release ends a drag even while Locked, so locking during a drag cannot leave the
            // element holding the mouse.
            isDragging = false;
            AssociatedObject.ReleaseMouseCapture();
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (Locked)
            {
                return;
            }
            // One wheel notch (120) zooms by a tenth, never below a tenth of the size.
            double factor = Math.Max(0.1, scale.ScaleX * (1 + e.Delta / 1200d));
            // X and Y share one factor, so the picture keeps its shape. Example: at 2.0, a notch
            // up gives 2.2 and a notch down gives 1.8.
            scale.ScaleX = factor;
            scale.ScaleY = factor;
        }
    }
}
