using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;

namespace LanleVel.Controls.WPF
{
    /// <summary>
    /// 画板：在画面上书写的墨迹层
    /// </summary>
    public class PaintControls : InkCanvas
    {
        public PaintControls()
        {
            Background = Brushes.Transparent;
            RenderTransformOrigin = new Point(0.5, 0.5);
        }

        /// <summary>
        /// 显示的墨迹（保存、载入为.isf）
        /// </summary>
        public StrokeCollection InkMarks
        {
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
                rotate = value;
                RenderTransform = new RotateTransform(value);
            }
        }

        /// <summary>
        /// 清除荧光笔墨迹
        /// </summary>
        public void ClearHighlighter()
        {
            InkMarks.Remove(new StrokeCollection(InkMarks.Where(s => s.DrawingAttributes.IsHighlighter)));
        }
    }
}
