/*
 * P/Invoke declarations for the native CamSDK library: device enumeration and opening, frame and
 * hot-plug callbacks, capture and image settings, barcode and OCR recognition, file upload, and
 * the key, LED and buzzer hardware. Every entry uses the DllImport defaults, so the Winapi calling
 * convention applies and strings marshal as ANSI. Most functions return an int status and hand
 * results back through ref or out parameters or through caller-supplied StringBuilder buffers.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LanleVel.Controls.VideoManager.SDK
{
    /// <summary>
    /// 帧回调：图像数据指针、宽、高、大小
    /// </summary>
    public delegate bool FrameReceivedHandler(IntPtr src, int width, int height, int size);

    /// <summary>
    /// 设备插拔回调
    /// </summary>
    public delegate bool DeviceChangedHandler(IntPtr type);

    /// <summary>
    /// 按键回调
    /// </summary>
    public delegate bool callBackKeyRecept(int lightState);

    /// <summary>
    /// 自动拍照回调
    /// </summary>
    public delegate bool AutoCaptureHandler(int result);

    /// <summary>
    /// 相机SDK（CamSDK.dll）的平台调用声明
    /// </summary>
    public static class CamSDKHelper
    {
        /// <summary>
        /// The loader resolves this as CamSDK.dll, so the library must sit where the process can
        /// find it, such as beside the executable.
        /// </summary>
        private const string DLL = "CamSDK";

        #region 初始化与设备
        [DllImport(DLL)]
        public static extern int InitializeCamera();

        [DllImport(DLL)]
        public static extern int DisposeCamera();

        /// <summary>
        /// C# requires a ref argument to be assigned before the call; the SDK writes the count into
        /// it.
        /// </summary>
        [DllImport(DLL)]
        public static extern int GetDeviceCount(ref int count);

        /// <summary>
        /// 返回ANSI设备名的指针，内存归SDK所有
        /// </summary>
        [DllImport(DLL)]
        public static extern IntPtr GetDeviceName(int index);

        [DllImport(DLL)]
        public static extern int GetDeviceType(int index, ref int type);

        /// <summary>
        /// The SDK writes vid and pid into caller-supplied StringBuilder buffers. Each must be
        /// created with enough capacity before the call, since the marshaller passes that capacity
        /// as the buffer size.
        /// </summary>
        [DllImport(DLL)]
        public static extern int GetDevVid(int index, StringBuilder vid);

        [DllImport(DLL)]
        public static extern int GetDevPid(int index, StringBuilder pid);

        [DllImport(DLL)]
        public static extern int GetDeviceVideoFormatCount(int index, ref int count);

        /// <summary>
        /// The marshaller copies the returned text into a managed string and then frees the native
        /// pointer with CoTaskMemFree. GetDeviceName returns IntPtr instead, so the SDK-owned name
        /// is left untouched.
        /// </summary>
        [DllImport(DLL)]
        public static extern string GetDeviceVideoFormatName(int index, int formatIndex);

        [DllImport(DLL)]
        public static extern int GetDeviceResolutionCount(int index, int formatIndex, ref int count);

        /// <summary>
        /// Formats and resolutions are addressed by index under a device index, and the chosen
        /// width and height come back through ref.
        /// </summary>
        [DllImport(DLL)]
        public static extern int GetDeviceResolution(int index, int formatIndex, int resolutionIndex, ref int width, ref int height);

        /// <summary>
        /// Takes a format index plus a width and height, the same kinds of values the format and
        /// resolution queries above return.
        /// </summary>
        [DllImport(DLL)]
        public static extern int OpenCamera(int index, int format, int width, int height);

        [DllImport(DLL)]
        public static extern int CloseCamera(int index);

        /// <summary>
        /// The marshaller hands the SDK a function pointer without keeping the delegate alive. The
        /// caller must hold a reference for as long as it is registered, or the SDK could call into
        /// a collected delegate.
        /// </summary>
        [DllImport(DLL)]
        public static extern int RegisterFrameReceived(int index, FrameReceivedHandler handler);

        /// <summary>
        /// The hot-plug delegate follows the same lifetime rule as the frame callback.
        /// </summary>
        [DllImport(DLL)]
        public static extern int RegisterDeviceChanged(DeviceChangedHandler handler);

        [DllImport(DLL)]
        public static extern int SetDeviceVideoFormat(int index, int format);

        [DllImport(DLL)]
        public static extern int SetDeviceResolution(int index, int width, int height);
        #endregion

        #region 拍照与图像设置
        /// <summary>
        /// Crop bounds are given as left, top, right and bottom edges, not as a size.
        /// </summary>
        [DllImport(DLL)]
        public static extern int SetCropRectangle(int index, int left, int top, int right, int bottom);

        /// <summary>
        /// A StringBuilder marshals as an in and out buffer, so path can carry text in and the SDK
        /// may write back into it up to its capacity.
        /// </summary>
        [DllImport(DLL)]
        public static extern int SnapshotCapture(int index, StringBuilder path);

        /// <summary>
        /// The strings go over as ANSI copies, and each bool marshals as a 4-byte Win32 BOOL by
        /// default.
        /// </summary>
        [DllImport(DLL)]
        public static extern int SetImageWatermark(int index, string content, int position, int fontSize, string font, bool italic, bool underline, bool weight, float angle, float transparent, int colorR, int colorG, int colorB, bool isAvailabel);

        [DllImport(DLL)]
        public static extern int camSetImageDenoise(int index, bool isAvailabel);

        [DllImport(DLL)]
        public static extern int AutoCropArea(int index, int cropType);

        [DllImport(DLL)]
        public static extern int SetAdjust(int index, int type);

        [DllImport(DLL)]
        public static extern int SetImageColorStyle(int index, int type);

        [DllImport(DLL)]
        public static extern int RotateCapture(int index, int rotateMode);

        [DllImport(DLL)]
        public static extern int camSetImageDPI(int index, int xDPI, int yDPI);

        [DllImport(DLL)]
        public static extern int camSetImageJPGQuanlity(int index, int quanlity);

        [DllImport(DLL)]
        public static extern int camShowImageSettingWindow(int index);

        [DllImport(DLL)]
        public static extern int SetImageFileSign(int index, bool isAvailabel);

        /// <summary>
        /// isAvailabel comes back through out and, like the other bools here, marshals as a 4-byte
        /// BOOL.
        /// </summary>
        [DllImport(DLL)]
        public static extern int CheckImageFileSign(string filePath, out bool isAvailabel);

        /// <summary>
        /// The handler passed here follows the same delegate lifetime rule as the frame callback
        /// for as long as auto capture runs.
        /// </summary>
        [DllImport(DLL)]
        public static extern int StartAutoCapture(int index, int type, int param, AutoCaptureHandler handler);

        [DllImport(DLL)]
        public static extern int StopAutoCapture(int index);

        [DllImport(DLL)]
        public static extern int AutoFocus(int index, int focusType);
        #endregion

        #region 识别与传输
        [DllImport(DLL)]
        public static extern int NameByIDCard(int index, int nameType);

        [DllImport(DLL)]
        public static extern int coderNameByBarcode(int index, bool isAvailabel, int left, int top, int right, int bottom);

        [DllImport(DLL)]
        public static extern int coderInitBarcoder();

        [DllImport(DLL)]
        public static extern int coderUnInitBarcoder();

        /// <summary>
        /// This and the other string-returning entries below use the same string-return marshalling
        /// as GetDeviceVideoFormatName.
        /// </summary>
        [DllImport(DLL)]
        public static extern string coderRecognizeBarcode(string src, int left, int top, int right, int bottom);

        [DllImport(DLL)]
        public static extern string coderRecognizeBarcodeByBuffer(string src, int width, int height, int size, int left, int top, int right, int bottom);

        [DllImport(DLL)]
        public static extern int ocrGetLanguageCount(ref int count);

        /// <summary>
        /// The name buffer follows the same StringBuilder capacity rule as GetDevVid.
        /// </summary>
        [DllImport(DLL)]
        public static extern int ocrGetLanguageName(int index, StringBuilder name);

        [DllImport(DLL)]
        public static extern int ocrAddImageFileToOCRList(string imagePath);

        [DllImport(DLL)]
        public static extern int ocrCombineToFile(string filePath, int language);

        [DllImport(DLL)]
        public static extern int InitIDCardOCR();

        [DllImport(DLL)]
        public static extern int UnInitIDCardOCR();

        [DllImport(DLL)]
        public static extern string RecognizeIDCard_OCR(string imagePath, string headerFilePath);

        [DllImport(DLL)]
        public static extern int camUpdataFileHttp(string filePath, string url, string param, string response);

        [DllImport(DLL)]
        public static extern int camUpdataFileFtp(string filePath, string ftpPath, string userName, string userPsd, string targetName);
        #endregion

        #region 按键、指示灯与蜂鸣器
        [DllImport(DLL)]
        public static extern int camEnableBuzzer(int index, int count, int duration, int interval);

        [DllImport(DLL)]
        public static extern int KeyOpenDevice();

        /// <summary>
        /// After registration, the key callback follows the same delegate lifetime rule as the
        /// other callbacks.
        /// </summary>
        [DllImport(DLL)]
        public static extern int KeyRegCallBackKeyRecept(callBackKeyRecept callBack);

        [DllImport(DLL)]
        public static extern int KeySetLedState(int state);

        [DllImport(DLL)]
        public static extern int KeyCloseDevice();
        #endregion
    }
}
