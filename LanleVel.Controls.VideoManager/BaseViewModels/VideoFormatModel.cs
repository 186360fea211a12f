/*
 * Pairs a video format name with its DeviceModel under the base Key.
 */
using LanleVel.Controls.VideoManager.BaseViewModels;
using LanleVel.Controls.VideoManager.Models;

namespace LanleVel.Controls.VideoManager.BaseViewModels
{
    public class VideoFormatModel : BaseViewModel
    {
        public VideoFormatModel(int key, string name, DeviceModel device) : base(key)
        {
            this.FormatName = name;
            this.Device = device;
        }

        /// <summary>
        /// Unlike Key, these properties raise no PropertyChanged.
        /// </summary>
        public DeviceModel Device { get; set; }

        public string FormatName { get; set; }
    }
}
