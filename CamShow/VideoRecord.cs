using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Data;
using System.Windows.Media.Imaging;
namespace CamShow
{
    /// <summary>
    /// Bindings to ScnLib.dll. The DLL is loaded on the first call, so a missing file raises
    /// DllNotFoundException there, not at startup. No CharSet is set, so string arguments are
    /// marshalled as ANSI, and bool travels as a 4-byte BOOL.
    /// </summary>
    internal class VideoRecord
    {
   

        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_Initialize(bool bUseGPU);

        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_CheckComponents();

        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_SetLicenseA(string pcszName, string pcszEmail, string pcszKey);        // ANSI version

        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_SetLicenseW(string pcwszName, string pcwszEmail, string pcwszKey);    // Unicode version

        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_Uninitialize();

        // Call this function to specify the video output path (ANSI version).
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_SetVideoPathA(string strPath);

        // Call this function to specify the record region.
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_SetRecordRegion(Int32 left, Int32 top, Int32 right, Int32 bottom);

        // Call this function to start recording.
        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_StartRecording();

        // Call this function to stop recording.
        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_StopRecording();

        // Call this function to pause recording.
        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_PauseRecording();

        // Call this function to resume recording.
        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_ResumeRecording();

        // Informational
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_About(); 		// Display an message box about this DLL library.

        // Recordering status
        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_IsPaused();	// States whether or not the recording is paused.
        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_IsRecording();	// States whether or not the recording is in progress.
        [DllImport("ScnLib.dll")]
        public static extern UInt32 ScnLib_GetRecTime();	// Get the enlapsed time of the recording in seconds.

        // Video resolution
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_GetVideoResolution(ref Int32 pWidth, ref Int32 pHeight);
        /// <summary>
        /// Takes values, whereas ScnLib_GetVideoResolution fills its arguments by ref.
        /// </summary>
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_SetVideoResolution(Int32 pWidth, Int32 pHeight);

        // Video frame rate
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_SetVideoFrameRate(Double dFPS);

        // Variable frame rate
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_SetVideoVariableFrameRate(bool bEnable);

        // Video quality CRF
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_SetVideoQuality(Int32 nCRF);

        // Bitrate
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_SetVideoBitrate(Int32 nKbps);

        // Microphone selection
        [DllImport("ScnLib.dll")]
        public static extern Int32 ScnLib_GetMicrophoneCount();	// Get the number of microphone devices.
        /// <summary>
        /// The index pairs with ScnLib_GetMicrophoneCount.
        /// </summary>
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_SelectMicrophone(Int32 nIndex);		// Select the target microphone.

        // Audio recording
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_SetMicrophoneDelay(Int32 nMilliseconds);	// [Optional] Set the delay of the audio recording in ms. (negated value is accepted.)
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_RecordMicrophone(bool bEnable);	// [Optional] Turn on/off the record of microphone.
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_RecordSpeaker(bool bEnable);	// [Optional] Turn on/off the record of speaker.

        // Amplitudes of audio levels
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_MonitorVolumeLevel(bool bEnable);	// [Optional] Turn on/off the audio level monitoring.
        [DllImport("ScnLib.dll")]
        public static extern Int32 ScnLib_GetMicrophoneVolumeLevel();		// [Optional] Get the amplitude level of microphone in decibel.
        [DllImport("ScnLib.dll")]
        public static extern Int32 ScnLib_GetSpeakerVolumeLevel();		// [Optional] Get the amplitude level of speaker in decibel.

        // Record the webcam only
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_RecordWebcamOnly(bool bEnable);	// [Optional] Turn off the record of desktop background.


        /// <summary>
        /// The caller owns the buffer behind the pointer. It must stay allocated and unmoved for
        /// the whole call, and cbBuffer must not exceed its real size.
        /// </summary>
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_GetRecTimeW(IntPtr pwszBuffer, Int32 cbBuffer);	// Unicode string in hh:mm:ss.msec

        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_GetRecTimeA(IntPtr pszBuffer, Int32 cbBuffer);	// ANSI string in hh:mm:ss.msec

        // Get an error message.
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_GetErrorMessageW(Byte[] pwszBuffer, Int32 cbBuffer);
        /// <summary>
        /// The byte array is filled in place, and the caller decodes it: ANSI for this variant,
        /// UTF-16 for the W variant.
        /// </summary>
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_GetErrorMessageA(Byte[] pwszBuffer, Int32 cbBuffer);

        // Microphone selection
        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_GetMicrophoneA(Int32 nIndex, IntPtr pszBuffer, Int32 cbBuffer);
        /// <summary>
        /// Same buffer rule as ScnLib_GetRecTimeW. The result tells whether a name was written for
        /// nIndex.
        /// </summary>
        [DllImport("ScnLib.dll")]
        public static extern bool ScnLib_GetMicrophoneW(Int32 nIndex, IntPtr pwszBuffer, Int32 cbBuffer);

        /// <summary>
        /// pRGB is a raw pointer. The frame's pixels must sit in unmanaged or pinned memory of
        /// nWidth × nHeight at nBitCount bits until the call returns.
        /// </summary>
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_InputWebcamFrame(IntPtr pRGB, int nWidth, int nHeight, int nBitCount);

        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_SetAudioBitrate(Int32 nKbps);	// [Optional] Set the audio bitrate.

        // Get the record region.
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_GetRecordRegion(ref Int32 left, ref Int32 top, ref Int32 right, ref Int32 bottom);

        // Show the codec configurationn dialog.
        [DllImport("ScnLib.dll")]
        public static extern void ScnLib_ConfigureVideoCodec(IntPtr hwndParent);

    }

    /// <summary>
    ///将按钮状态转为背景图片
    /// </summary>
    [ValueConversion(typeof(int), typeof(BitmapImage))]
    class DeskBKImgConvert : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Selected is the starting image, so any value other than 0, 1 or 2 shows it. A null
            // value converts to 0 and gives Normal. A non-numeric string throws a FormatException.
            BitmapImage btmp = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Desk_Selected.png", UriKind.RelativeOrAbsolute));
            int val = System.Convert.ToInt32(value);
            if (val == 0)
            {
                btmp = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Desk_Normal.png", UriKind.RelativeOrAbsolute));
            }
            else if (val == 1)
            {
                btmp = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Desk_Mouse.png", UriKind.RelativeOrAbsolute));
            }
            else if (val == 2)
            {
                btmp = new BitmapImage(new Uri("pack://application:,,,/Resources/LeftButtom/bottom_Desk_Selected.png", UriKind.RelativeOrAbsolute));
            }
            return btmp;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion runs only one way, so bindings must be OneWay.
            throw new NotImplementedException();
        }
    }
}
