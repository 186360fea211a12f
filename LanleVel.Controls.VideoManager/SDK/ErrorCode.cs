namespace LanleVel.Controls.VideoManager.SDK
{
    /// <summary>
    /// 相机SDK返回码；0表示成功
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// 尚未调用
        /// </summary>
        None = -1,
        SDK_Result_SUCCESS = 0,
        /// <summary>
        /// 相机未授权
        /// </summary>
        SDK_Result_LackAuthorized = 1,
        CAMERA_LICENSE_CODE = 2,
        NOTSUPPORT_CODE = 3
    }
}
