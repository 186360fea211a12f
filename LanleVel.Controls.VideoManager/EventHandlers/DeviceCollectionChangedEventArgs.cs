/*
 * Event argument and delegate types for device-list, video-start and resolution events. The
 * device-list argument carries no data, so handlers must read the device collection again
 * themselves.
 */
using System;

namespace LanleVel.Controls.VideoManager.EventHandlers
{
    /// <summary>
    /// 设备集合重新加载之后
    /// </summary>
    public class DeviceCollectionChangedEventArgs : EventArgs
    {
    }

    public delegate void VideoStartedHandler(object sender, VideoStartEventArgs e);

    public delegate void ResolutionChangedHandler(object sender, ResolutionChangedEventArgs e);

    public delegate void DeviceCollectionChangedHandler(object sender, DeviceCollectionChangedEventArgs e);
}
