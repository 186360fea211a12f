/*
 * A Viewbox that rotates, zooms and fits its single child. Any change to ViewMode, Angle or Scale
 * reruns Update, which sets the stretch from ViewMode, puts the turn in the child's layout
 * transform and puts the zoom in its render transform.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LanleVel.Controls.Transforms.Models;

namespace LanleVel.Controls.Transforms
{
    /// <summary>
    /// 画面变换控制：旋转、缩放及实际大小/铺满显示其内容
    /// </summary>
    public class TransformController : Viewbox
    {
        /// <summary>
        /// UniformToFill is the default, so the content covers the whole box and may be cropped.
        /// </summary>
        public static readonly DependencyProperty ViewModeProperty = DependencyProperty.Register(
            "ViewMode", typeof(ViewMode), typeof(TransformController), new FrameworkPropertyMetadata(ViewMode.UniformToFill, OnTransformChanged));

        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register(
            "Angle", typeof(double), typeof(TransformController), new FrameworkPropertyMetadata(0d, OnTransformChanged));

        /// <summary>
        /// A scale never drops to 0 or below, where the picture would vanish or flip.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register(
            "Scale", typeof(double), typeof(TransformController), new FrameworkPropertyMetadata(1d, OnTransformChanged, (d, v) => Math.Max((double)v, MinScale)));

        /// <summary>
        /// Coercion clamps any smaller value to this, so setting Scale to 0 or -1 reads back as
        /// 0.02.
        /// </summary>
        private const double MinScale = 0.02;

        public TransformController()
        {
            // Child is still null in the constructor, so only the stretch is applied here; the
            // child's transforms are set on the first property change.
            Update();
        }

        public ViewMode ViewMode
        {
            get { return (ViewMode)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        public double Scale
        {
            get { return (double)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        /// <summary>
        /// Update rebuilds everything from the current values, so one change callback serves all
        /// three properties.
        /// </summary>
        private static void OnTransformChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TransformController)d).Update();
        }

        /// <summary>
        /// The turn is part of the layout, so a quarter turn is fitted anew; the scale zooms the
        /// fitted picture about its centre.
        /// </summary>
        private void Update()
        {
            // ActualSize maps to no stretch, so the child shows at its own size; the other mode
            // fills the box.
            Stretch = ViewMode == ViewMode.ActualSize ? Stretch.None : Stretch.UniformToFill;
            FrameworkElement child = Child as FrameworkElement;
            if (child == null)
            {
                return;
            }
            // The Viewbox fits the rotated bounds, so a 90-degree turn of a 400 by 300 picture is
            // fitted as 300 by 400.
            child.LayoutTransform = new RotateTransform(Angle);
            child.RenderTransformOrigin = new Point(0.5, 0.5);
            // Render scaling happens after the fit and about the centre, so at Scale 2 the fitted
            // picture doubles and its edges run past the box.
            child.RenderTransform = new ScaleTransform(Scale, Scale);
        }
    }
}
