/*
 * Static slots through which windows, views and the view model reach each other without passing
 * references. MainWindow fills _mw, MainViewModel and VideoControl before InitializeComponent, and
 * uc_ShowPlatform sets _mpv in its constructor; a field read before anything assigns it is null.
 */
using CamShow.ViewModels;
using LanleVel.Controls.VideoManager;

namespace CamShow
{
    /// <summary>
    /// 全局对象：主窗口、各视图及其工具栏、视频控制器和主视图模型
    /// </summary>
    public static class GlobalHelper
    {
        /// <summary>
        /// 主窗口
        /// </summary>
        public static MainWindow _mw;

        /// <summary>
        /// 展台画面
        /// </summary>
        public static uc_ShowPlatform _mpv;

        /// <summary>
        /// 桌面模式窗口
        /// </summary>
        public static DeskTopWindow _wDeskTop;

        public static uc_PPT _mPPT;

        public static uc_PPTControl _ucPPTControl;

        public static uc_Contrast _ucContrast;

        public static uc_ContrastControl _ucContrastControl;

        public static uc_ShowPlatformControl _ucShowPlatformControl;

        public static uc_WhiteBoardControl WhiteBoardControl;

        /// <summary>
        /// 视频控制器工作区
        /// </summary>
        public static VideoControllerWorkspace VideoControl;

        public static MainViewModel MainViewModel;
    }
}
