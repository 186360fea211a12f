namespace CamShow.ViewModels
{
    /// <summary>
    /// 主视图模型：各面板绑定的画笔和布幔
    /// </summary>
    public class MainViewModel : BaseViewModel
    {
        public MainViewModel()
        {
            Brush = new CustomBrush();
            Mask = new MaskOpationModel();
        }

        /// <summary>
        /// 画笔
        /// </summary>
        public CustomBrush Brush { get; private set; }

        /// <summary>
        /// 布幔
        /// </summary>
        public MaskOpationModel Mask { get; private set; }
    }
}
