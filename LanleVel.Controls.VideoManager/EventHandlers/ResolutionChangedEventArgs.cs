using System;

namespace LanleVel.Controls.VideoManager.EventHandlers
{
    /// <summary>
    /// 在视频预览过程中用户可能会调整视频的分辨率，这时就需要重新加载过。
    /// </summary>
    public class ResolutionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 实际宽度
        /// </summary>
        public int RealWidth { get; set; }

        /// <summary>
        /// 实际高度
        /// </summary>
        public int RealHeight { get; set; }
    }
}
