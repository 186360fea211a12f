namespace CamShow.InfomationModel
{
    /// <summary>
    /// 用户设置（settings.xml）
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// 保存路径
        /// </summary>
        public string CurrentRestorePath { get; set; }
    }
}
