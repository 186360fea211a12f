/*
 * Handles application start-up and shut-down. On start it loads the configuration, reads the last
 * interface type, every panel and tool size and the watermark texts from lastsetting.xml into
 * static UI_Const fields, reads settings.xml into the Settings object and then merges the language
 * resource dictionaries. On exit it saves Settings, stores the current UI_Const.UIType and unloads
 * the last-setting file. The order matters: LastSettingHelper must be loaded before any ReadValue
 * call, and CfgHelper.Load must run before its language file name is copied for
 * LoadLanguagePackage. Settings is exposed through a public property, and whatever it holds at
 * exit is what gets saved.
 */
using CamShow.Helper;
using CamShow.InfomationModel;
using System;
using System.Windows;
using System.Security.Cryptography;
using System.IO.Ports;
using System.Threading;
using CamShow.Consts;
using LastSettingMananger;
using CamShow_Language;

namespace CamShow
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : IDisposable
    {
        /// <summary>
        /// 用户设置文件
        /// </summary>
        private const string SETTING_FILE_NAME = "settings.xml";

        /// <summary>
        /// 设置对象
        /// </summary>
        private Settings settings;

        /// <summary>
        /// 设置对象
        /// </summary>
        public Settings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        /// <summary>
        /// 保证当前应用程序唯一登陆
        /// </summary>
        private Mutex mutex;

        /// <summary>
        /// 退出提醒
        /// </summary>
        /// <param name="e"></param>
        protected override void OnExit(ExitEventArgs e)
        {
            // Settings are saved first; if the object is null, nothing is written and the old file
            // stays as it is.
            WriteSettings();
            // The UI type is stored as text. 0 and 1 are kept, and any other value becomes "2", so
            // a UIType of 5 is saved as "2" and read back as 2 at the next start.
            if (UI_Const.UIType == 0)
            {
                LastSettingHelper.WriteValue("CURSECLECT", "0");
            }
            else if(UI_Const.UIType == 1)
            {
                LastSettingHelper.WriteValue("CURSECLECT", "1");
            }
            else
            {
                LastSettingHelper.WriteValue("CURSECLECT", "2");
            }

            // Called last, because it writes lastsetting.xml back and the CURSECLECT value must
            // already be set in it.
            LastSettingHelper.UnloadLastSetting();
            // base.OnExit raises the Exit event; the process then ends at once with the
            // application's exit code.
            base.OnExit(e);
            System.Environment.Exit(e.ApplicationExitCode);
        }

        /// <summary>
        /// 检查是否是管理员身份运行
        /// </summary>
        private void CheckAdministrator()
        {
            // The relaunch below happens only when the current Windows account is not in the
            // built-in Administrators role.
            System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(identity);

            bool hasAdministrativeRight = principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            if (!hasAdministrativeRight)//判断当前登录用户是否为管理员
            {

                // Restarts the same executable, taken from the assembly's CodeBase, through the
                // shell with the runas verb, which asks Windows to elevate it.
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                startInfo.UseShellExecute = true;
                startInfo.Verb = "runas";
                // If elevation is refused or the start fails, the exception is dropped. Either way
                // this process then ends with exit code 0, so a non-administrator instance does
                // not continue.
                try
                {
                    System.Diagnostics.Process.Start(startInfo);
                }
                catch (Exception)
                {
                }
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// 启动时操作
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // Loads the configuration first, so StrLanguageXml holds the chosen language file
            // before LoadLanguagePackage reads Common.CurrentLanguageFile at the end of this
            // method.
            CfgHelper.Load();
            Common.CurrentLanguageFile = CfgHelper.StrLanguageXml;

            // lastsetting.xml lies in the folder of the executable, where UnloadLastSetting writes
            // it back, whatever the working directory.
            String exePath = AppDomain.CurrentDomain.BaseDirectory;
            // This must come before every ReadValue call below, since they all read from the
            // loaded file.
            LastSettingHelper.LoadLastSetting(exePath + "lastsetting.xml");

            // CURSECLECT holds the value OnExit writes: 0, 1 or 2.
            UI_Const.UIType = LastSettingHelper.ReadValue<int>("CURSECLECT");

            UI_Const.BIGWIDTH = LastSettingHelper.ReadValue<double>("BIGWIDTH");
            UI_Const.BIGHEIGHT = LastSettingHelper.ReadValue<double>("BIGHEIGHT");
            UI_Const.CENTREWIDTH = LastSettingHelper.ReadValue<double>("CENTREWIDTH");
            UI_Const.CENTREHEIGHT = LastSettingHelper.ReadValue<double>("CENTREHEIGHT");
            UI_Const.SMALLWIDTH = LastSettingHelper.ReadValue<double>("SMALLWIDTH");
            UI_Const.SMALLHEIGHT = LastSettingHelper.ReadValue<double>("SMALLHEIGHT");

            UI_Const.BIGGESTUREHEIGHT = LastSettingHelper.ReadValue<double>("BIGGESTUREHEIGHT");
            UI_Const.CENTREGESTUREHEIGHT = LastSettingHelper.ReadValue<double>("CENTREGESTUREHEIGHT");
            UI_Const.SMALLGESTUREHEIGHT = LastSettingHelper.ReadValue<double>("SMALLGESTUREHEIGHT");

            // The big brush size comes from the keys BRUSHWIDTH and BRUSHHEIGHT, without the BIG
            // prefix the other big sizes carry; any key renamed here must match the file.
            UI_Const.BIGBRUSHWIDTH = LastSettingHelper.ReadValue<double>("BRUSHWIDTH");
            UI_Const.BIGBRUSHHEIGHT = LastSettingHelper.ReadValue<double>("BRUSHHEIGHT");
            UI_Const.CENTREBRUSHWIDTH = LastSettingHelper.ReadValue<double>("CENTREBRUSHWIDTH");
            UI_Const.CENTREBRUSHHEIGHT = LastSettingHelper.ReadValue<double>("CENTREBRUSHHEIGHT");
            UI_Const.SMALLBRUSHWIDTH = LastSettingHelper.ReadValue<double>("SMALLBRUSHWIDTH");
            UI_Const.SMALLBRUSHHEIGHT = LastSettingHelper.ReadValue<double>("SMALLBRUSHHEIGHT");

            UI_Const.BIGSTYLEWIDTH = LastSettingHelper.ReadValue<double>("BIGSTYLEWIDTH");
            UI_Const.BIGSTYLEHEIGHT = LastSettingHelper.ReadValue<double>("BIGSTYLEHEIGHT");
            UI_Const.CENTRESTYLEWIDTH = LastSettingHelper.ReadValue<double>("CENTRESTYLEWIDTH");
            UI_Const.CENTRESTYLEHEIGHT = LastSettingHelper.ReadValue<double>("CENTRESTYLEHEIGHT");
            UI_Const.SMALLSTYLEWIDTH = LastSettingHelper.ReadValue<double>("SMALLSTYLEWIDTH");
            UI_Const.SMALLSTYLEHEIGHT = LastSettingHelper.ReadValue<double>("SMALLSTYLEHEIGHT");

            UI_Const.BIGCOLORWIDTH = LastSettingHelper.ReadValue<double>("BIGCOLORWIDTH");
            UI_Const.BIGCOLORHEIGHT = LastSettingHelper.ReadValue<double>("BIGCOLORHEIGHT");
            UI_Const.CENTRECOLORWIDTH = LastSettingHelper.ReadValue<double>("CENTRECOLORWIDTH");
            UI_Const.CENTRECOLORHEIGHT = LastSettingHelper.ReadValue<double>("CENTRECOLORHEIGHT");
            UI_Const.SMALLCOLORWIDTH = LastSettingHelper.ReadValue<double>("SMALLCOLORWIDTH");
            UI_Const.SMALLCOLORHEIGHT = LastSettingHelper.ReadValue<double>("SMALLCOLORHEIGHT");

            UI_Const.BIGSLIDERWIDTH = LastSettingHelper.ReadValue<double>("BIGSLIDERWIDTH");
            UI_Const.CENTRESLIDERWIDTH = LastSettingHelper.ReadValue<double>("CENTRESLIDERWIDTH");
            UI_Const.SMALLSLIDERWIDTH = LastSettingHelper.ReadValue<double>("SMALLSLIDERWIDTH");

            UI_Const.BIGERASERWIDTH = LastSettingHelper.ReadValue<double>("BIGERASERWIDTH");
            UI_Const.BIGERASERHEIGHT = LastSettingHelper.ReadValue<double>("BIGERASERHEIGHT");
            UI_Const.CENTREERASERWIDTH = LastSettingHelper.ReadValue<double>("CENTREERASERWIDTH");
            UI_Const.CENTREERASERHEIGHT = LastSettingHelper.ReadValue<double>("CENTREERASERHEIGHT");
            UI_Const.SMALLERASERWIDTH = LastSettingHelper.ReadValue<double>("SMALLERASERWIDTH");
            UI_Const.SMALLERASERHEIGHT = LastSettingHelper.ReadValue<double>("SMALLERASERHEIGHT");

            UI_Const.BIGESTYLEUPWIDTH = LastSettingHelper.ReadValue<double>("BIGESTYLEUPWIDTH");
            UI_Const.BIGESTYLEUPHEIGHT = LastSettingHelper.ReadValue<double>("BIGESTYLEUPHEIGHT");
            UI_Const.CENTREESTYLEUPWIDTH = LastSettingHelper.ReadValue<double>("CENTREESTYLEUPWIDTH");
            UI_Const.CENTREESTYLEUPHEIGHT = LastSettingHelper.ReadValue<double>("CENTREESTYLEUPHEIGHT");
            UI_Const.SMALLESTYLEUPWIDTH = LastSettingHelper.ReadValue<double>("SMALLESTYLEUPWIDTH");
            UI_Const.SMALLESTYLEUPHEIGHT = LastSettingHelper.ReadValue<double>("SMALLESTYLEUPHEIGHT");

            UI_Const.BIGMASKSTYLEWIDTH = LastSettingHelper.ReadValue<double>("BIGMASKSTYLEWIDTH");
            UI_Const.BIGMASKSTYLEHEIGHT = LastSettingHelper.ReadValue<double>("BIGMASKSTYLEHEIGHT");
            UI_Const.CENTREMASKSTYLEWIDTH = LastSettingHelper.ReadValue<double>("CENTREMASKSTYLEWIDTH");
            UI_Const.CENTREMASKSTYLEHEIGHT = LastSettingHelper.ReadValue<double>("CENTREMASKSTYLEHEIGHT");
            UI_Const.SMALLMASKSTYLEWIDTH = LastSettingHelper.ReadValue<double>("SMALLMASKSTYLEWIDTH");
            UI_Const.SMALLMASKSTYLEHEIGHT = LastSettingHelper.ReadValue<double>("SMALLMASKSTYLEHEIGHT");

            // The watermark texts are read as strings, and the third key is spelled
            // WaterMasklower, which must match the file as written.
            UI_Const.WaterMaskUpper = LastSettingHelper.ReadValue<string>("WaterMaskUpper");
            UI_Const.WaterMaskMiddle = LastSettingHelper.ReadValue<string>("WaterMaskMiddle");
            UI_Const.WaterMasklower = LastSettingHelper.ReadValue<string>("WaterMasklower");

            ReadSettings();
           
            // base.OnStartup raises the Startup event; the language dictionaries are merged only
            // after it returns.
            base.OnStartup(e);

            LoadLanguagePackage();

        }


        /// <summary>
        /// 读取设置
        /// </summary>
        private void ReadSettings()
        {
            // An empty byte array is treated as having no saved settings.
            byte[] tempBytes = FileUtils.ReadFile(SETTING_FILE_NAME);

            // Empty input gives a new Settings whose restore path is the user's Documents
            // (Personal) folder; otherwise the bytes are deserialized.
            if (tempBytes.Length == 0)
                settings = new Settings() 
                {
                    CurrentRestorePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                };
            else
                settings = SerializableUtils.Deserialize<Settings>(tempBytes);

            // A saved file may hold no restore path, so a null or empty one is replaced by the
            // same Documents folder the fresh default uses.
            if (settings.CurrentRestorePath == string.Empty || settings.CurrentRestorePath == null)
            {
                settings.CurrentRestorePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }

        /// <summary>
        /// 写入设置
        /// </summary>
        private void WriteSettings()
        {
            // settings is null until ReadSettings runs or if the property was set to null; in that
            // case nothing is written.
            if (settings != null)
            {
                byte[] xmlBytes = SerializableUtils.Serialize(settings);
                FileUtils.WriteFile(SETTING_FILE_NAME, xmlBytes);
            }
        }

        private void LoadLanguagePackage()
        {
            ResourceDictionary dic = null;
            ResourceDictionary language = null;
            // Both loads share one try. If the zh-cn load throws, the chosen language is not tried
            // either; if only the second throws, the zh-cn dictionary is still merged below.
            try
            {
              
                // The zh-cn dictionary is loaded first, through a relative component URI; the
                // chosen language (Common.CurrentLanguageFile) is merged after it, so its texts stand.
                dic = Application.LoadComponent(new Uri("LanguagePackage" + "\\" + "galvalix-zh-cn.xaml", UriKind.Relative)) as ResourceDictionary;
                // A component that loads but is not a ResourceDictionary becomes null through the
                // as cast and is then skipped without any tip.
                language = Application.LoadComponent(new Uri("LanguagePackage" + "\\" + Common.CurrentLanguageFile, UriKind.Relative)) as ResourceDictionary;
                
            }
            catch (Exception ex)
            {
                Schedule tip = new Schedule();
                // The dictionaries are missing, so the tip shows the exception message itself.
                tip.SetTipText(ex.Message, ScheduleFlag.information);
                // ShowDialog blocks until the tip is closed, so start-up pauses here before the
                // merges.
                tip.ShowDialog();
            }
            if (dic != null)
            {
               
                Application.Current.Resources.MergedDictionaries.Add(dic);
            }
            if (language != null)
            {
                Application.Current.Resources.MergedDictionaries.Add(language);
            }
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
            // Only the mutex is released, and nothing is done when it was never created.
            if (mutex != null)
                mutex.Dispose();
        }
    }
}
