/*
 * Forwards ID-card OCR setup, recognition and teardown, and HTTP and FTP file uploads, straight to
 * CamSDKHelper, returning its results unchanged and keeping no state.
 */
using LanleVel.Controls.VideoManager.SDK;

namespace LanleVel.Controls.VideoManager.RecognitionImageModel
{
    public class RecognitionImage
    {
        public int InitIDCardOCR()
        {
            return CamSDKHelper.InitIDCardOCR();
        }

        public int UnInitIDCardOCR()
        {
            return CamSDKHelper.UnInitIDCardOCR();
        }

        /// <summary>
        /// Only this method returns a string rather than an int code; both paths go to the helper
        /// as given.
        /// </summary>
        public string RecognizeIDCard(string imagePath,string headerFilePath)
        {
            return CamSDKHelper.RecognizeIDCard_OCR(imagePath, headerFilePath);
        }

        public int UpdataFileHttp(string filePath, string url, string param, string response)
        {
            return CamSDKHelper.camUpdataFileHttp(filePath, url, param,response);
        }

        public int UpdataFileFtp(string filePath, string ftpPath,string userName,string userPsd,string targetName)
        {
            return CamSDKHelper.camUpdataFileFtp(filePath, ftpPath, userName, userPsd, targetName);
        }

    }
}
