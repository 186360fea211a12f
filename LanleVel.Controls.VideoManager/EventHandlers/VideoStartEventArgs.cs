/*
 * Event data carrying Width and Height integers to video-start handlers.
 */
using System;

namespace LanleVel.Controls.VideoManager.EventHandlers
{
    /// <summary>
    /// 视频开始之后
    /// </summary>
    public class VideoStartEventArgs : EventArgs
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }
}
