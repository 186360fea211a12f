/*
 * Forwards barcode setup, teardown and recognition straight to static CamSDKHelper calls and
 * returns each result unchanged. The class holds no state of its own.
 */
using System;
using LanleVel.Controls.VideoManager.BaseViewModels;
using LanleVel.Controls.VideoManager.SDK;

namespace LanleVel.Controls.VideoManager.Models
{
    public class Barcode
    {
        /// <summary>
        /// Returns the SDK's status code as is; nothing here checks it.
        /// </summary>
        public Int32 InitBarcoder()
        {
            return CamSDKHelper.coderInitBarcoder();
        }
        public Int32 UnInitBarcoder()
        {
            return CamSDKHelper.coderUnInitBarcoder();
        }

        /// <summary>
        /// The recognition area is given as left, top, right and bottom edges rather than width and
        /// height.
        /// </summary>
        public String RecognizeBarcode(String src, int left, int top, int right, int bottom)
        {
            return CamSDKHelper.coderRecognizeBarcode(src, left, top, right, bottom);
        }

        #region 通过内存内中的图片数据流来进行条码识别
        /// <summary>
        /// 通过内存内中的图片数据流来进行条码识别
        /// </summary>
        /// <param name="src">在帧回调中得到的图片地址</param>
        /// <param name="width">图片的宽</param>
        /// <param name="height">图片的高</param>
        /// <param name="size">图片大小</param>
        /// <param name="left">识别区域的左边界</param>
        /// <param name="top">识别区域的上边界</param>
        /// <param name="right">识别区域的右边界</param>
        /// <param name="bottom">识别区域的下边界</param>
        /// <returns>条码数据字符串</returns>
        public String RecognizeBarcodeByBuffer(String src,int width,int height,int size, int left, int top, int right, int bottom)
        {
            // Unlike RecognizeBarcode, this also passes the frame's width, height and size along
            // with the same edges.
            return CamSDKHelper.coderRecognizeBarcodeByBuffer(src, width, height, size, left, top, right, bottom);
        }
        #endregion
    }
}
