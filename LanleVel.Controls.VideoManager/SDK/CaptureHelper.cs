/*
 * Wraps the CamSDKHelper camera calls in a static facade whose constructor clears the camera slots
 * and starts the SDK, with IsCameraLicense recording whether that start returned 0. Callers list
 * devices, then a device's formats, then a format's resolutions. Each model keeps its SDK index as
 * Key and a link to its parent, which the setters follow back to the device key. Main and deputy
 * cameras use separate slots.
 */
using LanleVel.Controls.VideoManager.BaseViewModels;
using LanleVel.Controls.VideoManager.Models;
using LanleVel.Controls.VideoManager.SDK;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Runtime.InteropServices;

namespace LanleVel.Controls.VideoManager.SDK
{
    public static class CaptureHelper
    {
        /// <summary>
        /// Only while this is true does UninitializedSDK call DisposeCamera; InitializedSDK sets
        /// it.
        /// </summary>
        static bool isInitialized;
        /// <summary>
        /// InitializedSDK does nothing while this is true.
        /// </summary>
        static bool isUninitialized;
        public static bool IsCameraLicense=false;
        /// <summary>
        /// Runs once before the class is first used, so the SDK is already started for any caller.
        /// </summary>
        static CaptureHelper()
        {
            
            lastDevice = null;
            Maincode = ErrorCode.None;
            lastDeputyDevice = null;
            DeputyCode = ErrorCode.None;
            
            InitializedSDK();

        }

        /// <summary>
        /// Blocks the calling thread for 500 ms before the native start. A result of 0 sets
        /// IsCameraLicense true and anything else sets it false, and isInitialized becomes true
        /// either way.
        /// </summary>
        public static void InitializedSDK()
        {

            if (!isUninitialized)
            {
                 System.Threading.Thread.Sleep(500);
                int i = CamSDKHelper.InitializeCamera();
                if (i == 0)
                {
                    IsCameraLicense = true;
                }
                else
                {
                    IsCameraLicense = false;
                }
                isInitialized = true;
            }


        }
        public static int UninitializedSDK()
        {

            // If the driver was never started, or was already disposed, this returns 0 without
            // calling it. isUninitialized stays false, because InitializeDeviceCollection starts
            // the driver again right after.
            if (isInitialized)
            {
                // The slots are forgotten without CloseCamera, so after a restart the device
                // setters do not close a camera from the disposed session.
                isInitialized = false;
                isUninitialized = false;
                lastDevice = null;
                lastDeputyDevice = null;
                return CamSDKHelper.DisposeCamera();
            }
            return 0;
        }

        /// <summary>
        /// Each SDK index below the reported count becomes a DeviceModel Key that later calls hand
        /// back to the SDK; the set's equality check on DeviceModel decides duplicates.
        /// </summary>
        public static ICollection<DeviceModel> GetDeviceCollection()
        {
            ICollection<DeviceModel> deviceCollection = new HashSet<DeviceModel>();
            int deviceCount = 0;
            HandleError((ErrorCode)CamSDKHelper.GetDeviceCount(ref deviceCount));
            for (int index = 0; index < deviceCount; index++)
            {
                string name = Marshal.PtrToStringAnsi(CamSDKHelper.GetDeviceName(index));
                // Length counts Encoding.Default bytes, so multibyte characters weigh more than
                // one. A 12-byte ASCII name ABCDEFGHIJKL shows as two spaces, ABCDEFGH and three
                // dots, while a name of 10 bytes or fewer shows unchanged.
                int length = Encoding.Default.GetByteCount(name);
                string showName;
                if (length > 10)
                {
                    showName = "  " + name.Substring(0, Math.Min(8, name.Length)) + "...";
                }
                else
                {
                    showName = name;
                }

                // Starts at 99 and becomes whatever value GetDeviceType leaves in it.
                int type = 99;
                CamSDKHelper.GetDeviceType(index, ref type);
                // The 256 NUL characters give the builder 256 characters of content before the
                // native call; the PID buffer is built the same way.
                string strvid = new string('\0', 256);
                StringBuilder vidstr = new StringBuilder(strvid);//初始化容量为256，固定词vidstr中会有\0，导致结尾判断错误
                CamSDKHelper.GetDevVid(index, vidstr);
                strvid = vidstr.ToString();
                string strpid = new string('\0', 256);
                StringBuilder pidstr = new StringBuilder(strpid);//初始化容量为256
                CamSDKHelper.GetDevPid(index, pidstr);
                strpid = pidstr.ToString();

                deviceCollection.Add(new DeviceModel(index, showName, name, (DeviceType)type, strvid, strpid));
            }
            return deviceCollection;
        }
        /// <summary>
        /// A null device returns an empty set without an SDK call; each format model holds the
        /// device so SetCurrentVideoFormat can read its key.
        /// </summary>
        public static ICollection<VideoFormatModel> GetVideoFormatCollection(DeviceModel device)
        {
            int deviceIndex = 0;
            if (device != null)
            {
                deviceIndex = device.Key;
            }
            else
            {
                return new HashSet<VideoFormatModel>();
            }
            ICollection<VideoFormatModel> formatCollection = new HashSet<VideoFormatModel>();
            int formatCount = 0;
            HandleError((ErrorCode)CamSDKHelper.GetDeviceVideoFormatCount(deviceIndex, ref formatCount));
            for (int index = 0; index < formatCount; index++)
            {
                string name = CamSDKHelper.GetDeviceVideoFormatName(deviceIndex, index);
                formatCollection.Add(new VideoFormatModel(index, name, device));
            }
            return formatCollection;
        }
        /// <summary>
        /// A null argument returns an empty set without an SDK call; each model keeps the format so
        /// SetCurrentResolution can reach the device through it.
        /// </summary>
        public static ICollection<ResolutionModel> GetResolutionCollection(DeviceModel device, VideoFormatModel format)
        {
            int deviceIndex = 0;
            int formatIndex = 0;
            if (device != null)
            {
                deviceIndex = device.Key;
            }
            else
            {
                return new HashSet<ResolutionModel>();
            }
            if (format != null)
            {
                formatIndex = format.Key;
            }
            else
            {
                return new HashSet<ResolutionModel>();
            }
            ICollection<ResolutionModel> resolutionCollection = new HashSet<ResolutionModel>();
            int resolutionCount = 0;
            HandleError((ErrorCode)CamSDKHelper.GetDeviceResolutionCount(deviceIndex, formatIndex, ref resolutionCount));
            for (int index = 0; index < resolutionCount; index++)
            {
                int width = 0;
                int height = 0;
                HandleError((ErrorCode)CamSDKHelper.GetDeviceResolution(deviceIndex, formatIndex, index, ref width, ref height));
                resolutionCollection.Add(new ResolutionModel(index, width, height, format));
            }
            return resolutionCollection;
        }
        /// <summary>
        /// 用于切换保存的主摄像头
        /// </summary>
        private static DeviceModel lastDevice = null;
        /// <summary>
        /// Last main-camera OpenCamera result; a null device leaves it unchanged.
        /// </summary>
        public static ErrorCode Maincode = ErrorCode.None;
         /// <summary>
         /// Closes the previous main camera before opening the new one, and moves lastDevice only
         /// on success. A null device opens nothing and keeps Maincode, so if Maincode was
         /// SDK_Result_SUCCESS the slot becomes null after the close.
         /// </summary>
         public static void SetCurrentDevice(DeviceModel device)
        {
            try
            {
                if (lastDevice != null)
                {
                    CamSDKHelper.CloseCamera(lastDevice.Key);
                }
                if (device != null)
                {
                    Maincode = (ErrorCode)CamSDKHelper.OpenCamera(device.Key, 0, 0, 0);
                }
                if (Maincode == ErrorCode.SDK_Result_LackAuthorized)
                {
                    return;
                }
                
                
                if (Maincode == ErrorCode.SDK_Result_SUCCESS)
                {
                    lastDevice = device;
                }
            }
            catch (Exception)
            { 
                
            }
        }
        
        /// <summary>
        /// 切换保存的副摄像头
        /// </summary>
        private static DeviceModel lastDeputyDevice = null;
        public static ErrorCode DeputyCode = ErrorCode.None;
        /// <summary>
        /// Same close-then-open steps on the deputy slot, without the authorization exit.
        /// </summary>
        public static void SetCurrentDeputyDevice(DeviceModel device)
        {
            try
            {
                if (lastDeputyDevice != null)
                {
                    CamSDKHelper.CloseCamera(lastDeputyDevice.Key);
                }
                if (device != null)
                {
                    DeputyCode = (ErrorCode)CamSDKHelper.OpenCamera(device.Key, 0, 0, 0);
                }
                if (DeputyCode == ErrorCode.SDK_Result_SUCCESS)
                {
                    lastDeputyDevice = device;
                }
            }
            catch (Exception)
            { }
        }
        public static void SetCurrentVideoFormat(VideoFormatModel format)
        {
            if (format != null)
            {
                HandleError((ErrorCode)CamSDKHelper.SetDeviceVideoFormat(format.Device.Key, format.Key));
            }
        }
        /// <summary>
        /// The SDK gets the width and height rather than the resolution index, together with the
        /// device key.
        /// </summary>
        public static void SetCurrentResolution(ResolutionModel resolution)
        {
            if (resolution != null)
            {
                HandleError((ErrorCode)CamSDKHelper.SetDeviceResolution(resolution.Format.Device.Key, resolution.Width, resolution.Height));
            }
        }
        /// <summary>
        /// Turns position and size into left, top, right and bottom, truncated toward zero: Left
        /// 10.7, Top 20, Width 100 and Height 50 send 10, 20, 110, 70.
        /// </summary>
        public static void SetCropRectangle(int index, Rect area)
        {
            CamSDKHelper.SetCropRectangle(index, (int)area.Left, (int)area.Top, (int)(area.Left + area.Width), (int)(area.Top + area.Height));
        }
        public static void ResetCropRectangle(int index)
        {
            CamSDKHelper.SetCropRectangle(index,0,0,0,0);
        }
        private static void HandleError(ErrorCode code)
        {
        }
    }
}
