/*
 * Draws an ink stroke as one dotted straight line from its first stylus point to its last, using
 * the stroke's own color and width and skipping every point in between.
 */
using System.Linq;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using CamShow.UnitView;

namespace CamShow
{
      class DrawDotLine : Stroke
    {
        public DrawDotLine(StylusPointCollection spc)
            : base(spc)
        {
            this.StylusPoints = spc;
        }

        /// <summary>
        /// The dash pattern is measured in pen thicknesses: with a width of 3, each dash is 3 units
        /// long and each gap is 6.
        /// </summary>
        protected override void DrawCore(DrawingContext drawingContext, DrawingAttributes drawingAttributes)
        {
            SolidColorBrush colorBrush = new SolidColorBrush(drawingAttributes.Color);
            Point first = this.GetFirstPoint();
            Point last = this.GetLastPoint();

            Pen pen = new Pen();
            DoubleCollection dc = new DoubleCollection();
            dc.Add(1);
            dc.Add(2);
            DashStyle value = new DashStyle();
            value.Dashes = dc;
            pen.DashStyle = value;
            pen.Brush = colorBrush;
            pen.Thickness = drawingAttributes.Width;
            drawingContext.DrawLine(pen, first, last);
        }

        private Point GetFirstPoint()
        {
            // When the stroke has a single point, the first and last points are the same, so the
            // line has zero length.
            StylusPoint stylus = this.StylusPoints.First();
            return stylus.ToPoint();
        }

        private Point GetLastPoint()
        {
            StylusPoint stylus = this.StylusPoints.Last();
            return stylus.ToPoint();
        }
	}
}
