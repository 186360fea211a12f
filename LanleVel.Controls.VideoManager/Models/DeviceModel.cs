/*
 * Describes one video device, passing its key to BaseViewModel. All other values are plain
 * auto-properties that raise no change notification.
 */
using LanleVel.Controls.VideoManager.BaseViewModels;

namespace LanleVel.Controls.VideoManager.Models
{
    public class DeviceModel : BaseViewModel
    {

        public DeviceModel(int key, string name, string tool, DeviceType type, string vid, string pid)
           : base(key)
        {
            this.DeviceName = name;
            this.ToolDeviceName = tool;
            this.DeviceType = type;
            this.VID = vid;
            this.PID = pid;
        }

        /// <summary>
        /// Uses key 0 and leaves every other property at its default, so the strings stay null.
        /// </summary>
        public DeviceModel()
            : base(0)
        { }


        public string DeviceName { get; set; }

        public string ToolDeviceName { get; set; }

        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Neither constructor sets this, so it stays false until assigned.
        /// </summary>
        public bool CanFocus { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public string VID { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public string PID { get; set; }

    }
}
