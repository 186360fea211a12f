/*
 * A WPF user control that shows a slide deck as one PNG per page and keeps the whiteboard ink for
 * each page in its own .isf file. OpenPPT lets the user pick a file, has PPTManager check it and
 * convert it into page images, shows page 1, and starts a worker thread that preloads every page.
 * PPTFront, PPTNext, PPTFirst and PPTLast share PPT_Index, LastPPT and ImagePath. Each saves the
 * board's ink for the page being left, moves the index, reads the new page's PNG, loads that
 * page's ink or clears the board, and updates the page label and four buttons on
 * GlobalHelper._ucPPTControl. The constructor stores the instance in GlobalHelper._mPPT, through
 * which the paging methods reach the image and notice grids. Mouse wheel turns route to the same
 * paging methods, and so do clicks on either half of the slide when JudgePPT returns false.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Win32;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Media.Effects;
using LanleVel.Controls.WPF;
using LanleVel.Controls;
using System.Diagnostics.Eventing.Reader;

namespace CamShow
{
    /// <summary>
    /// uc_PPT.xaml 的交互逻辑
    /// </summary>
    public partial class uc_PPT : UserControl, IDisposable
    {
        /// <summary>
        /// PPT保存图片地址
        /// </summary>
        public static string strPPTPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CamShow\\PPT\\isf";

        /// <summary>
        /// 记录ppt每页的isf名字
        /// </summary>
        public static List<string> PPTIsfPath = new List<string>();

        //当前页的PPT图片路径
        private string ImagePath;
        private static string[] Keyname;
        /// <summary>
        /// The two widths btn_Hide_PPTMenu_Click swaps on column 1 of grid_PPTPage: 0 hides the
        /// side menu and 320 shows it again.
        /// </summary>
        private GridLength _GridLengthHidden = new GridLength(0);
        private GridLength _GridLengthShown = new GridLength(320);
        /// <summary>
        /// One reader is shared by every page load in the paging methods and OpenPPT, and each load
        /// releases it right after reading the whole file.
        /// </summary>
        private BinaryReader binReader;
        private FileInfo fileInfo;
        /// <summary>
        /// The 1-based number of the page on screen. It names both page{N}.png in imgPath and N.isf
        /// in strPPTPath, so it must change only after the current ink is saved. The paging methods
        /// clamp it to 1 at the low end and to LastPPT at the high end.
        /// </summary>
        private int PPT_Index = 1;
        /// <summary>
        /// The folder the converter writes page images into. It ends with a backslash, so
        /// "page{N}.png" is appended directly, while strPPTPath gets a "\\" inserted before each
        /// file name.
        /// </summary>
        private string imgPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CamShow\\PPT\\";
        private byte[] bytes;
        /// <summary>
        /// These timers hide the first-page and last-page notices one second after they appear.
        /// </summary>
        private DispatcherTimer Timer_First = new DispatcherTimer();
        private DispatcherTimer Timer_Last = new DispatcherTimer();
        /// <summary>
        /// The private backing event that the public FileNameChanged accessors add to and remove
        /// from.
        /// </summary>
        private event System.EventHandler<EventArgs> fileNameChanged;
        /// <summary>
        /// 该幻灯片的总页数
        /// </summary>
        public int LastPPT = 0;
        /// <summary>
        /// A copy of the file name text put on the menu button, which may be cut to 10 characters
        /// plus "...", set in OpenPPT.
        /// </summary>
        public string ShowName;

        /// <summary>
        /// 文档的绝对路径和文档名
        /// </summary>
        public string PPTName = "";
        /// <summary>
        /// Set to the chosen path in OpenPPT after the checks pass. When dlg.SafeFileName equals
        /// it, no conversion runs and only a message is shown.
        /// </summary>
        private string PPTImageName = "";
        private List<System.Windows.Controls.Image> Image_List = new List<System.Windows.Controls.Image>();//用于存储幻灯片图片
        /// <summary>
        /// Runs the pre-check and the conversion into page images. Its LastPPTIndex is read as the
        /// page count after a successful PPTtoImage call.
        /// </summary>
        private PPTManager PPT = new PPTManager();
        private int _Index;
        /// <summary>
        /// Slots are filled from index 1 up to LastPPT by LoadPageImages and slot 0 is never used, so
        /// the deck size is capped at 32766 pages.
        /// </summary>
        private BitmapImage[] bitmap_ppt = new BitmapImage[32767];
        /// <summary>
        /// Filled in page order by LoadPageImages on its worker thread, so item i-1 is page i.
        /// OpenPPT clears it before each new conversion.
        /// </summary>
        private List<BitmapImage> bit_ppt = new List<BitmapImage>();
        /// <summary>
        /// The result of the last PPTtoImage call. It is kept so the else branch of OpenPPT can
        /// choose which message to show when no conversion runs.
        /// </summary>
        private bool bConvertToImageResult = false;

        public uc_PPT()
        {
            InitializeComponent();

            // The paging methods set PPTImage and the notice grids through GlobalHelper._mPPT, so
            // they act on the most recently constructed instance.
            GlobalHelper._mPPT = this;
            // Wheel paging is wired in code and works regardless of what the mouse is over inside
            // the control.
            this.MouseWheel += uc_PPT_MouseWheel;
        }
     
        /// <summary>
        /// Returns true only when the COM ProgID resolves to a type and at least one of the two
        /// registry subkeys exists under HKEY_LOCAL_MACHINE. A missing ProgID, or both keys
        /// missing, gives false.
        /// </summary>
        public static bool JudgePPT()
        {
            // This overload of GetTypeFromProgID returns null instead of throwing when the ProgID
            // is not registered, which the null test below relies on.
            Type powerPoint = Type.GetTypeFromProgID("PowerPoint.Application");
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey office2010 = key.OpenSubKey(@"SOFTWARE\Microsoft\Office\14.0\");
            Microsoft.Win32.RegistryKey office2013 = key.OpenSubKey(@"SOFTWARE\Microsoft\Office\15.0\");
            // The keys are only tested for presence, so they are closed at once.
            office2010?.Close();
            office2013?.Close();
            if (powerPoint != null)
            {
                if (office2010 != null || office2013 != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }


        #region 关联changePPTForm中的FileName自动更新到PPT的左侧菜单

        #region FileNameChanged事件
        /// <summary>
        /// The add and remove accessors go straight to the private fileNameChanged event, which
        /// thetTextBox_TextChanged raises with EventArgs.Empty.
        /// </summary>
        public event EventHandler<EventArgs> FileNameChanged
        {
            add { this.fileNameChanged += value; }
            remove { this.fileNameChanged -= value; }
        }
        #endregion

        #endregion

        /// <summary>
        /// Opens the file picker only when JudgePPT passes. Otherwise it shows the install notice
        /// as a modal dialog and opens nothing.
        /// </summary>
        private void Label_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            if (JudgePPT())
            {
                OpenPPT();
            }
            else
            {
                Schedule sc = new Schedule();
                sc.SetTipText(Application.Current.Resources["InstallationOffice"] as string, ScheduleFlag.information);
                sc.ShowDialog();
            }
            
        }

        /// <summary>
        /// A negative Delta (wheel turned toward the user) goes to the next page and a positive one
        /// to the previous page. A Delta of 0 matches neither test, so it does nothing.
        /// </summary>
        private void uc_PPT_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta < 0)
            {
                PPTNext();
            }
            if (e.Delta > 0)
            {
                PPTFront();
            }
        }

        private void btn_Hide_PPTMenu_Click(object sender, RoutedEventArgs e)
        {
            // Any non-zero width counts as shown, so the first click collapses the menu to 0 and
            // the next one restores 320.
            if (grid_PPTPage.ColumnDefinitions[1].Width.Value != 0)
            {
                grid_PPTPage.ColumnDefinitions[1].Width = _GridLengthHidden;
            }
            else
            {
                grid_PPTPage.ColumnDefinitions[1].Width = _GridLengthShown;
            }
        }

        /// <summary>
        /// Click paging runs only when JudgePPT returns false. When the check passes, the click is
        /// ignored.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (JudgePPT())
            {
            }
            else
            {
                Point point = Mouse.GetPosition(grid_ShowPPT);
                // The slide is split at its midline. On an 800-wide grid, X = 399 goes back and X
                // = 401 goes forward. X = 400 exactly falls to the last branch, which changes only
                // the local copy of the point, so nothing happens.
                if (point.X < (grid_ShowPPT.ActualWidth / 2))
                {
                    GlobalHelper._mPPT.PPTFront();
                }
                else if (point.X > grid_ShowPPT.ActualWidth / 2)
                {
                    GlobalHelper._mPPT.PPTNext();
                }
                else
                {
                    point.X += 1;
                }
            }
        }

        /// <summary>
        /// Exposes PPT_Index. The paging methods also read it to build the "current/total" page
        /// label.
        /// </summary>
        public int PPt_Index
        {
            get { return PPT_Index; }
            set { PPT_Index = value; }
        }

        private void thetTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The event is marked handled so the text change does not bubble further up the tree.
            e.Handled = true;
            // The delegate is copied to a local first, so it cannot turn null between the check
            // and the call.
            EventHandler<EventArgs> handler = this.fileNameChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        public void PPTFront()
        {
            // Does nothing while PPTName is empty. That is its initial value, and it is reset to
            // empty when a conversion fails.
            if (PPTName != "")
            {
                if (!Directory.Exists(strPPTPath))
                {
                    Directory.CreateDirectory(strPPTPath);
                }
                // The ink is saved under the old index before it changes. For example, leaving
                // page 3 writes 3.isf and then loads page 2.
                string pptfpfile = strPPTPath + "\\" + PPT_Index + ".isf";
                WhiteBoardHelper.SavePPTIsf(pptfpfile, GlobalHelper._mw.IC_Board);
                // Stepping back from page 1 gives 0, which is clamped back to 1. No reload
                // happens, so the image and ink on screen stay as they are.
                PPT_Index--;
                if (PPT_Index < 1)
                {
                    PPT_Index = 1;
                }
                else
                {
                    if (!Directory.Exists(imgPath))
                    {
                        Directory.CreateDirectory(imgPath);
                    }
                    ImagePath = imgPath + String.Format("page{0}.png", PPT_Index.ToString());
                    // The whole PNG is copied into a byte array and the reader is disposed before
                    // decoding. This releases the file handle, and the bitmap decodes from the
                    // in-memory copy.
                    binReader = new BinaryReader(File.Open(ImagePath, FileMode.Open));
                    fileInfo = new FileInfo(ImagePath);
                    bytes = binReader.ReadBytes((int)fileInfo.Length);
                    binReader.Dispose();
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.StreamSource = new MemoryStream(bytes);
                    bitmap.EndInit();
                    GlobalHelper._mPPT.PPTImage.Source = bitmap;
                    // The same file name as pptfpfile, now built from the new index. Saved ink for
                    // that page is loaded, and a page never annotated gets a cleared board.
                    string ppttemplatePath = strPPTPath + "\\" + PPT_Index + ".isf";
                    if (File.Exists(ppttemplatePath))
                    {
                        WhiteBoardHelper.LoadIsf(ppttemplatePath, GlobalHelper._mw.IC_Board);
                    }
                    else
                    {
                        GlobalHelper._mw.IC_Board.InkMarks.Clear();
                    }
                    // Shows "current/total", for example "2/10" on page 2 of ten.
                    GlobalHelper._ucPPTControl.Lab_Page.Content = PPt_Index + "/" + LastPPT;//工具总控件
                    // All four buttons are enabled first. The PPT_Index == 1 block below turns
                    // First and Front off again when the new page is page 1.
                    GlobalHelper._ucPPTControl.Btn_First.IsEnabled = true;//工具总控件
                    GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = true;
                    GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = true;
                    GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = true;
                }
                // This block also runs after the clamp above, so the first-page notice appears
                // whenever the user tries to go back past page 1.
                if (PPT_Index == 1)
                {
                    GlobalHelper._mPPT.Grid_First.Visibility = Visibility.Visible;
                    GlobalHelper._mPPT.Lable_First.Content = (Application.Current.Resources["FirstPage"] as string);
                    // With a page path set, the first branch disables First and Front and enables
                    // Last and Next. The else branch disables all four.
                    if (ImagePath.Length > 1)
                    {
                        GlobalHelper._ucPPTControl.Btn_First.IsEnabled = false;
                        GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = false;
                        GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = true;
                        GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = true;
                    }
                    else
                    {
                        GlobalHelper._ucPPTControl.Btn_First.IsEnabled = false;
                        GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = false;
                        GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = false;
                        GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = false;
                    }

                    // The test holds right after Visible was set above. A press within the second
                    // restarts the countdown, so the notice stays up a full second after the
                    // latest press.
                    if (GlobalHelper._mPPT.Grid_First.Visibility == Visibility.Visible)
                    {
                        Timer_First.Stop();
                        // A fresh timer for each notice, so the stopped one and its Tick handler
                        // are dropped and handlers do not pile up.
                        Timer_First = new DispatcherTimer();
                        Timer_First.Interval = TimeSpan.FromMilliseconds(1000);
                        // A single tick hides the notice and stops the timer, so the handler runs
                        // once per notice.
                        Timer_First.Tick += (d, e) =>
                        {
                            GlobalHelper._mPPT.Grid_First.Visibility = Visibility.Collapsed;
                            Timer_First.Stop();
                        };
                        Timer_First.Start();
                    }
                }
                else
                {

                }
            }
            else
            {

            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        public void PPTNext()
        {
            // Guarded by ImagePath, which stays null until OpenPPT shows a page and is set back to
            // null when a conversion fails.
            if (ImagePath != null)
            {
                if (!Directory.Exists(strPPTPath))
                {
                    Directory.CreateDirectory(strPPTPath);
                }
                // As in PPTFront, the ink of the page being left is written under its old number
                // before the index moves.
                string pptfpfile = strPPTPath + "\\" + PPT_Index + ".isf";
                WhiteBoardHelper.SavePPTIsf(pptfpfile, GlobalHelper._mw.IC_Board);
                // The index is incremented before the range check. On the last page it becomes
                // LastPPT + 1 and is clamped back without a reload. For example, with 10 pages it
                // goes 10 → 11 → 10.
                PPT_Index++;
                if (PPTName != null)
                {
                    if (PPT_Index > LastPPT)
                    {
                        PPT_Index = LastPPT;
                    }
                    else
                    {
                        if (!Directory.Exists(imgPath))
                        {
                            Directory.CreateDirectory(imgPath);
                        }

                        // The new page's image is read into memory and the reader is released
                        // before decoding, the same way as in PPTFront.
                        ImagePath = imgPath + String.Format("page{0}.png", PPT_Index.ToString());
                        binReader = new BinaryReader(File.Open(ImagePath, FileMode.Open));
                        fileInfo = new FileInfo(ImagePath);
                        bytes = binReader.ReadBytes((int)fileInfo.Length);
                        binReader.Dispose();
                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        bitmap.StreamSource = new MemoryStream(bytes);
                        bitmap.EndInit();
                        GlobalHelper._mPPT.PPTImage.Source = bitmap;
                        string ppttemplatePath = strPPTPath + "\\" + PPT_Index + ".isf";
                        if (File.Exists(ppttemplatePath))
                        {
                            WhiteBoardHelper.LoadIsf(ppttemplatePath, GlobalHelper._mw.IC_Board);
                        }
                        else
                        {
                            GlobalHelper._mw.IC_Board.InkMarks.Clear();
                        }
                        // The label and all four buttons are refreshed. The block below switches
                        // off Last and Next when the new page is the last one.
                        GlobalHelper._ucPPTControl.Lab_Page.Content = PPt_Index + "/" + LastPPT;
                        GlobalHelper._ucPPTControl.Btn_First.IsEnabled = true;
                        GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = true;
                        GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = true;
                        GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = true;
                    }
                    // ">=" covers both arriving on the last page and the clamped case. The
                    // last-page notice therefore also appears when Next is pressed on the last
                    // page.
                    if (PPT_Index >= LastPPT)
                    {
                        GlobalHelper._mPPT.Grid_Last.Visibility = Visibility.Visible;
                        GlobalHelper._mPPT.Lable_Last.Content = (Application.Current.Resources["LastPage"] as string);
                        // With a page path set, First and Front stay on and Last and Next go off.
                        // The else branch disables all four.
                        if (ImagePath.Length > 1)
                        {
                            GlobalHelper._ucPPTControl.Btn_First.IsEnabled = true;
                            GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = true;
                            GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = false;
                            GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = false;
                        }
                        else
                        {
                            GlobalHelper._ucPPTControl.Btn_First.IsEnabled = false;
                            GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = false;
                            GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = false;
                            GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = false;
                        }
                        // The same restartable one-shot notice as in PPTFront, here for Grid_Last.
                        if (GlobalHelper._mPPT.Grid_Last.Visibility == Visibility.Visible)
                        {
                            Timer_Last.Stop();
                            Timer_Last = new DispatcherTimer();
                            Timer_Last.Interval = TimeSpan.FromMilliseconds(1000);
                            Timer_Last.Tick += (d, e) =>
                            {
                                GlobalHelper._mPPT.Grid_Last.Visibility = Visibility.Collapsed;
                                Timer_Last.Stop();
                            };
                            Timer_Last.Start();
                        }
                    }
                    else
                    {

                    }
                }
                else
                {

                }
            }
            else
            {

            }
        }

        /// <summary>
        /// 首页
        /// </summary>
        public void PPTFirst()
        {
            // Unlike PPTFront, this reloads page 1 even when it is already showing. The ink just
            // saved to 1.isf is then read straight back, so the board keeps its marks.
            if (PPTName != null)
            {
                if (!Directory.Exists(strPPTPath))
                {
                    Directory.CreateDirectory(strPPTPath);
                }
                string pptfpfile = strPPTPath + "\\" + PPT_Index + ".isf";
                WhiteBoardHelper.SavePPTIsf(pptfpfile, GlobalHelper._mw.IC_Board);
                // No clamping is needed, because 1 is the lowest page.
                PPT_Index = 1;
                if (!Directory.Exists(imgPath))
                {
                    Directory.CreateDirectory(imgPath);
                }
                ImagePath = imgPath + String.Format("page{0}.png", PPT_Index.ToString());
                binReader = new BinaryReader(File.Open(ImagePath, FileMode.Open));
                fileInfo = new FileInfo(ImagePath);
                bytes = binReader.ReadBytes((int)fileInfo.Length);
                // Close and the Dispose used elsewhere both release the file before decoding.
                binReader.Close();
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = new MemoryStream(bytes);
                bitmap.EndInit();
                GlobalHelper._mPPT.PPTImage.Source = bitmap;
                string ppttemplatePath = strPPTPath + "\\" + PPT_Index + ".isf";
                if (File.Exists(ppttemplatePath))
                {
                    WhiteBoardHelper.LoadIsf(ppttemplatePath, GlobalHelper._mw.IC_Board);
                }
                else
                {
                    GlobalHelper._mw.IC_Board.InkMarks.Clear();
                }
                GlobalHelper._ucPPTControl.Lab_Page.Content = PPt_Index + "/" + LastPPT;

                // Only the label and buttons change here. Unlike PPTFront, no first-page notice is
                // shown.
                if (ImagePath.Length > 1)
                {
                    GlobalHelper._ucPPTControl.Btn_First.IsEnabled = false;
                    GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = false;
                    GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = true;
                    GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = true;
                }
                else
                {
                    GlobalHelper._ucPPTControl.Btn_First.IsEnabled = false;
                    GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = false;
                    GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = false;
                    GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = false;
                }

            }
            else
            {

            }
        }

        /// <summary>
        /// 尾页
        /// </summary>
        public void PPTLast()
        {
            // Mirrors PPTFirst. It saves the current ink, then jumps to the last page and shows no
            // notice.
            if (PPTName != null)
            {
                if (!Directory.Exists(strPPTPath))
                {
                    Directory.CreateDirectory(strPPTPath);
                }
                string pptfpfile = strPPTPath + "\\" + PPT_Index + ".isf";
                WhiteBoardHelper.SavePPTIsf(pptfpfile, GlobalHelper._mw.IC_Board);
                // Jumps to the page count from the last successful conversion. For example, with
                // 12 pages it loads page12.png and then 12.isf if that file exists.
                PPT_Index = LastPPT;
                if (!Directory.Exists(imgPath))
                {
                    Directory.CreateDirectory(imgPath);
                }
                ImagePath = imgPath + String.Format("page{0}.png", PPT_Index.ToString());
                binReader = new BinaryReader(File.Open(ImagePath, FileMode.Open));
                fileInfo = new FileInfo(ImagePath);
                bytes = binReader.ReadBytes((int)fileInfo.Length);
                binReader.Close();
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = new MemoryStream(bytes);
                bitmap.EndInit();
                GlobalHelper._mPPT.PPTImage.Source = bitmap;
                string ppttemplatePath = strPPTPath + "\\" + PPT_Index + ".isf";
                if (File.Exists(ppttemplatePath))
                {
                    WhiteBoardHelper.LoadIsf(ppttemplatePath, GlobalHelper._mw.IC_Board);
                }
                else
                {
                    GlobalHelper._mw.IC_Board.InkMarks.Clear();
                }


                GlobalHelper._ucPPTControl.Lab_Page.Content = PPt_Index + "/" + LastPPT;
                // With a page path set, First and Front are enabled and Last and Next disabled.
                // The else branch disables all four.
                if (ImagePath.Length > 1)
                {
                    GlobalHelper._ucPPTControl.Btn_First.IsEnabled = true;
                    GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = true;
                    GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = false;
                    GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = false;
                }
                else
                {
                    GlobalHelper._ucPPTControl.Btn_First.IsEnabled = false;
                    GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = false;
                    GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = false;
                    GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = false;
                }

            }
            else
            {

            }
        }

        /// <summary>
        /// 删除PPT图片和批注文件
        /// </summary>
        public void DeletePPTImage()
        {
            // Every file directly inside the ink folder and the image folder is deleted, so ink
            // saved for page N of the old deck cannot load onto page N of the next one. Subfolders
            // are not touched.
            DirectoryInfo dir = new DirectoryInfo(strPPTPath);
            if (dir.Exists)
            {
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo f in files)
                {
                    f.Delete();
                }
            }
            else
            {
                System.IO.Directory.CreateDirectory(imgPath);
            }
            // The image folder is emptied the same way, so the converter writes into an empty
            // folder.
            DirectoryInfo dir1 = new DirectoryInfo(imgPath);

            if (dir1.Exists)
            {
                FileInfo[] files = dir1.GetFiles();
                foreach (FileInfo f in files)
                {
                    f.Delete();
                }
            }
            else
            {
                System.IO.Directory.CreateDirectory(imgPath);
            }
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Initialized(object sender, EventArgs e)
        {
            // Makes sure imgPath exists as soon as the control is initialized, before any
            // conversion writes into it.
            DirectoryInfo dir = new DirectoryInfo(imgPath);
            if (!dir.Exists)
            {
                Directory.CreateDirectory(imgPath);
            }
            else
            {

            }
        }

        public void OpenPPT()
        {
            // Only .ppt and .pptx files are offered. A cancelled dialog leaves the open deck,
            // index and ink unchanged.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "ppt";
            dlg.Filter = "ppt文件|*.ppt; *.pptx";
            dlg.FileName = String.Empty;
            // GetValueOrDefault turns a null dialog result into false, so only an explicit OK goes
            // on.
            if (dlg.ShowDialog().GetValueOrDefault())
            {
                
                if (dlg.FileName != null)
                {
                    // Choosing the file already open shows a notice and returns without saving
                    // ink, deleting files or converting again.
                    if (dlg.FileName.Trim() != "" && dlg.FileName == PPTName)
                    {
                        Schedule sc = new Schedule();
                        sc.SetTipText(Application.Current.Resources["OpenTheSamePPT"] as string, ScheduleFlag.information);
                        sc.ShowDialog();
                        return;
                    }
                    if (PPTImageName != dlg.SafeFileName)
                    {
                        Schedule sc = new Schedule();
                        // The loading dialog is shown without blocking, so the check and
                        // conversion below run while it is up. Each of the four paths that follow
                        // hides it.
                        sc.SetTipText(Application.Current.Resources["LoadingLabel"] as string, ScheduleFlag.loading);

                        borderNoneItems.Visibility = Visibility.Hidden;
                        sc.Show();
                        // The int result picks one of three paths. 0 shows the "ContainPPT" notice
                        // and ends the processes matched below. A negative value asks the user to
                        // close other decks. Any positive value goes on to conversion.
                        int checkIsnullPPT = PPT.CheckPPTIsNull(dlg.FileName, imgPath);
                        if (checkIsnullPPT == 0)
                        {
                            sc.Hide();
                            GlobalHelper._mw.ArrowButton.IsChecked = true;
                            GlobalHelper._mPPT.borderNoneItems.Visibility = Visibility.Visible;
                            Schedule sc1 = new Schedule();
                            sc1.SetTipText(Application.Current.Resources["ContainPPT"] as string, ScheduleFlag.information);
                            sc1.ShowDialog();
                            // Every running process is listed and written to the console, and each
                            // one whose name equals the string below is killed before returning.
                            Process[] Pro = Process.GetProcesses();
                            foreach (Process p in Pro)
                            {
                                System.Console.WriteLine(p.ProcessName);
                                if (p.ProcessName == "POWERPNT")
                                    p.Kill();
                            }
                            return; 
                        }
                        else if (checkIsnullPPT < 0)
                        {
                            sc.Hide();
                            GlobalHelper._mPPT.borderNoneItems.Visibility = Visibility.Visible;
                            Schedule sc1 = new Schedule();
                            sc1.SetTipText("请关闭软件以外的PPT", ScheduleFlag.information);
                            sc1.ShowDialog();
                            return;
                        }
                        // The path is committed only after the check passed. The earlier returns
                        // leave the previous deck and its name in place.
                        PPTName = dlg.FileName;
                        // Names over 10 characters show only the first 10 followed by "...". For
                        // example, a 25-character path shows its first 10 characters, while the
                        // full path stays in the tooltip.
                        if (dlg.FileName.Length > 10)
                        {
                            GlobalHelper._mw.Btn_Menu_First.Content = PPTName.Substring(0, 10) + "...";
                        }
                        else
                        {
                              GlobalHelper._mw.Btn_Menu_First.Content = PPTName;
                        }

                        GlobalHelper._mw.Btn_Menu_First.ToolTip = PPTName;

                        ShowName = GlobalHelper._mw.Btn_Menu_First.Content.ToString();

                        // Recording the path here sets up the comparison with dlg.SafeFileName on
                        // later opens.
                        PPTImageName = PPTName;
                        // The index goes back to 1 only here, where the old deck is dropped; the
                        // same file or a failed check above leaves the shown page and its index.
                        PPT_Index = 1;
                        // Old page images and ink files are removed before the conversion writes
                        // new pages into the same folders.
                        DeletePPTImage();//删除原有的PPT图片

                        // The ink of the old deck is dropped without being saved to any .isf file.
                        GlobalHelper._mw.IC_Board.InkMarks.Clear();//清除最前方的白板上的所有痕迹


                        // The old page is taken off screen before the conversion, which can take a
                        // while.
                        if (GlobalHelper._mPPT.PPTImage.Source != null)
                        {
                            GlobalHelper._mPPT.PPTImage.Source = null;
                        }
                        // Emptied here so that LoadPageImages appends only the new deck's pages.
                        bit_ppt.Clear();
                        // The converter writes the page images into imgPath and reports success.
                        // The page count is read from PPT.LastPPTIndex only when this returns
                        // true.
                        bConvertToImageResult = PPT.PPTtoImage(PPTName, imgPath);                     
                        if (!bConvertToImageResult)
                        {
                            sc.Hide();
                            GlobalHelper._mw.ArrowButton.IsChecked = true;
                            Schedule sc1 = new Schedule();
                            sc1.SetTipText(Application.Current.Resources["ContainPPT"] as string, ScheduleFlag.information);
                            sc1.ShowDialog();
                            // The menu button goes back to its resource text, because no deck name
                            // applies any more.
                            GlobalHelper._mw.Btn_Menu_First.Content = Application.Current.Resources["PPTPath"] as string;
                            // The old pages are deleted, so no deck is open any more and paging
                            // stays off until one is.
                            PPTName = "";
                            ImagePath = null;
                            GlobalHelper._ucPPTControl.Btn_First.IsEnabled = GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = false;
                            GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = false;

                            return;
                        }
                        else
                        {
                            sc.Hide();
                            if (!Directory.Exists(imgPath))
                            {
                                Directory.CreateDirectory(imgPath);
                            }
                            // LastPPT must be set before LoadPageImages starts, because the worker
                            // loops up to it.
                            LastPPT = PPT.LastPPTIndex;
                            // Page 1 is read from disk on the UI thread and shown at once. It does
                            // not depend on the background preload.
                            ImagePath = imgPath + String.Format("page{0}.png", PPT_Index.ToString());
                            binReader = new BinaryReader(File.Open(ImagePath, FileMode.Open));
                            fileInfo = new FileInfo(ImagePath);
                            bytes = binReader.ReadBytes((int)fileInfo.Length);
                            binReader.Dispose();
                            BitmapImage bitmap = new BitmapImage();
                            bitmap.BeginInit();
                            bitmap.StreamSource = new MemoryStream(bytes);
                            bitmap.EndInit();
                            GlobalHelper._mPPT.PPTImage.Source = bitmap;
                            // JudgePPT is checked again. Only when it passes are the preload
                            // thread started and the label and buttons set. Otherwise a warning is
                            // shown with page 1 already on screen and the buttons left as they
                            // were.
                            if (JudgePPT())
                            {
                                // A plain thread is a foreground thread and is not joined. OpenPPT
                                // returns while pages are still being read, and the process stays
                                // alive until the loop ends.
                                ThreadStart threadStart = new ThreadStart(LoadPageImages);
                                Thread thread = new Thread(threadStart);
                                thread.Start();
                                // Shows "1/N" right after opening, for example "1/12".
                                GlobalHelper._ucPPTControl.Lab_Page.Content = PPt_Index + "/" + LastPPT;
                                // On page 1, First and Front are disabled and Last and Next
                                // enabled, the same as after PPTFirst.
                                if (ImagePath.Length > 1)
                                {
                                    GlobalHelper._ucPPTControl.Btn_First.IsEnabled = false;
                                    GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = false;
                                    GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = true;
                                    GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = true;
                                }
                                else
                                {
                                    GlobalHelper._ucPPTControl.Btn_First.IsEnabled = false;
                                    GlobalHelper._ucPPTControl.Btn_Front.IsEnabled = false;
                                    GlobalHelper._ucPPTControl.Btn_Last.IsEnabled = false;
                                    GlobalHelper._ucPPTControl.Btn_Next.IsEnabled = false;
                                }
                            }
                            else
                            {
                                Schedule sc2 = new Schedule();
                                sc2.SetTipText((Application.Current.Resources["OpenPPTTip"] as string)
                                   + Application.Current.Resources["OpenPPTWarning"], ScheduleFlag.information);
                                sc2.ShowDialog();
                            }
                        }
                    }
                    else
                    {
                        // No conversion runs in this branch. The message depends on whether the
                        // last conversion succeeded.
                        if (!bConvertToImageResult)
                        {
                            Schedule sc1 = new Schedule();
                            sc1.SetTipText(Application.Current.Resources["ContainPPT"] as string, ScheduleFlag.information);
                            sc1.ShowDialog();
                        }
                        else
                        {
                            Schedule sc1 = new Schedule();
                            sc1.SetTipText(Application.Current.Resources["SelectPPT"] as string, ScheduleFlag.information);
                            sc1.ShowDialog();
                        }
                    }
                }
                else
                {
                    // Reached only when the dialog returned OK but gave no file name. Nothing
                    // changes.
                    return;
                }

            }
        }

        /// <summary>
        /// Reads page1.png through page{LastPPT}.png into memory one by one, decodes each into slot
        /// i of bitmap_ppt, and appends it to bit_ppt. Because it runs off the UI thread, none of
        /// this touches controls.
        /// </summary>
        private void LoadPageImages()
        {
            // The loop uses the LastPPT value set in OpenPPT before the thread started. For
            // example, with LastPPT = 5 it loads pages 1 to 5, and bit_ppt ends with 5 items.
            for (int i = 1; i <= LastPPT; i++)
            {
                string fileName = imgPath + string.Format("page{0}.png", i.ToString());
                System.IO.BinaryReader pReader = new System.IO.BinaryReader(File.Open(fileName, FileMode.Open));
                System.IO.FileInfo pFileInfo = new System.IO.FileInfo(fileName);
                byte[] _bytes = pReader.ReadBytes((int)pFileInfo.Length);
                pReader.Close();
                // Slot i matches page i, so index 0 stays empty, as the array's summary says.
                bitmap_ppt[i] = new BitmapImage();
                bitmap_ppt[i].BeginInit();
                bitmap_ppt[i].StreamSource = new MemoryStream(_bytes);
                bitmap_ppt[i].EndInit();
                bit_ppt.Add(bitmap_ppt[i]);
                pReader.Dispose();
            }

        }

        /// <summary>
        /// Only the shared page reader is released. It is normally already closed after each page
        /// load, and disposing it again has no further effect.
        /// </summary>
        public void Dispose()
        {
            if (binReader != null)
            {
                binReader.Dispose();
            }
        }
    }
}
