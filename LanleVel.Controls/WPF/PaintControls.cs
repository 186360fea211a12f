/*
 * A transparent InkCanvas layer for drawing over the content beneath it. The five brush dependency
 * properties share one change callback, and that callback rebuilds the drawing attributes, eraser
 * shape and editing mode from all the current values, so the order in which they are set does not
 * matter. InkMarks exposes the displayed strokes for saving and loading. Rotate turns the whole
 * layer about its centre, and ClearHighlighter removes only highlighter strokes.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using LanleVel.Controls.WPF.Models;

namespace LanleVel.Controls.WPF
{
    /// <summary>
    /// 画板：在画面上书写的墨迹层
    /// </summary>
    public class PaintControls : InkCanvas
    {
        public PaintControls()
        {
            // A transparent brush, unlike a null one, makes the whole surface take pen and mouse
            // input while still showing what lies underneath.
            Background = Brushes.Transparent;
            // Centre origin so that Rotate turns the layer about its middle rather than its
            // top-left corner.
            RenderTransformOrigin = new Point(0.5, 0.5);
        }

        #region 画笔
        /// <summary>
        /// The callback runs only when a value changes, so until then the InkCanvas keeps its own
        /// default attributes and mode.
        /// </summary>
        public static readonly DependencyProperty ShapeTypeProperty = DependencyProperty.Register(
            "ShapeType", typeof(ShapeType), typeof(PaintControls), new FrameworkPropertyMetadata(ShapeType.DrawingPad, OnBrushChanged));

        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            "Color", typeof(Color), typeof(PaintControls), new FrameworkPropertyMetadata(Colors.Black, OnBrushChanged));

        /// <summary>
        /// Scaled by 255 into the colour's alpha byte in ApplyBrush, so values from 0 to 1 are
        /// expected.
        /// </summary>
        public static readonly DependencyProperty AlphaProperty = DependencyProperty.Register(
            "Alpha", typeof(double), typeof(PaintControls), new FrameworkPropertyMetadata(1d, OnBrushChanged));

        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
            "Size", typeof(double), typeof(PaintControls), new FrameworkPropertyMetadata(2d, OnBrushChanged));

        public static readonly DependencyProperty EraserSizeProperty = DependencyProperty.Register(
            "EraserSize", typeof(double), typeof(PaintControls), new FrameworkPropertyMetadata(2d, OnBrushChanged));

        /// <summary>
        /// 笔刷模式：橡皮按点或整笔擦除，其余为书写
        /// </summary>
        public ShapeType ShapeType
        {
            get { return (ShapeType)GetValue(ShapeTypeProperty); }
            set { SetValue(ShapeTypeProperty, value); }
        }

        /// <summary>
        /// 颜色（其透明度由Alpha决定）
        /// </summary>
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// 不透明度：0到1
        /// </summary>
        public double Alpha
        {
            get { return (double)GetValue(AlphaProperty); }
            set { SetValue(AlphaProperty, value); }
        }

        /// <summary>
        /// 线宽
        /// </summary>
        public double Size
        {
            get { return (double)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        /// <summary>
        /// 橡皮大小
        /// </summary>
        public double EraserSize
        {
            get { return (double)GetValue(EraserSizeProperty); }
            set { SetValue(EraserSizeProperty, value); }
        }

        /// <summary>
        /// One handler serves all five properties, because any single change re-applies the
        /// complete brush.
        /// </summary>
        private static void OnBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PaintControls)d).ApplyBrush();
        }

        /// <summary>
        /// A size of 0, which a brush holds before one is chosen, keeps the last width.
        /// </summary>
        private void ApplyBrush()
        {
            // Color is a struct, so this alters a copy and the Color property keeps its own alpha.
            Color color = Color;
            // The cast truncates the scaled value: 1 gives 255, and 0.5 gives 127.5, which becomes
            // 127.
            color.A = (byte)(255 * Alpha);
            DefaultDrawingAttributes.Color = color;
            if (Size > 0)
            {
                DefaultDrawingAttributes.Width = Size;
                DefaultDrawingAttributes.Height = Size;
            }
            // The same guard applies here: a zero or negative size leaves the previous eraser in
            // place, and a positive one gives a circle of that diameter.
            if (EraserSize > 0)
            {
                EraserShape = new EllipseStylusShape(EraserSize, EraserSize);
            }
            // Setting the mode anew makes a changed eraser shape take effect.
            EditingMode = InkCanvasEditingMode.None;
            // Any value other than the two erase modes, including shapes and arrows, becomes plain
            // freehand ink.
            switch (ShapeType)
            {
                case ShapeType.RoundErase:
                    EditingMode = InkCanvasEditingMode.EraseByPoint;
                    break;
                case ShapeType.StripErase:
                    EditingMode = InkCanvasEditingMode.EraseByStroke;
                    break;
                default:
                    EditingMode = InkCanvasEditingMode.Ink;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 显示的墨迹（保存、载入为.isf）
        /// </summary>
        public StrokeCollection InkMarks
        {
            // The getter and setter go straight to Strokes, so assigning replaces the displayed
            // ink, and later edits act on that same collection.
            get { return Strokes; }
            set { Strokes = value; }
        }

        private int rotate;
        /// <summary>
        /// 墨迹层随画面旋转的角度：0、90、180、270
        /// </summary>
        public int Rotate
        {
            get { return rotate; }
            set
            {
                // No range check is made: 450 turns the layer as far as 90 does, but Rotate then
                // reads back 450.
                rotate = value;
                RenderTransform = new RotateTransform(value);
            }
        }

        /// <summary>
        /// 清除荧光笔墨迹
        /// </summary>
        public void ClearHighlighter()
        {
            // The query is copied into a new collection before Remove runs, so the strokes are not
            // enumerated while InkMarks is being changed.
            InkMarks.Remove(new StrokeCollection(InkMarks.Where(s => s.DrawingAttributes.IsHighlighter)));
        }
    }
}
