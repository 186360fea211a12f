/*
 * Holds the layout sizes and watermark image paths shared across the UI. Most sizes come as Big,
 * Centre and Small triples of width and height for each control kind, so a caller picks one tier
 * and reads the matching fields. The toolbar, brush menu button and spotlight values are const and
 * are inlined at compile time into code that reads them. The rest are writable static fields, read
 * at run time. The watermark paths are built once, when the class is first initialized, from the
 * application's base directory.
 */
using System;

namespace CamShow.Consts
{
    public static class UI_Const
    {
        /// <summary>
        /// Writable at run time and starts at 1; nothing in this class reads it.
        /// </summary>
        public static int UIType = 1;

        #region 主工具栏按钮尺寸
        /// <summary>
        /// Declared const, so a change here only reaches assemblies that are recompiled against
        /// this one.
        /// </summary>
        public const double WIDTH = 80;
        public const double HEIGHT = 80;
        #endregion

        #region 笔触菜单按钮尺寸
        public const double ESTYLEWIDTH = 60;
        public const double ESTYLEHEIGHT = 65;
        #endregion

        #region 聚光灯尺寸
        public const double ESPOTWIDTH = 244;

        public const double MSTYLEWIDTH = 60;

        public const double MSTYLEHEIGHT = 60;
        #endregion

        #region 笔触尺寸及图标

        /// <summary>
        /// Brush sizes shrink by 10 per tier (70, 60, 50) for both width and height, so each tier
        /// gives a square icon.
        /// </summary>
        public static double BIGBRUSHWIDTH = 70;

        public static double BIGBRUSHHEIGHT = 70;

        public static double CENTREBRUSHWIDTH = 60;

        public static double CENTREBRUSHHEIGHT = 60;

        public static double SMALLBRUSHWIDTH = 50;

        public static double SMALLBRUSHHEIGHT = 50;

        /// <summary>
        /// Gesture heights drop by 12 per tier (88, 76, 64) and have no matching width fields.
        /// </summary>
        public static double BIGGESTUREHEIGHT = 88;

        public static double CENTREGESTUREHEIGHT = 76;

        public static double SMALLGESTUREHEIGHT = 64;

        /// <summary>
        /// Style widths step down by 12 (120, 108, 96), so the Centre and Small tiers are 10 and 20
        /// percent narrower than Big.
        /// </summary>
        public static double BIGSTYLEWIDTH = 120;

        public static double BIGSTYLEHEIGHT = 70;

        public static double CENTRESTYLEWIDTH = 108;

        public static double CENTRESTYLEHEIGHT = 60;

        public static double SMALLSTYLEWIDTH = 96;

        public static double SMALLSTYLEHEIGHT = 50;

        public static double BIGSLIDERWIDTH = 90;

        public static double CENTRESLIDERWIDTH = 80;

        public static double SMALLSLIDERWIDTH = 70;
        #endregion

        #region 橡皮尺寸及图标

        public static double BIGERASERWIDTH = 70;

        public static double BIGERASERHEIGHT = 70;

        public static double CENTREERASERWIDTH = 60;

        public static double CENTREERASERHEIGHT = 60;

        public static double SMALLERASERWIDTH = 50;

        public static double SMALLERASERHEIGHT = 50;

        #endregion

        #region 橡皮菜单尺寸及图标

        public static double BIGESTYLEWIDTH = 120;

        public static double BIGESTYLEHEIGHT = 115;

        public static double CENTREESTYLEWIDTH = 108;

        public static double CENTREESTYLEHEIGHT = 105;

        public static double SMALLESTYLEWIDTH = 96;

        public static double SMALLESTYLEHEIGHT = 100;

        public static double BIGESTYLEUPWIDTH = 90;

        public static double BIGESTYLEUPHEIGHT = 100;

        public static double CENTREESTYLEUPWIDTH = 80;

        public static double CENTREESTYLEUPHEIGHT = 90;

        public static double SMALLESTYLEUPWIDTH = 70;

        public static double SMALLESTYLEUPHEIGHT = 80;

        #endregion

        #region 遮罩尺寸及图标
        public static double BIGMASKWIDTH = 70;

        public static double BIGMASKHEIGHT = 70;

        public static double CENTREMASKWIDTH = 60;

        public static double CENTREMASKHEIGHT = 60;

        public static double SMALLMASKWIDTH = 50;

        public static double SMALLMASKHEIGHT = 50;

        public static double BIGMASKSTYLEWIDTH = 120;

        public static double BIGMASKSTYLEHEIGHT = 90;

        public static double CENTREMASKSTYLEWIDTH = 108;

        public static double CENTREMASKSTYLEHEIGHT = 80;

        public static double SMALLMASKSTYLEWIDTH = 96;

        public static double SMALLMASKSTYLEHEIGHT = 70;
        #endregion

        #region 填色图标
        /// <summary>
        /// Fill colour panel sizes step down by 40 in width and 34 in height per tier, so for
        /// example Centre is 480 by 384.
        /// </summary>
        public static double BIGCOLORWIDTH = 520;

        public static double BIGCOLORHEIGHT = 418;

        public static double CENTRECOLORWIDTH = 480;

        public static double CENTRECOLORHEIGHT = 384;

        public static double SMALLCOLORWIDTH = 440;

        public static double SMALLCOLORHEIGHT = 350;
        #endregion

        #region 主菜单图标
        /// <summary>
        /// Main menu heights fall faster than widths: 150, 128, 106 against 100, 94, 88.
        /// </summary>
        public static double BIGWIDTH = 100;

        public static double BIGHEIGHT = 150;

        public static double CENTREWIDTH = 94;

        public static double CENTREHEIGHT = 128;

        public static double SMALLWIDTH = 88;

        public static double SMALLHEIGHT = 106;
        #endregion

        #region 水印LOGO
        /// <summary>
        /// Resolved against the application's base directory rather than the working directory, so
        /// the images are found wherever the process is started from.
        /// </summary>
        public static string WaterMaskUpper = AppDomain.CurrentDomain.BaseDirectory + @"Resources\main_logo_waterMask.png";
        public static string WaterMaskMiddle = AppDomain.CurrentDomain.BaseDirectory + @"Resources\main_logo_waterMask_centre.png";
        public static string WaterMasklower = AppDomain.CurrentDomain.BaseDirectory + @"Resources\main_logo_waterMask_small.png";
        #endregion



    }
}
