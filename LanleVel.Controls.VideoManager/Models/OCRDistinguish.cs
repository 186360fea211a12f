/*
 * Thin wrapper over CamSDKHelper's OCR functions; each method passes its arguments straight
 * through and returns the helper's int result unchanged, holding no state of its own.
 */
using LanleVel.Controls.VideoManager.SDK;
using System.Text;

namespace LanleVel.Controls.VideoManager.Models
{
    public class OCRDistinguish
    {
        /// <summary>
        /// ref lets the helper write the count back to the caller.
        /// </summary>
        public int GetLanguageCount(ref int count)
        {
            return CamSDKHelper.ocrGetLanguageCount(ref count);
        }

        public int GetLanguageName(int index, StringBuilder name)
        {
            return CamSDKHelper.ocrGetLanguageName(index, name);
        }

        public int AddImageFileToOCRList(string imagePath)
        {
            return CamSDKHelper.ocrAddImageFileToOCRList(imagePath);
        }

        public int CombineToFile(string filePath, int nlanguage)
        {
            return CamSDKHelper.ocrCombineToFile(filePath, nlanguage);
        }
    }
}
