/*
 * Chooses between unscaled display and a fill that keeps proportions, for TransformController.
 */
namespace LanleVel.Controls.Transforms.Models
{
    /// <summary>
    /// 画面显示方式：实际大小、铺满
    /// </summary>
    public enum ViewMode
    {
        ActualSize,
        UniformToFill
    }
}
