/*
 * Declares a two-member enum naming line styles.
 */
namespace LanleVel.Controls.WPF.Models
{
    /// <summary>
    /// 线型：实线、虚线
    /// </summary>
    public enum LineType
    {
        /// <summary>
        /// Value 0, so an unset LineType defaults to Straight.
        /// </summary>
        Straight,
        Dashed
    }
}
