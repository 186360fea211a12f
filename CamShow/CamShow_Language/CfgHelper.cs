/*
 * Keeps the chosen language resource file name in memory and in a plain text file beside the
 * executable, so the choice survives a restart. Load must run at startup to read the saved name
 * back. Setting StrLanguageXml updates memory and overwrites the file at once, while the getter
 * never touches the disk.
 */
using System;
using System.IO;

namespace CamShow_Language
{
    /// <summary>
    /// 当前语言
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 当前语言文件
        /// </summary>
        public static string CurrentLanguageFile;
    }

    /// <summary>
    /// 语言配置：所选语言文件保存在程序旁的配置文件中，下次启动时读回
    /// </summary>
    public static class CfgHelper
    {
        /// <summary>
        /// 默认语言文件
        /// </summary>
        public const string DefaultLanguageXml = "Dictionary_Language_CN.xaml";

        /// <summary>
        /// 配置文件
        /// </summary>
        public static readonly string CfgPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language.cfg");

        /// <summary>
        /// Starts as the default, so the getter has a value even before Load runs.
        /// </summary>
        private static string strLanguageXml = DefaultLanguageXml;

        /// <summary>
        /// 所选语言文件；设置时写入配置文件
        /// </summary>
        public static string StrLanguageXml
        {
            get { return strLanguageXml; }
            set
            {
                strLanguageXml = value;
                File.WriteAllText(CfgPath, value);
            }
        }

        /// <summary>
        /// 读取配置文件；没有配置文件时为默认语言
        /// </summary>
        public static void Load()
        {
            // Trim removes surrounding whitespace and line breaks, so the name read back matches
            // the file name exactly.
            strLanguageXml = File.Exists(CfgPath) ? File.ReadAllText(CfgPath).Trim() : DefaultLanguageXml;
        }
    }
}
