/*
 * Explicit values keep the numbers stable if members are reordered.
 */
namespace LanleVel.Controls.VideoManager.Models
{
    /// <summary>
    /// 设备类型：主头、副头、证件头
    /// </summary>
    public enum DeviceType
    {
        Main = 0,
        Deputy = 1,
        Certificate = 2
    }
}
