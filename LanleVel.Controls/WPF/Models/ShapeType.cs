/*
 * Brush modes for PaintControls; only the two erase values change its editing mode, all others
 * draw ink.
 */
namespace LanleVel.Controls.WPF.Models
{
    /// <summary>
    /// 笔刷模式：线、手绘、橡皮和形状
    /// </summary>
    public enum ShapeType
    {
        SingleStriker,
        Arrows,
        DrawingPad,
        RoundErase,
        StripErase,
        Elliplse,
        Rectangle,
        Triangle,
        Round
    }
}
