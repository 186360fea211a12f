/*
 * Wraps a camera SDK, through CamSDKHelper and CaptureHelper, in a WPF view model for one main
 * head and a set of deputy heads. The view model lists devices, chains device, format and
 * resolution selection, and turns raw BGR24 frame callbacks into WriteableBitmaps bound as
 * VideoFrame and DeputyFrame. The constructor wires the frame and device-change callbacks.
 * InitializeDeviceCollection reloads the SDK and sorts devices by type, then setting CurrentDevice
 * fills the formats and resolutions through chained property setters. Frame callbacks copy pixels
 * into managed arrays and queue bitmap work on the Dispatcher. Most remaining public methods send
 * one feature call to the selected main or deputy device key and return the SDK's integer result.
 */
using LanleVel.Controls.VideoManager.BaseViewModels;
using LanleVel.Controls.VideoManager.EventHandlers;
using LanleVel.Controls.VideoManager.Models;
using LanleVel.Controls.VideoManager.SDK;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LanleVel.Controls.VideoManager
{
    /// <summary>
    /// 视频控制器工作区
    /// 说明：
    /// 1.该类可实现设备的初始化操作及实例化操作；
    /// 2.初始化操作包括设备列表初始化、视频格式的初始化及视频分辨率的初始化；
    /// 3.用户可通过UI更改以实现不同图像的捕获；
    /// </summary>
    public class VideoControllerWorkspace : BaseViewModel
    {
        #region 字段

        #region 蜂鸣灯逻辑字段
        /// <summary>
        /// Holds the LED state last stored by SetLight. BeepSet passes this field, not its own
        /// argument, to KeySetLedState, so the state takes effect on the next key callback.
        /// </summary>
        private int LightState;
        /// <summary>
        /// Holds the delegate given to KeyRegCallBackKeyRecept, so it stays reachable from this
        /// object while registered. A non-null value also makes Dispose close the key device before
        /// unloading the SDK.
        /// </summary>
        private callBackKeyRecept BackKeyRecept;
        #endregion

        /// <summary>
        /// 视频开始事件；
        /// </summary>
        private VideoStartedHandler videoStartedHandler;

        /// <summary>
        /// 帧接收事件；
        /// </summary>
        private FrameReceivedHandler mainHandle;

        /// <summary>
        /// 副头帧接收事件；
        /// </summary>
        private FrameReceivedHandler deputyHandle;

        /// <summary>
        /// 注册处理方法；
        /// </summary>
        private DeviceChangedHandler deviceChangedHandle;

        /// <summary>
        /// 分辨率改变事件；
        /// </summary>
        private ResolutionChangedHandler resolutionChangedHandler;

        /// <summary>
        /// 设备集合改变事件
        /// </summary>
        private DeviceCollectionChangedHandler deviceCollectionChangedHandler;

        /// <summary>
        /// 设备文本；
        /// </summary>
        private string deviceText;

        /// <summary>
        /// 视频格式文本；
        /// </summary>
        private string videoFormatText;

        /// <summary>
        /// 分辨率文本；
        /// </summary>
        private string resolutionText;

        /// <summary>
        /// 缩放比例文本；
        /// </summary>
        private string viewScaleText;

        /// <summary>
        /// 文件大小文本；
        /// </summary>
        private string fileSizeText;

        /// <summary>
        /// 视频帧；
        /// </summary>
        private ImageSource videoFrame;

        /// <summary>
        /// 副头视频帧
        /// </summary>
        private ImageSource deputyFrame;

        /// <summary>
        /// 副头是否可用
        /// </summary>
        private bool deputyEnable = false;
        /// <summary>
        /// 授权验证是否通过
        /// </summary>
        private bool isCameraLicense;

        /// <summary>
        /// 设备集合；
        /// </summary>
        private ObservableCollection<DeviceModel> deviceCollection;

        /// <summary>
        /// 副头集合
        /// </summary>
        private ICollection<DeviceModel> deputyCollection;

        /// <summary>
        /// 当前副头设备；
        /// </summary>
        private DeviceModel currentDeputyDevice;

        /// <summary>
        /// 正在切换中的头设备
        /// </summary>
        private DeviceModel switchingHead;

        /// <summary>
        /// 设备是否发生改变；
        /// </summary>
        private bool IsDeviceChange = false;

        /// <summary>
        /// 当前设备；
        /// </summary>
        private DeviceModel currentDevice;

        /// <summary>
        /// 视频格式集合；
        /// </summary>
        private ObservableCollection<VideoFormatModel> videoFormatCollection;

        /// <summary>
        /// 视频格式是否发生改变；
        /// </summary>
        private bool IsVideoFormatChange = false;

        /// <summary>
        /// 当前视频格式；
        /// </summary>
        private VideoFormatModel currentFormat;

        /// <summary>
        /// 分辨率集合；
        /// </summary>
        private ObservableCollection<ResolutionModel> resolutionCollection;

        /// <summary>
        /// 当前分辨率；
        /// </summary>
        private ResolutionModel currentResolution;

        /// <summary>
        /// 视频分辨率集合
        /// </summary>
        private ObservableCollection<ResolutionModel> videoResolutionCollection;

        /// <summary>
        /// 副头分辨率
        /// </summary>

        private DeputyResolution deputyResolution;

        /// <summary>
        /// 副头分辨率集合
        /// </summary>
        private ObservableCollection<DeputyResolution> deputyResolutionCollection = new ObservableCollection<DeputyResolution>();
        /// <summary>
        /// 副头资料集合
        /// </summary>
        private ObservableCollection<DeputyFormat> deputyFormatCollection = new ObservableCollection<DeputyFormat>();



        /// <summary>
        /// 当前分辨率；
        /// </summary>
        private ResolutionModel currentVideoResolution;

        /// <summary>
        /// 当前视频图像尺寸；视频图像的宽和高都是变化的，通过两次取样的比较以确定其是否发生了改变；
        /// </summary>
        private Size current;

        /// <summary>
        /// 上次视频图像尺寸；视频图像的宽和高都是变化的，通过两次取样的比较以确定其是否发生了改变；
        /// </summary>
        private Size last;

        /// <summary>
        /// 视频图像矩形；用于WPF附属控件（即视频主画面）显示视频图像的矩形区域；
        /// </summary>
        private Int32Rect rect;

        /// <summary>
        /// 图像接收完毕标记；
        /// </summary>
        private static bool isEnd;

        /// <summary>
        /// 副头图像接收完毕标记
        /// </summary>
        private static bool isDeputyEnd;

        /// <summary>
        /// 是否开启副头视频
        /// </summary>
        public bool isOpen = false;

        /// <summary>
        /// 主头图像流；视频图像对象，用于存储接收到的视频的像素数据；
        /// </summary>
        public byte[] data;

        /// <summary>
        /// 副头当前视频图像尺寸；副头视频图像的宽和高都是可变化的，通过两次取样的比较以确定其是否发生了改变；
        /// </summary>
        private Size currentDeputy;

        /// <summary>
        /// 副头上次视频图像尺寸；视频图像的宽和高都是变化的，通过两次取样的比较以确定其是否发生了改变；
        /// </summary>
        private Size lastDeputy;

         /// <summary>
        /// 副头视频图像矩形；用于WPF附属控件（即视频主画面）显示副头视频图像的矩形区域；
        /// </summary>
        private Int32Rect rectDeputy;

        #endregion  
        #region 属性
        /// <summary>
        /// 获取视频控制器工作区唯一实例；
        /// </summary>
        public static VideoControllerWorkspace Instance
        {
            // Static, so every instance shares one value, and only code inside this class can
            // assign it.
            get;
            private set;
        }

        /// <summary>
        /// 获取或设置一个值，指示是否禁止绘制；
        /// </summary>
        public bool ForbiddenDrawing { get; set; }

        /// <summary>
        /// 获取或设置一个值，指示是否检测副头图像；
        /// </summary>
        public static bool HasDeputy { get; set; }

        /// <summary>
        /// 视频真实宽
        /// </summary>
        public static double RealWidth { get; set; }

        /// <summary>
        /// 视频真实高
        /// </summary>
        public static double RealHeight { get; set; }

        #region 扩展字段2016-04-08

        /// <summary>
        /// 标示副头视频已开启
        /// </summary>
        public bool IsStartDeputy { get; set; }

        #endregion
        #endregion

        #region 事件

        /// <summary>
        /// 视频开始事件；
        /// </summary>
        public event VideoStartedHandler VideoStarted
        {
            // Lock-free subscribe. It snapshots the current delegate, builds a combined one, and
            // publishes it with CompareExchange only if the field still holds the snapshot. If
            // another thread changed the field in between, the loop retries with the newer value,
            // so no concurrent subscription is lost.
            add
            {
                var dlg = videoStartedHandler;
                VideoStartedHandler temp;
                do
                {
                    temp = dlg;
                    VideoStartedHandler newDlg = (VideoStartedHandler)Delegate.Combine(temp, value);
                    // CompareExchange returns the value the field held before the call. When that
                    // equals temp, newDlg was stored and the loop ends; otherwise dlg now holds
                    // the other thread's delegate for the next pass.
                    dlg = System.Threading.Interlocked.CompareExchange<VideoStartedHandler>(ref videoStartedHandler, newDlg, temp);
                }
                while (dlg != temp);
            }
            // Same retry loop with Delegate.Remove. Removing a handler that is not subscribed
            // leaves the list unchanged, and removing the only handler sets the field to null,
            // which the null checks before each raise rely on.
            remove
            {
                var dlg = videoStartedHandler;
                VideoStartedHandler temp;
                do
                {
                    temp = dlg;
                    VideoStartedHandler newDlg = (VideoStartedHandler)Delegate.Remove(temp, value);
                    dlg = System.Threading.Interlocked.CompareExchange<VideoStartedHandler>(ref videoStartedHandler, newDlg, temp);
                }
                while (dlg != temp);
            }
        }

        /// <summary>
        /// 分辨率改变事件；
        /// </summary>
        public event ResolutionChangedHandler ResolutionChanged
        {
            // Same compare-and-swap subscribe loop as VideoStarted, applied to
            // resolutionChangedHandler.
            add
            {
                var dlg = resolutionChangedHandler;
                ResolutionChangedHandler temp;
                do
                {
                    temp = dlg;
                    ResolutionChangedHandler newDlg = (ResolutionChangedHandler)Delegate.Combine(temp, value);
                    dlg = System.Threading.Interlocked.CompareExchange<ResolutionChangedHandler>(ref resolutionChangedHandler, newDlg, temp);
                }
                while (dlg != temp);
            }
            // Same compare-and-swap unsubscribe loop; the last removal leaves
            // resolutionChangedHandler null.
            remove
            {
                var dlg = resolutionChangedHandler;
                ResolutionChangedHandler temp;
                do
                {
                    temp = dlg;
                    ResolutionChangedHandler newDlg = (ResolutionChangedHandler)Delegate.Remove(temp, value);
                    dlg = System.Threading.Interlocked.CompareExchange<ResolutionChangedHandler>(ref resolutionChangedHandler, newDlg, temp);
                }
                while (dlg != temp);
            }
        }

        /// <summary>
        /// 设备集合改变事件
        /// </summary>
        public event DeviceCollectionChangedHandler DeviceCollectionChanged
        {
            // Same compare-and-swap subscribe loop, applied to deviceCollectionChangedHandler.
            add
            {
                var dlg = deviceCollectionChangedHandler;
                DeviceCollectionChangedHandler temp;
                do
                {
                    temp = dlg;
                    DeviceCollectionChangedHandler newDlg = (DeviceCollectionChangedHandler)Delegate.Combine(temp, value);
                    dlg = System.Threading.Interlocked.CompareExchange<DeviceCollectionChangedHandler>(ref deviceCollectionChangedHandler, newDlg, temp);
                }
                while (dlg != temp);
            }
            // Same compare-and-swap unsubscribe loop for deviceCollectionChangedHandler.
            remove
            {
                var dlg = deviceCollectionChangedHandler;
                DeviceCollectionChangedHandler temp;
                do
                {
                    temp = dlg;
                    DeviceCollectionChangedHandler newDlg = (DeviceCollectionChangedHandler)Delegate.Remove(temp, value);
                    dlg = System.Threading.Interlocked.CompareExchange<DeviceCollectionChangedHandler>(ref deviceCollectionChangedHandler, newDlg, temp);
                }
                while (dlg != temp);
            }
        }

        #endregion

        #region 构造方法

        /// <summary>
        /// 初始化<see cref="VideoControllerWorkspace"/>类的新实例。
        /// </summary>
        public VideoControllerWorkspace() : base(default(int))
        {
            // The handlers are kept in fields, so each delegate later passed to
            // RegisterFrameReceived stays referenced by this instance for as long as the instance
            // lives.
            mainHandle = new FrameReceivedHandler(OnFrameReceived);
            // One deputy handler is shared by every deputy head. StartDeputy, CurrentDeputyDevice
            // and SwitchingHead all register this same delegate under different device keys.
            deputyHandle = new FrameReceivedHandler(OnDeputyFrameReceived);
            // Registers becomes the device-change callback. Any plug or unplug event clears the
            // license flag and shows a message instead of reloading devices.
            deviceChangedHandle = new DeviceChangedHandler(Registers);
            // Each constructed instance registers its own device-change callback with the SDK.
            CamSDKHelper.RegisterDeviceChanged(deviceChangedHandle);
        }

        #endregion

        #region 方法

        /// <summary>
        /// Nested delegate type for a parameterless method that returns bool.
        /// </summary>
        public delegate bool VideoStop();

        /// <summary>
        /// 获取或设置当前的主头是否处于忙碌状态；=> 此时将跳过帧处理方法；
        /// </summary>
        public static bool IsBusy { get; set; }

        /// <summary>
        /// 帧接收方法；该方法具有时间跨度的概念；
        /// </summary>
        /// <param name="src">指向图像数据的指针；</param>
        /// <param name="width">视频图像的宽；</param>
        /// <param name="height">视频图像的高；</param>
        /// <param name="size">视频图像的大小；</param>
        /// <returns>是否成功；</returns>
        private bool OnFrameReceived(IntPtr src, int width, int height, int size)
        {
            // Frames are dropped while IsBusy is true, which the setters set around each SDK
            // reconfiguration call, and also when there is no WPF Application whose Dispatcher
            // could draw them.
            if (System.Windows.Application.Current != null && !IsBusy)
            {
                // isEnd marks a frame as pending until its queued write clears it; this method
                // sets it but never reads it.
                isEnd = true;
                current = new Size(width, height);
                // Bitmap, rectangle and buffer size are rebuilt only when the frame size differs
                // from the previous frame. While the size stays the same, every frame reuses the
                // same WriteableBitmap.
                if (!Size.Equals(current, last))
                {
                    // last is updated right away on this thread, before the queued bitmap creation
                    // runs, so the next frame of the same size goes straight to the write path.
                    // Because last starts at 0x0, the first real frame always takes this branch.
                    last = current;
                    // BeginInvoke calls at the same priority run in order on one Dispatcher, so
                    // this bitmap is created before the pixel write queued below for the same
                    // frame runs.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        // Bgr24 at 96 DPI uses 3 bytes per pixel. A 1920x1080 frame therefore has
                        // 5760-byte rows and 6,220,800 bytes in all.
                        VideoFrame = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgr24, null);
                        // RealWidth and RealHeight are static, so every instance and every reader
                        // sees the size of the latest main frame that changed the dimensions.
                        RealWidth = width;
                        RealHeight = height;
                        // Both events are raised on the UI thread and only when the size changes:
                        // once for the first frame and again after each resize. They are not
                        // raised per frame.
                        if (videoStartedHandler != null)
                             videoStartedHandler(this, new VideoStartEventArgs { Width = width, Height = height });
                        if (resolutionChangedHandler != null)
                        {
                            ResolutionChangedEventArgs eves = new ResolutionChangedEventArgs();
                            eves.RealHeight = height;
                            eves.RealWidth = width;
                             resolutionChangedHandler(this, eves);
                        }
                    }));
                    // rect and data are replaced on the callback thread at once, while the
                    // matching bitmap is still only queued.
                    rect = new Int32Rect(0, 0, width, height);
                    // The buffer is sized from the SDK-reported byte count, not from
                    // width*height*3. For a 640x480 Bgr24 frame with unpadded rows, both give
                    // 921,600 bytes.
                    data = new byte[size];
                }
                // Copies data.Length bytes, the size given with the frame that last changed the
                // dimensions. While the dimensions stay the same, this matches each frame's size.
                // Each frame gets its own array, and the queued write keeps this frame's rectangle
                // and array, so it never reads a later frame or a later size.
                data = new byte[data.Length];
                // Copies from the native pointer, which is valid only during this callback, into
                // managed memory that the later queued write can still use.
                Marshal.Copy(src, data, 0, data.Length);
                Int32Rect frameRect = rect;
                byte[] frameData = data;
                // Forces a full garbage collection on every drawn frame, so the per-frame arrays
                // allocated above are reclaimed each time.
                GC.Collect();
                if (System.Windows.Application.Current != null)
                {
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Only WriteableBitmap or null is ever assigned to VideoFrame in this
                        // class, so the cast yields the bitmap created for the current size.
                        WriteableBitmap wri = VideoFrame as WriteableBitmap;
                        // The stride width*3 matches Bgr24. WritePixels needs at least
                        // stride*height bytes for frameRect, for example 5760*1080 = 6,220,800
                        // bytes for a 1920x1080 frame.
                        wri.WritePixels(frameRect, frameData, width * 3, 0);
                        // Console.WriteLine on a byte array prints the array's type name, not its
                        // bytes.
                        System.Console.WriteLine(frameData);
                        // Runs on the UI thread after the pixels are written, ending the pending
                        // state set when the frame arrived.
                        isEnd = false;
                    }));
                }
            }
            // Returns false in every case, whether the frame was drawn or skipped.
            return false;
        }

        /// <summary>
        /// 获取或设置当前的副头是否处于忙碌状态；=> 此时将跳过帧处理方法；
        /// </summary>
        public static bool IsDeputyBusy { get; set; }

        /// <summary>
        /// 副头帧接收方法；该方法具有时间跨度的概念；
        /// </summary>
        /// <param name="src">指向图像数据的指针；</param>
        /// <param name="width">视频图像的宽；</param>
        /// <param name="height">视频图像的高；</param>
        /// <param name="size">视频图像的大小；</param>
        /// <returns>是否成功；</returns>
        private bool OnDeputyFrameReceived(IntPtr src, int width, int height, int size)
        {
            // Checks IsBusy, the same flag the main-head setters raise, so deputy frames are also
            // dropped while the main head is being reconfigured.
            if (System.Windows.Application.Current != null && !IsBusy)
            {
                // While an earlier deputy frame's write is still queued, new deputy frames are
                // dropped and true is returned. Deputy drawing is thus held to the pace at which
                // the Dispatcher clears isDeputyEnd.
                if (isDeputyEnd)
                {
                    return true;
                }
                // isDeputyEnd is static, so this throttle is shared by all instances and all
                // deputy heads.
                isDeputyEnd = true;
                currentDeputy = new Size(width, height);
                // Same size-change test as the main path. lastDeputy starts at 0x0, so the first
                // deputy frame always creates DeputyFrame.
                if (!Size.Equals(currentDeputy, lastDeputy))
                {
                    lastDeputy = currentDeputy;
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        // The deputy bitmap is created on the UI thread, ahead of the pixel write
                        // queued below for this frame.
                        DeputyFrame = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgr24, null);
                    }));
                    // The queued write below reads the rectDeputy field when it runs, not a copy
                    // taken here.
                    rectDeputy = new Int32Rect(0, 0, width, height);
                }
                // Each deputy frame gets its own local array, sized from the SDK byte count, which
                // the queued lambda captures.
                byte[] data = new byte[size];
                Marshal.Copy(src, data, 0, data.Length);

                if (System.Windows.Application.Current != null)
                {
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        WriteableBitmap wri = DeputyFrame as WriteableBitmap;
                        // Stride is width*3 for Bgr24. For a 640x480 deputy frame that is 1920
                        // bytes per row and 921,600 bytes in all.
                        wri.WritePixels(rectDeputy, data, width * 3, 0);

                        System.Console.WriteLine(data);
                        // Clearing the flag on the UI thread lets the next deputy frame through
                        // the check at the top.
                        isDeputyEnd = false;

                    }));
                }
            }
            // Returns false for every frame that gets past the throttle check.
            return false;
        }

        /// <summary>
        /// 初始化所有数据
        /// </summary>
        public void InitializeDeviceCollection()
        {
            // isFinish guards against re-entry. A call made while a reload is running skips the
            // reload but still raises DeviceCollectionChanged at the end.
            if (isFinish)
            {
                isFinish = false;
                // The lock serializes SDK unload, reload and collection rebuilding for callers
                // that pass the check above together.
                lock (this)
                {
                    //卸载并释放视频提取工作区
                    CaptureHelper.UninitializedSDK();

                    //加载并启用视频提取工作区
                    CaptureHelper.InitializedSDK();

                    // The device list is read only after the SDK has been reinitialized, so it
                    // reflects the devices the SDK finds now.
                    ObservableCollection<DeviceModel> items = ReadDeviceCollection();
                    // New collection objects replace the old ones. Bindings get a PropertyChanged
                    // notice and drop any items from before the reload.
                    DeviceCollection = new ObservableCollection<DeviceModel>();
                    DeputyCollection = new ObservableCollection<DeviceModel>();
                    foreach (DeviceModel item in items)
                    {
                        //根据不同头部类型添加到不同集合
                        if (item.DeviceType == DeviceType.Main)
                        {
                            // Dispatcher.Invoke adds each item on the UI thread and waits, so
                            // DeviceCollection.Count is complete when it is read below.
                            System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                            {
                                DeviceCollection.Add(item);
                            }));
                        }
                        else if (item.DeviceType == DeviceType.Deputy)
                        {
                            System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                            {
                                DeputyCollection.Add(item);
                            }));
                        }
                        else if (item.DeviceType == DeviceType.Certificate)
                        {
                            // Certificate-type devices join DeputyCollection, so they can become
                            // CurrentDeputyDevice just like deputy heads.
                            System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                            {
                                DeputyCollection.Add(item);
                            }));
                        }
                    }
                    if (DeviceCollection.Count > 0)
                    {
                        // Setting CurrentDevice starts the selection chain. It registers the main
                        // frame callback, selects the device in CaptureHelper, then loads formats,
                        // which selects the first format and, in turn, the first resolution.
                        CurrentDevice = DeviceCollection.FirstOrDefault();
                        // current holds the size of the last main frame received and stays 0x0
                        // until one arrives. Only when a size is known is a blank bitmap of that
                        // size prepared ahead of the next frame.
                        if (CurrentDevice != null && current.Width != 0 && current.Height != 0)
                        {
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                            {
                                VideoFrame = new WriteableBitmap((int)current.Width, (int)current.Height, 96, 96, PixelFormats.Bgr24, null);
                            }));
                        }
                    }
                    else
                    {
                        // With no main device the image is cleared. last is reset to 0x0, so the
                        // next frame of any size rebuilds the bitmap and raises VideoStarted
                        // again.
                        VideoFrame = null;
                        last = new Size(0, 0);
                    }
                    // HasDeputy is static and also gates DeputyEnable from starting the deputy
                    // video.
                    HasDeputy = (DeputyCollection.Count > 0);
                    if (DeputyCollection != null && HasDeputy)
                    {
                        // Selecting the first deputy registers the deputy frame callback and sets
                        // DeputyModel, but does not open the camera; StartDeputy does that.
                        CurrentDeputyDevice = DeputyCollection.FirstOrDefault();
                    }
                    else
                    {
                        // Setting null leaves DeputyModel at its previous value, because the
                        // setter updates it only for non-null devices.
                        CurrentDeputyDevice = null;
                    }
                }
                // isFinish is set back to true only on normal completion. If a call inside the
                // lock throws, later calls skip the reload.
                isFinish = true;
            }
            // Raised after every call, including skipped reloads, on the caller's thread.
            if (deviceCollectionChangedHandler != null)
            {
                deviceCollectionChangedHandler(this, new DeviceCollectionChangedEventArgs());
            }
        }

        /// <summary>
        /// 设备插拔处理方法
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool Registers(IntPtr type)
        {
            // Runs as the device-change callback. Any plug or unplug marks the cameras unlicensed,
            // which IsRegisters and IsCameraLicense then report, and shows a message box that
            // blocks the calling thread until dismissed. The type argument is not read.
            CaptureHelper.IsCameraLicense = false;
            MessageBox.Show("Hot swappable is not supported. Please restart the software！");
            return true;
        }

        #region 方法

        /// <summary>
        /// 检测授权设备是否都已授权
        /// </summary>
        /// <returns></returns>
        public bool IsRegisters()
        {
            // Reports CaptureHelper's license flag, which Registers sets to false after any device
            // change.
            return CaptureHelper.IsCameraLicense;
        }

        /// <summary>
        /// 副头设备
        /// </summary>
        public DeviceModel DeputyModel { get; set; }

        /// <summary>
        ///启动副头视频
        /// </summary>
        /// <param name="model">设备model</param>
        public void StartDeputy(DeviceModel model)
        {

            // A null model is ignored, and neither DeputyModel nor IsStartDeputy changes.
            if (model != null)
            {
                DeputyModel = model;
                // The callback is registered before the camera is opened, so the handler is
                // already in place when the device starts delivering frames.
                CamSDKHelper.RegisterFrameReceived(model.Key, deputyHandle);
                CamSDKHelper.OpenCamera(model.Key, 0, 0, 0);

                // IsStartDeputy only records the request; it is set whatever OpenCamera returns.
                IsStartDeputy = true;
            }
        }

        /// <summary>
        /// 检测副头是否被占用
        /// </summary>
        public bool IsHeadOccupancy()
        {
            // Returns false only when CaptureHelper.DeputyCode equals CAMERA_LICENSE_CODE. Any
            // other code, including success, counts as occupied.
            if (CaptureHelper.DeputyCode == ErrorCode.CAMERA_LICENSE_CODE)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///停止副头视频
        /// </summary>
        public void StopDeputy()
        {
            // Closes the deputy last opened or switched to (DeputyModel), which can differ from
            // CurrentDeputyDevice.
            if (DeputyModel != null)
            {
                // DeputyModel stays set after closing, so a later StartDeputy or StopDeputy can
                // still target the same head.
                CamSDKHelper.CloseCamera(DeputyModel.Key);

                IsStartDeputy = false;
            }
        }

        /// <summary>
        /// 停止视频流（相当于关闭摄像头）
        /// </summary>
        public void StopVideoFrame()
        {
            // Closes the main camera by key but keeps CurrentDevice, VideoFrame and the stored
            // frame size, so reopening can reuse them.
            if (CurrentDevice != null)
            {
                CamSDKHelper.CloseCamera(CurrentDevice.Key);
            }
        }

        #endregion

        #region 副头属性

        /// <summary>
        /// 获取副头视频帧
        /// </summary>
        public ImageSource DeputyFrame
        {
            get
            {
                return deputyFrame;
            }
            set
            {
                // Assigned on the UI thread by the deputy frame path, so bindings receive
                // PropertyChanged there.
                deputyFrame = value;
                RaisePropertyChanged("DeputyFrame");
            }
        }

        /// <summary>
        /// 是否启动副头
        /// </summary>
        public bool DeputyEnable
        {
            get
            {
                return deputyEnable;

            }
            set
            {
                // Setting true starts the deputy only when HasDeputy is true and a deputy is
                // selected. Setting false only stores the value and does not close the camera;
                // StopDeputy does that.
                deputyEnable = value;
                //如果启动副头则加载副头视频
                if (HasDeputy && CurrentDeputyDevice != null)
                {
                    if (value)
                    {
                        StartDeputy(CurrentDeputyDevice);
                    }
                }
                RaisePropertyChanged("DeputyEnable");
            }
        }

        /// <summary>
        /// 授权相机设备
        /// </summary>
        public bool IsCameraLicense
        {
            get
            {
                // Each read refreshes from CaptureHelper, so a value stored through the setter is
                // overwritten by the next get.
                isCameraLicense = CaptureHelper.IsCameraLicense;
                return isCameraLicense;
            }
            set
            {
                isCameraLicense = value;
            }
        }

        /// <summary>
        /// 副头集合
        /// </summary>
        public ICollection<DeviceModel> DeputyCollection
        {
            get
            {
                return deputyCollection;
            }
            set
            {
                // Replacing the collection notifies bindings. Items added later reach them only
                // through the collection's own change events.
                deputyCollection = value;
                RaisePropertyChanged("DeputyCollection");
            }
        }

        /// <summary>
        /// 用户是否开启副头
        /// </summary>
        public bool IsOpenDeputyVideo { get; set; }

        /// <summary>
        /// 当前副头设备；
        /// </summary>
        public DeviceModel CurrentDeputyDevice
        {
            get
            {
                return currentDeputyDevice;
            }
            set
            {
                // Selecting a deputy registers the shared deputy handler for its key and makes it
                // DeputyModel, so StopDeputy closes it. The camera itself is not opened here.
                currentDeputyDevice = value;
                RaisePropertyChanged("CurrentDeputyDevice");
                if (value != null)
                {
                    CamSDKHelper.RegisterFrameReceived(value.Key, deputyHandle);
                    DeputyModel = value;
                }
            }
        }


        /// <summary>
        /// 切换的头
        /// </summary>
        public DeviceModel SwitchingHead
        {
            get
            {
                return switchingHead;
            }
            set
            {
                // Unlike CurrentDeputyDevice, this also tells CaptureHelper about the head.
                // CurrentDeputyDevice is left unchanged, so the feature methods below keep using
                // the previously selected deputy key.
                switchingHead = value;
                RaisePropertyChanged("SwitchingHead");
                if (value != null)
                {
                    CamSDKHelper.RegisterFrameReceived(value.Key, deputyHandle);
                    CaptureHelper.SetCurrentDeputyDevice(value);
                    DeputyModel = value;
                }
            }
        }
        #endregion

        #region 主头属性

        /// <summary>
        /// 获取或设置视频帧；
        /// </summary>
        public ImageSource VideoFrame
        {
            get
            {
                return videoFrame;
            }
            set
            {
                // PropertyChanged is raised on whichever thread assigns. The frame paths assign on
                // the Dispatcher, but the no-device branch of InitializeDeviceCollection assigns
                // on its own thread.
                videoFrame = value;
                RaisePropertyChanged("VideoFrame");
            }
        }

        /// <summary>
        /// 获取或设置设备文本；
        /// </summary>
        public string DeviceText
        {
            get
            {
                return deviceText;
            }
            set
            {
                deviceText = value;
                RaisePropertyChanged("DeviceText");
            }
        }

        /// <summary>
        /// 获取或设置视频格式文本；
        /// </summary>
        public string VideoFormatText
        {
            get
            {
                return videoFormatText;
            }
            set
            {
                videoFormatText = value;
                RaisePropertyChanged("VideoFormatText");
            }
        }

        /// <summary>
        /// 获取或设置分辨率文本；
        /// </summary>
        public string ResolutionText
        {
            get
            {
                return resolutionText;
            }
            set
            {
                resolutionText = value;
                RaisePropertyChanged("ResolutionText");
            }
        }

        /// <summary>
        /// 获取或设置缩放比例文本；
        /// </summary>
        public string ViewScaleText
        {
            get
            {
                return viewScaleText;
            }
            set
            {
                viewScaleText = value;
                RaisePropertyChanged("ViewScaleText");
            }
        }

        /// <summary>
        /// 获取或设置文件大小文本；
        /// </summary>
        public string FileSizeText
        {
            get
            {
                return fileSizeText;
            }
            set
            {
                fileSizeText = value;
                RaisePropertyChanged("FileSizeText");
            }
        }

        /// <summary>
        /// 获取或设置设备集合；
        /// </summary>
        public ObservableCollection<DeviceModel> DeviceCollection
        {
            get
            {
                return deviceCollection;
            }
            set
            {
                deviceCollection = value;
                RaisePropertyChanged("DeviceCollection");
            }
        }

        /// <summary>
        /// 获取或设置当前设备；
        /// </summary>
        public DeviceModel CurrentDevice
        {
            get
            {
                return currentDevice;
            }
            set
            {
                // Marks a device switch in progress. In the chain below, the CurrentFormat setter
                // then skips SetCurrentVideoFormat, because CaptureHelper.SetCurrentDevice has
                // just been called for this device.
                IsDeviceChange = true;
                currentDevice = value;
                RaisePropertyChanged("CurrentDevice");
                if (value != null)
                {
                    // Frames from the new device go to OnFrameReceived. The previously selected
                    // device's registration is not removed here.
                    CamSDKHelper.RegisterFrameReceived(value.Key, mainHandle);

                    // IsBusy makes both frame callbacks drop frames while the device is switched.
                    // If SetCurrentDevice throws, IsBusy stays true and frames stay dropped.
                    IsBusy = true;
                    CaptureHelper.SetCurrentDevice(value);
                    IsBusy = false;
                }
                // Runs for null as well and passes the null device on to
                // CaptureHelper.GetVideoFormatCollection. Example chain for device D:
                // SetCurrentDevice(D), then CurrentFormat = first format (SDK call skipped), then
                // CurrentResolution = first resolution (SDK call skipped). Only SetCurrentDevice
                // reaches the SDK.
                InitializedFormatCollection();
                // The flag is cleared after the whole chain, so a later user pick of a format does
                // call SetCurrentVideoFormat.
                IsDeviceChange = false;
            }
        }

        /// <summary>
        /// 获取或设置视频格式集合；
        /// </summary>
        public ObservableCollection<VideoFormatModel> VideoFormatCollection
        {
            get
            {
                return videoFormatCollection;
            }
            set
            {
                videoFormatCollection = value;
                RaisePropertyChanged("VideoFormatCollection");
            }
        }

        /// <summary>
        /// 获取或设置当前视频格式；
        /// </summary>
        public VideoFormatModel CurrentFormat
        {
            get
            {
                return currentFormat;
            }
            set
            {
                // Marks a format switch in progress, so the CurrentResolution setter reached
                // through InitializedResolutionCollection skips SetCurrentResolution.
                IsVideoFormatChange = true;
                currentFormat = value;
                RaisePropertyChanged("CurrentFormat");
                if (value != null)
                {
                    //该判断请勿修改==>不加载配置;
                    if (!IsDeviceChange)
                    {
                        IsBusy = true;
                        // Runs only when the user picks a format directly, not during a device
                        // switch. Frames are dropped for the duration of the call.
                        CaptureHelper.SetCurrentVideoFormat(value);
                        IsBusy = false;
                    }
                    // Reloads the resolutions for the new format and selects the first one, which
                    // also runs RecordDeviceSetting.
                    InitializedResolutionCollection();
                }
                else
                {
                    // For a null format, the resolution list is emptied. The backing field is
                    // cleared directly, so no CurrentResolution change is raised and
                    // RecordDeviceSetting does not run.
                    ResolutionCollection = new ObservableCollection<ResolutionModel>();
                    currentResolution = null;
                }
                IsVideoFormatChange = false;
            }
        }

        /// <summary>
        /// 获取或设置分辨率集合；
        /// </summary>
        public ObservableCollection<ResolutionModel> ResolutionCollection
        {
            get
            {
                return resolutionCollection;
            }
            set
            {
                resolutionCollection = value;
                RaisePropertyChanged("ResolutionCollection");
            }
        }

        /// <summary>
        /// 获取或设置当前分辨率；
        /// </summary>
        public ResolutionModel CurrentResolution
        {
            get
            {
                return currentResolution;
            }
            set
            {
                // The field is set and bindings are notified before any SDK call, so the UI shows
                // the new resolution even while frames are dropped.
                currentResolution = value;
                RaisePropertyChanged("CurrentResolution");
                if (value != null)
                {
                    //该判断请勿修改==>不加载配置;
                    if (!IsVideoFormatChange)
                    {
                        // Reached only when the user picks a resolution directly. During a format
                        // or device switch IsVideoFormatChange is true and this call is skipped.
                        IsBusy = true;
                        CaptureHelper.SetCurrentResolution(value);
                        IsBusy = false;
                    }
                    // Runs for every non-null resolution, including the ones chosen automatically
                    // during a switch.
                    RecordDeviceSetting(value);
                }
            }
        }

        /// <summary>
        /// 记录设备信息；
        /// </summary>
        /// <param name="value"></param>
        private void RecordDeviceSetting(ResolutionModel value)
        {
            // Without a selected main device, no SDK queries are made.
            if (CurrentDevice == null)
            {
                return;
            }
            // Filling the builder with 256 NUL characters gives the native call a 256-character
            // buffer to write the identifier into.
            string vid = new string('\0', 256);
            StringBuilder vidSb = new StringBuilder(vid);
            CamSDKHelper.GetDevVid(CurrentDevice.Key, vidSb);
            vid = vidSb.ToString();
            string pid = new string('\0', 256);
            StringBuilder pidSb = new StringBuilder(pid);
            // Same buffer setup as the vendor query, this time for the product identifier.
            CamSDKHelper.GetDevPid(CurrentDevice.Key, pidSb);
            pid = pidSb.ToString();
        }

        /// <summary>
        /// 获取或设置视频分辨率集合
        /// </summary>
        public ObservableCollection<ResolutionModel> VideoResolutionCollection
        {
            get
            {
                return videoResolutionCollection;
            }
            set
            {
                videoResolutionCollection = value;
                RaisePropertyChanged("VideoResolutionCollection");
            }
        }

        /// <summary>
        /// 副头分辨率集合
        /// </summary> 
        public ObservableCollection<DeputyResolution> DeputyResolutionCollection
        {
            get
            {
                return deputyResolutionCollection;
            }
            set
            {
                deputyResolutionCollection = value;
                RaisePropertyChanged("DeputyResolutionCollection");
            }
        }

        /// <summary>
        /// 副头资料集合
        /// </summary> 
        public ObservableCollection<DeputyFormat> DeputyFormatCollection
        {
            get
            {
                return deputyFormatCollection;
            }
            set
            {
                deputyFormatCollection = value;
                RaisePropertyChanged("DeputyFormatCollection");
            }
        }

        /// <summary>
        /// 副头资料宽高
        /// </summary>
        public DeputyResolution DeputyResolution
        {
            get { return deputyResolution; }
            set
            {
                // Selecting a deputy resolution applies it to the SDK immediately through
                // SetPeputyVideoFormat. Setting null stores it and makes no SDK call.
                deputyResolution = value;
                RaisePropertyChanged("DeputyResolution");
                SetPeputyVideoFormat();
            }
        }

        /// <summary>
        /// 获取副头支持的分辨率
        /// </summary>
        public void GetDeputyResolution()
        {
            // Dereferences CurrentDeputyDevice, so a deputy must be selected first. Results are
            // appended to the existing collections without clearing them, so a second call adds
            // every entry again.
            int formatCount = 0;
            CamSDKHelper.GetDeviceVideoFormatCount(CurrentDeputyDevice.Key, ref formatCount);

            // All formats' resolutions go into one flat list with no format index. If format 0 has
            // 640x480 and 1280x720 and format 1 has 640x480, the list holds three entries, two of
            // them "640*480".
            for (int j = 0; j < formatCount; j++)
            {
                string formatName = CamSDKHelper.GetDeviceVideoFormatName(CurrentDeputyDevice.Key, j);
                // FormatID is the loop index j, the same index later passed to
                // GetDeviceResolutionCount.
                DeputyFormatCollection.Add(new DeputyFormat() { FormatName = formatName, FormatID = j });

                int resolutionCount = 0;

                CamSDKHelper.GetDeviceResolutionCount(CurrentDeputyDevice.Key, j, ref resolutionCount);

                for (int i = 0; i < resolutionCount; i++)
                {
                    int width = 0, height = 0;
                    CamSDKHelper.GetDeviceResolution(CurrentDeputyDevice.Key, j, i, ref width, ref height);
                    // ResolutionList is the display text, for example "1280*720"; Width and Height
                    // keep the numbers that SetPeputyVideoFormat sends to the SDK.
                    DeputyResolutionCollection.Add(new DeputyResolution() { ResolutionList = width + "*" + height, Width = width, Height = height });
                }
            }
        }

        /// <summary>
        /// 设置副头资料
        /// </summary>
        public void SetPeputyVideoFormat()
        {
            // DeputyResolution and deputyResolution are the same value; the property is checked
            // and the field is read.
            if (CurrentDeputyDevice != null && DeputyResolution != null)
            {
                // Only width and height reach the SDK; the format a resolution was listed under is
                // not passed.
                CamSDKHelper.SetDeviceResolution(CurrentDeputyDevice.Key, deputyResolution.Width, deputyResolution.Height);
            }

        }
        /// <summary>
        /// 获取或设置当前视频分辨率
        /// </summary>
        public ResolutionModel CurrentVideoResolution
        {
            get
            {
                return currentVideoResolution;
            }
            set
            {
                currentVideoResolution = value;
                RaisePropertyChanged("CurrentVideoResolution");
                if (value != null)
                {
                    // Unlike CurrentResolution, this is applied every time, with no switch flag to
                    // skip it and no RecordDeviceSetting call. Frames are dropped while it runs.
                    IsBusy = true;
                    CaptureHelper.SetCurrentResolution(value);
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// 释放视频提取工作区；
        /// </summary>
        /// <returns></returns>
        public int Dispose()
        {
            // Not IDisposable. Callers must call this themselves and receive the SDK's return
            // code. A key device opened by BeepInitialization is closed first.
            if (BackKeyRecept != null) BeepAntiInitialization();
            // Unloads the SDK for all devices and returns its code. InitializeDeviceCollection
            // loads it again.
            return CaptureHelper.UninitializedSDK();
        }

        #endregion

        #region 方法

        /// <summary>
        /// Starts true so the first InitializeDeviceCollection call runs. It is false only while a
        /// reload is in progress.
        /// </summary>
        private bool isFinish = true;

        private Size DeputyLast = new Size(0, 0);

        /// <summary>
        /// 初始化视频格式集合；
        /// </summary>
        private void InitializedFormatCollection()
        {
            // With an empty list, CurrentFormat keeps its previous value and the resolution list
            // is not refreshed for the new device.
            VideoFormatCollection = ReadVideoFormatCollection(CurrentDevice);
            if (VideoFormatCollection.Count > 0)
            {
                // Selecting the first format runs the CurrentFormat setter, which loads and
                // selects the resolutions.
                CurrentFormat = VideoFormatCollection.FirstOrDefault();
            }
        }

        /// <summary>
        /// 初始化分辨率集合；
        /// </summary>
        private void InitializedResolutionCollection()
        {
            // With an empty list, CurrentResolution keeps its previous value and
            // RecordDeviceSetting does not run.
            ResolutionCollection = ReadResolutionCollection(CurrentDevice, CurrentFormat);
            if (ResolutionCollection.Count > 0)
            {
                CurrentResolution = ResolutionCollection.FirstOrDefault();
            }
            // A fixed list of three sizes (1920x1080, 1280x720, 640x480) is built for the current
            // device and format, whatever the device reports. This dereferences CurrentDevice.Key.
            VideoResolutionCollection = new ObservableCollection<ResolutionModel>();
            VideoResolutionCollection.Add(new ResolutionModel(CurrentDevice.Key, 1920, 1080, CurrentFormat));
            VideoResolutionCollection.Add(new ResolutionModel(CurrentDevice.Key, 1280, 720, CurrentFormat));
            VideoResolutionCollection.Add(new ResolutionModel(CurrentDevice.Key, 640, 480, CurrentFormat));
        }

        /// <summary>
        /// 载入设备集合；
        /// </summary>
        /// <returns>设备集合；</returns>
        public ObservableCollection<DeviceModel> ReadDeviceCollection()
        {
            ObservableCollection<DeviceModel> deviceCollection = new ObservableCollection<DeviceModel>();
            // Copies CaptureHelper's list into a new ObservableCollection, so the caller owns the
            // result and later changes do not touch CaptureHelper's list.
            ICollection<DeviceModel> collection = CaptureHelper.GetDeviceCollection();
            foreach (DeviceModel item in collection)
            {
                deviceCollection.Add(item);
            }
            return deviceCollection;
        }

        /// <summary>
        /// 获取视频格式集合；
        /// </summary>
        /// <param name="device">视频设备；</param>
        /// <returns>视频格式集合；</returns>
        private ObservableCollection<VideoFormatModel> ReadVideoFormatCollection(DeviceModel device)
        {
            ObservableCollection<VideoFormatModel> videoFormatCollection = new ObservableCollection<VideoFormatModel>();
            // Same copy pattern for formats, so the result can be bound and replaced as a whole.
            ICollection<VideoFormatModel> collection = CaptureHelper.GetVideoFormatCollection(device);
            foreach (VideoFormatModel item in collection)
            {
                videoFormatCollection.Add(item);
            }
            return videoFormatCollection;
        }

        /// <summary>
        /// 获取分辨率集合；
        /// </summary>
        /// <param name="device">视频设备；</param>
        /// <param name="format">视频格式；</param>
        /// <returns>分辨率集合；</returns>
        private ObservableCollection<ResolutionModel> ReadResolutionCollection(DeviceModel device, VideoFormatModel format)
        {
            ObservableCollection<ResolutionModel> resolutionCollection = new ObservableCollection<ResolutionModel>();
            // Same copy pattern for the resolutions of one device and format pair.
            ICollection<ResolutionModel> collection = CaptureHelper.GetResolutionCollection(device, format);
            foreach (ResolutionModel item in collection)
            {
                resolutionCollection.Add(item);
            }
            return resolutionCollection;
        }

        #region 扩展业务逻辑2016-04-12


        /// <summary>
        /// 拍照；
        /// </summary>
        /// <param name="SsveMainPath">图像保存路径（调用方传值）</param>
        /// <returns>0表示成功，非0表示失败</returns>
        public int Photograph(DeviceType model, StringBuilder SsveMainPath)
        {
            // Same routing as every feature method below. Main uses the CurrentDevice key and
            // Deputy uses the CurrentDeputyDevice key. Any other type, such as Certificate, or a
            // missing selection returns NOTSUPPORT_CODE without calling the SDK.
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // The caller's path builder goes straight to the SDK, and its result code is
                    // returned unchanged.
                    return CamSDKHelper.SnapshotCapture(CurrentDevice.Key, SsveMainPath);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.SnapshotCapture(CurrentDeputyDevice.Key, SsveMainPath);
                }
            }
            // Reached when the requested head type has no selected device or is neither Main nor
            // Deputy.
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 水印
        /// </summary>
        /// <param name="model"></param>
        /// <param name="Content"></param>
        /// <param name="Position"></param>
        /// <param name="FontSize"></param>
        /// <param name="font"></param>
        /// <param name="fItalic"></param>
        /// <param name="fUnderline"></param>
        /// <param name="fWeight"></param>
        /// <param name="angle"></param>
        /// <param name="transparent"></param>
        /// <param name="colorR"></param>
        /// <param name="colorG"></param>
        /// <param name="colorB"></param>
        /// <param name="isAvailabel"></param>
        public int WaterMark(DeviceType model, string Content, int Position, int FontSize, string font, bool fItalic, bool fUnderline, bool fWeight, float angle, float transparent, int colorR, int colorG, int colorB, bool isAvailabel)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // Every watermark setting is forwarded unchanged, with no range checks on
                    // position, size, angle, transparency or colour values.
                    return CamSDKHelper.SetImageWatermark(CurrentDevice.Key, Content, Position, FontSize, font, fItalic, fUnderline, fWeight, angle, transparent, colorR, colorG, colorB, isAvailabel);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.SetImageWatermark(CurrentDeputyDevice.Key, Content, Position, FontSize, font, fItalic, fUnderline, fWeight, angle, transparent, colorR, colorG, colorB, isAvailabel);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 降噪
        /// </summary>
        /// <param name="model"></param>
        /// <param name="IsAvailabel"></param>
        /// <returns></returns>
        public int IsNoise(DeviceType model, bool IsAvailabel)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // The denoise switch goes to the main device key; the return is the SDK's
                    // result code.
                    return CamSDKHelper.camSetImageDenoise(CurrentDevice.Key, IsAvailabel);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.camSetImageDenoise(CurrentDeputyDevice.Key, IsAvailabel);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 自动裁剪（以后的智能收边、摄像头扫描边框）
        /// </summary>
        /// <param name="CropType">枚举类型CropAreaType,0：无；1：工具箱裁边；2：摄像头裁边(以后的智能收边)；3：摄像头和工具箱同时裁边；</param>
        /// <returns>0表示成功，非0表示失败</returns>
        public int AutoCrop(DeviceType model, int CropType)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // CropType is forwarded as an integer without checking that it is within the
                    // documented 0 to 3 range.
                    return CamSDKHelper.AutoCropArea(CurrentDevice.Key, CropType);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.AutoCropArea(CurrentDeputyDevice.Key, CropType);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 设置自定义裁边横纵坐标
        /// </summary>
        /// <param name="mode">设备类型 0表示主头，1表示副头</param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="right"></param>
        /// <param name="bottom"></param>
        /// <returns></returns>
        public int CustomCropArea(DeviceType model, int left, int top, int right, int bottom)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // Coordinates are forwarded as given; this method does not check that left <
                    // right or top < bottom.
                    return CamSDKHelper.SetCropRectangle(CurrentDevice.Key, left, top, right, bottom);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.SetCropRectangle(CurrentDeputyDevice.Key, left, top, right, bottom);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 设置快拍：正常或镜像
        /// </summary>
        /// <param name="model"></param>
        /// <param name="type">0 正常 1 镜像</param>
        /// <returns></returns>
        public int SetAdjust(DeviceType model, int type)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // The mode integer is forwarded unchanged to the selected head.
                    return CamSDKHelper.SetAdjust(CurrentDevice.Key, type);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.SetAdjust(CurrentDeputyDevice.Key, type);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 设置输出颜色样式：彩色、黑白（仅对SDK内部处理的图像有效， 生成CPU图像存在误差有偏暗的现象）
        /// </summary>
        /// <param name="model"></param>
        /// <param name="type">0 彩色 1 黑白 2 阴影灰度处理 3 漫画灰度处理 4 黑白底彩色水印</param>
        /// <returns></returns>
        public int SetImageColorStyle(DeviceType model, int type)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // The style number is forwarded as given; values outside the documented 0 to 4
                    // are left to the SDK.
                    return CamSDKHelper.SetImageColorStyle(CurrentDevice.Key, type);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.SetImageColorStyle(CurrentDeputyDevice.Key, type);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 设置图像旋转方向
        /// </summary>
        /// <param name="mode">设备类型 0表示主头，1表示副头</param>
        /// <param name="rotateMode">旋转角度 枚举类型ImageRotateMode，0:无旋转；1:左转90度；2:右转90度；3:旋转180度。</param>
        /// <returns></returns>
        public int RotateCapture(DeviceType model, int rotateMode)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // rotateMode is forwarded as an integer, for example 3 for the documented
                    // 180-degree rotation.
                    return CamSDKHelper.RotateCapture(CurrentDevice.Key, rotateMode);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.RotateCapture(CurrentDeputyDevice.Key, rotateMode);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 设置高清图像单位英寸的像素数（主头、副头、证件头） 设置后影响抓拍的DPI属性
        /// </summary>
        /// <param name="model">设备类型 0表示主头，1表示副头</param>
        /// <param name="xDPI">横向DPI</param>
        /// <param name="yDPI">纵向DPI</param>
        /// <returns></returns>
        public int SetDPI(DeviceType model, int xDPI, int yDPI)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // Horizontal and vertical DPI are set separately, for example 300 and 300, and
                    // affect later snapshots from that head.
                    return CamSDKHelper.camSetImageDPI(CurrentDevice.Key, xDPI, yDPI);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.camSetImageDPI(CurrentDeputyDevice.Key, xDPI, yDPI);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 获取身份证名称，需要结合OCR识别
        /// </summary>
        /// <param name="mode">设备类型 0表示主头，1表示副头</param>
        /// <param name="n_NameType">身份证正反面消息 0 正面信息 1反面信息</param>
        /// <returns></returns>
        public int OCRNameByIDCard(DeviceType model, int n_NameType)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // n_NameType selects the card side as documented, and the SDK's code is
                    // returned unchanged.
                    return CamSDKHelper.NameByIDCard(CurrentDevice.Key, n_NameType);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.NameByIDCard(CurrentDeputyDevice.Key, n_NameType);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 蜂鸣器控制
        /// </summary>
        /// <param name="model">设备类型 0表示主头，1表示副头</param>
        /// <param name="Count">震动次数</param>
        /// <param name="duration">每次震动持续时间(毫秒)</param>
        /// <param name="interval">每次震动停顿时间(毫秒)</param>
        /// <returns></returns>
        public int Buzzer(DeviceType model, int Count = 3, int duration = 500, int interval = 500)
        {
            // Omitted arguments default to 3 pulses of 500 ms with 500 ms pauses.
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    return CamSDKHelper.camEnableBuzzer(CurrentDevice.Key, Count, duration, interval);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.camEnableBuzzer(CurrentDeputyDevice.Key, Count, duration, interval);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// Beep音响体感灯初始化
        /// </summary>
        /// <param name="lightState">指示灯设置，枚举类型取值0(0x00)：指示灯关 1(0x01)：绿灯 2(0x02)：红灯</param>
        /// <returns></returns>
        public bool BeepInitialization(int lightState)
        {
            // A nonzero open result returns false at once, with no callback registered and
            // BackKeyRecept unchanged.
            int nRes = CamSDKHelper.KeyOpenDevice();
            if (nRes != 0) return false;

            // The method group becomes a delegate stored in the field, so the object passed to the
            // SDK stays referenced by this instance.
            BackKeyRecept = BeepSet;
            int nErr = CamSDKHelper.KeyRegCallBackKeyRecept(BackKeyRecept);
            // A failed registration closes the key device it opened.
            if (nErr != 0) { BeepAntiInitialization(); return false; }
            // SetLight only stores the state; the LED changes when BeepSet runs as the key
            // callback.
            SetLight(lightState);
            return true;
        }

        /// <summary>
        /// Beep音响体感灯反初始化
        /// </summary>
        /// <returns></returns>
        private int BeepAntiInitialization()
        {
            // Returns the SDK's close result. BackKeyRecept is not cleared, so Dispose calls this
            // again if Dispose runs later.
            return CamSDKHelper.KeyCloseDevice();
        }

        /// <summary>
        /// Runs as the key callback, sends the stored LightState to the LED rather than the
        /// lightState argument, and returns false.
        /// </summary>
        public bool BeepSet(int lightState)
        {
            CamSDKHelper.KeySetLedState(LightState);
            return false;
        }

        /// <summary>
        /// Beep音响体感灯灯光设置
        /// </summary>
        /// <param name="State">指示灯设置，枚举类型取值0(0x00)：指示灯关 1(0x01)：绿灯 2(0x02)：红灯</param>
        /// <returns></returns>
        private bool SetLight(int State)
        {
            // Stores the state and always returns true; no SDK call is made here.
            LightState = State;
            return true;
        }

        /// <summary>
        /// 条形码识别
        /// </summary>
        /// <param name="mode">设备类型 0表示主头，1表示副头</param>
        /// <param name="bIsAvailabel">打开或关闭条码识别功能</param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="right"></param>
        /// <param name="bottom"></param>
        /// <returns></returns>
        public int BarcodeRecognition(DeviceType mode, bool bIsAvailabel, int left, int top, int right, int bottom)
        {
            // Routed by the mode parameter instead of model, but with the same Main and Deputy
            // routing and NOTSUPPORT_CODE fallback.
            if (mode == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    return CamSDKHelper.coderNameByBarcode(CurrentDevice.Key, bIsAvailabel, left, top, right, bottom);
                }
            }
            else if (mode == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.coderNameByBarcode(CurrentDeputyDevice.Key, bIsAvailabel, left, top, right, bottom);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 设置自动拍照模式
        /// </summary>
        /// <param name="model">设备类型 0表示主头，1表示副头</param>
        /// <param name="type">自动拍照模式 枚举类型AutoCaptureType</param>
        /// <param name="param">自动拍摄参数</param>
        /// <param name="AutoCapture">定义函数指针类型AutoCaptureHandler</param>
        /// <returns></returns>
        public int StartAutoCapture(DeviceType model, int type, int param, AutoCaptureHandler AutoCapture)
        {
            // The caller's AutoCapture delegate goes to the SDK without being stored here, so the
            // caller must keep it referenced while auto capture runs.
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    return CamSDKHelper.StartAutoCapture(CurrentDevice.Key, type, param, AutoCapture);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.StartAutoCapture(CurrentDeputyDevice.Key, type, param, AutoCapture);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 取消自动拍照模式
        /// </summary>
        /// <param name="model">设备类型 0表示主头，1表示副头</param>
        /// <returns></returns>
        public int StopAutoCapture(DeviceType model)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // Stops auto capture on the head chosen by model; it does not check that
                    // StartAutoCapture was called first.
                    return CamSDKHelper.StopAutoCapture(CurrentDevice.Key);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.StopAutoCapture(CurrentDeputyDevice.Key);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 触发自动对焦
        /// </summary>
        /// <param name="model">设备类型 0表示主头，1表示副头</param>
        /// <param name="focusType">触发自动对焦类型 枚举类型ZoomSetType</param>
        /// <returns></returns>
        public int CamAutoFocus(DeviceType model, int focusType)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // focusType is forwarded unchanged, and the SDK's code is returned.
                    return CamSDKHelper.AutoFocus(CurrentDevice.Key, focusType);
                }

            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.AutoFocus(CurrentDeputyDevice.Key, focusType);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 设置JPG质量因子
        /// </summary>
        /// <param name="model">设备类型 0表示主头，1表示副头</param>
        /// <param name="quanlity">JPG质量因子 数值越大越清晰越大，最大为100</param>
        /// <returns></returns>
        public int SetJPGQuanlity(DeviceType model, int quanlity)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // quanlity is forwarded without clamping, so values above 100 reach the SDK as
                    // given.
                    return CamSDKHelper.camSetImageJPGQuanlity(CurrentDevice.Key, quanlity);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.camSetImageJPGQuanlity(CurrentDeputyDevice.Key, quanlity);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 显示图像属性页
        /// </summary>
        /// <param name="model">设备类型 0表示主头，1表示副头</param>
        /// <returns></returns>
        public int ShowImageSettingWindow(DeviceType model)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // Asks the SDK to show its settings window for the selected head.
                    return CamSDKHelper.camShowImageSettingWindow(CurrentDevice.Key);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.camShowImageSettingWindow(CurrentDeputyDevice.Key);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }
        /// <summary>
        /// 设置图像文件权限
        /// </summary>
        /// <param name="model">设备类型 0表示主头，1表示副头</param>
        /// <param name="IsAvailabel">打开或关闭权限设置</param>
        /// <returns></returns>
        public int SetImageFileSign(DeviceType model,bool IsAvailabel)
        {
            if (model == DeviceType.Main)
            {
                if (CurrentDevice != null)
                {
                    // Turns file signing on or off for images from the selected head.
                    return CamSDKHelper.SetImageFileSign(CurrentDevice.Key,IsAvailabel);
                }
            }
            else if (model == DeviceType.Deputy)
            {
                if (CurrentDeputyDevice != null)
                {
                    return CamSDKHelper.SetImageFileSign(CurrentDeputyDevice.Key,IsAvailabel);
                }
            }
            return (int)ErrorCode.NOTSUPPORT_CODE;
        }

        /// <summary>
        /// 检测图像文件权限
        /// </summary>
        /// <param name="filePath">带签名的文件路径</param>
        /// <param name="IsAvailabel">文件是否合法 合法为true，不合法为false</param>
        /// <returns></returns>
        public int CheckImageFileSign(string filePath,out bool IsAvailabel)
        {
            // Needs no selected device; it checks only the file at filePath. The SDK's code is
            // returned and its verdict comes back through IsAvailabel.
            IsAvailabel = false;
            return CamSDKHelper.CheckImageFileSign(filePath,out IsAvailabel);
        }

        #endregion

        #endregion

        #endregion
    }
}
