/*
 * Runs the page bar of a multi-page whiteboard drawn on GlobalHelper._mw.IC_Board. Each button
 * handler calls a WhiteBoardHelper page operation. It then rebuilds the "current/total" label and
 * the enabled state of the first, previous, next and last buttons from the helper's shared static
 * state. In that state, id is the current page number and pagePath holds the saved pages, so id
 * equal to pagePath.Count + 1 marks an unsaved new page. A popup list bound to WhiteBoards jumps
 * to a page through SelewhiteBoards. Pages are kept as .isf ink files and .jpg pictures under
 * CamShow\picture in the user's Documents folder, and the pictures can be exported to one PDF.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CamShow.CustomControls;
using System.IO;
using CamShow.Helper;
using System.Collections.ObjectModel;

namespace CamShow
{
    /// <summary>
    /// 白板页码数控件
    /// </summary>
    public partial class uc_WhiteBoardControl : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        private ObservableCollection<DevNames> whiteBoards;
        /// <summary>
        /// Replacing the collection raises WhiteBoards so bindings pick up the new instance; adding
        /// or removing items is reported by the collection itself.
        /// </summary>
        public ObservableCollection<DevNames> WhiteBoards
        {
            get { return whiteBoards; }
            set
            {
                whiteBoards = value;
                RaisePropertyChanged("WhiteBoards");
            }
        }

        private DevNames selewhiteBoards;
        /// <summary>
        /// The popup list binds here. Every selection change, including one made from code, saves
        /// an unsaved new page or a changed saved one and opens the chosen one.
        /// </summary>
        public DevNames SelewhiteBoards
        {
            get
            {
                return selewhiteBoards;
            }
            set
            {
                selewhiteBoards = value;
                RaisePropertyChanged("SelewhiteBoards");
                SwitchWhiteboard();
            }

        }

        /// <summary>
        /// Holds the path of the most recent PDF export, set by btn_addPdf_Click.
        /// </summary>
        public string strFilePath;
        public uc_WhiteBoardControl()
        {
            this.InitializeComponent();

            // Insert code required on object creation below this point.
            this.DataContext = this;

            // The list starts with one entry for the single initial page; btn_addPage_Click
            // renames every entry to "n/total" on each add.
            WhiteBoards = new ObservableCollection<DevNames>();
            WhiteBoards.Add(new DevNames { WhitePage = "1页" });

            // Registers this instance globally; a later instance would replace it.
            GlobalHelper.WhiteBoardControl = this;
            this.lbl_nowPage.Content = 1 + "/" + 1;

            // With only one page there is nowhere to go, so all four navigation buttons start
            // disabled.
            btn_downPage.IsEnabled = false;
            btn_lastPage.IsEnabled = false;
            btn_upPage.IsEnabled = false;
            FirstPageButton.IsEnabled = false;
        }

        //首页事件
        void FirstPageClick(object sender, RoutedEventArgs e)
        {
           // Highlighter marks are cleared before the page changes, as in every navigation handler
           // except delete.
           GlobalHelper._mw.IC_Board.ClearHighlighter();

            string pathIsf = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CamShow\picture\isf";
            string pathPic = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CamShow\picture\";
            // Both folders are created if missing before their paths are handed to
            // WhiteBoardHelper.FirstPage.
            if (!System.IO.Directory.Exists(pathIsf))
            {
                Directory.CreateDirectory(pathIsf);//创建目录
            }
            if (!System.IO.Directory.Exists(pathPic))
            {
                Directory.CreateDirectory(pathPic);//创建目录
            }
            WhiteBoardHelper.FirstPage(GlobalHelper._mw.IC_Board, pathIsf, pathPic);
            // With no saved pages, only the unsaved page exists, so id is forced to 1 and the
            // total counts that page, giving "1/1". Otherwise the total is the saved count, for
            // example "1/4".
            if (WhiteBoardHelper.pagePath.Count == 0)
            {
                WhiteBoardHelper.id = 1;
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + (WhiteBoardHelper.pagePath.Count + 1);
            }
            else
            {
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + WhiteBoardHelper.pagePath.Count;
            }
            // Next and last are enabled without a check here; previous and first are only switched
            // off, when id is 1.
            btn_downPage.IsEnabled = true;
            btn_lastPage.IsEnabled = true;
            if (WhiteBoardHelper.id == 1)
            {
                btn_upPage.IsEnabled = false;
                FirstPageButton.IsEnabled = false;
            }
        }

        //切换当前页
        void SwitchWhiteboard()
        {
            //保存当前页
            string pathIsf = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CamShow\picture\isf";
            string pathPic = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CamShow\picture\";
            // An id one past the saved count means the current page is new and unsaved. It is
            // written as pageID.isf and pageID.jpg before switching, and pageID then advances so
            // the next new page does not reuse these names. A saved page is written back when it
            // was drawn on or erased, as the page buttons do.
            if (WhiteBoardHelper.id == WhiteBoardHelper.pagePath.Count + 1)
            {
                string pathIsf1 = pathIsf + "\\" + WhiteBoardHelper.pageID + ".isf";//保证齐全
                string pathPic1 = pathPic + "\\" + WhiteBoardHelper.pageID + ".jpg";//保证齐全
                WhiteBoardHelper.SaveIsf(pathIsf1, GlobalHelper._mw.IC_Board);
                WhiteBoardHelper.SavePicture(pathPic1, GlobalHelper._mw.IC_Board);
                WhiteBoardHelper.pageID++;
            }
            else if (WhiteBoardHelper.inkCount != GlobalHelper._mw.IC_Board.InkMarks.Count)
            {
                WhiteBoardHelper.SaveIsf(WhiteBoardHelper.nowPagePath, GlobalHelper._mw.IC_Board);
                WhiteBoardHelper.SavePicture(WhiteBoardHelper.nowPicturePath, GlobalHelper._mw.IC_Board);
            }
            //打开当前页面，页码按钮随之；选中项随后清空，再选同一页也是一次改变
            if (WhiteBoardHelper.CurrentPage(GlobalHelper._mw.IC_Board, pathIsf, pathPic))
            {
                // Previous and first need a page before this one, and next and last need a saved
                // page after it. At id 2 of 3 all four are on; at id 3 of 3, next and last are
                // off.
                btn_upPage.IsEnabled = FirstPageButton.IsEnabled = WhiteBoardHelper.id > 1;
                btn_downPage.IsEnabled = btn_lastPage.IsEnabled = WhiteBoardHelper.id < WhiteBoardHelper.pagePath.Count;
                // Queued on the dispatcher, so the list is cleared only after this setter and the
                // current selection change have finished.
                Dispatcher.BeginInvoke(new Action(() => List_SubCamera.SelectedIndex = -1));
            }
        }

        //上一页
        void btn_upPage_Click(object sender, RoutedEventArgs e)
        {
           GlobalHelper._mw.IC_Board.ClearHighlighter();
            string pathIsf = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CamShow\picture\isf";
            string pathPic = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CamShow\picture\";

            if (!System.IO.Directory.Exists(pathIsf))
            {
                Directory.CreateDirectory(pathIsf);//创建目录
            }
            if (!System.IO.Directory.Exists(pathPic))
            {
                Directory.CreateDirectory(pathPic);//创建目录
            }
            //打开上一页
            WhiteBoardHelper.PreviousPage(GlobalHelper._mw.IC_Board, pathIsf, pathPic);

            // Unlike the first-page handler, id is not reset here, so with no saved pages the
            // label shows the helper's id over 1.
            if (WhiteBoardHelper.pagePath.Count == 0)
            {
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + (WhiteBoardHelper.pagePath.Count + 1);
            }
            else
            {
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + WhiteBoardHelper.pagePath.Count;
            }
            btn_downPage.IsEnabled = true;
            btn_lastPage.IsEnabled = true;
            if (WhiteBoardHelper.id == 1)
            {
                btn_upPage.IsEnabled = false;
                FirstPageButton.IsEnabled = false;
            }
        }

        //下一页
        void btn_downPage_Click(object sender, RoutedEventArgs e)
        {
            // No folders are created on this path; NextPage takes only the board.
            GlobalHelper._mw.IC_Board.ClearHighlighter();
            WhiteBoardHelper.NextPage(GlobalHelper._mw.IC_Board);
            if (WhiteBoardHelper.pagePath.Count == 0)
            {
                WhiteBoardHelper.id = 1;
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + (WhiteBoardHelper.pagePath.Count + 1);
            }
            else
            {
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + WhiteBoardHelper.pagePath.Count;
            }
            btn_upPage.IsEnabled = true;
            FirstPageButton.IsEnabled = true;
            // Next and last go off at the last saved page or when nothing is saved, for example at
            // id 3 with three saved pages.
            if (WhiteBoardHelper.id == WhiteBoardHelper.pagePath.Count || WhiteBoardHelper.pagePath.Count == 0)
            {
                btn_downPage.IsEnabled = false;
                btn_lastPage.IsEnabled = false;
            }
        }

        //末页
        void btn_lastPage_Click(object sender, RoutedEventArgs e)
        {
            GlobalHelper._mw.IC_Board.ClearHighlighter();
            // Same label and button rules as the next-page handler.
            WhiteBoardHelper.LastPage(GlobalHelper._mw.IC_Board);
            if (WhiteBoardHelper.pagePath.Count == 0)
            {
                WhiteBoardHelper.id = 1;
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + (WhiteBoardHelper.pagePath.Count + 1);
            }
            else
            {
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + WhiteBoardHelper.pagePath.Count;
            }
            btn_upPage.IsEnabled = true;
            FirstPageButton.IsEnabled = true;
            if (WhiteBoardHelper.id == WhiteBoardHelper.pagePath.Count || WhiteBoardHelper.pagePath.Count == 0)
            {
                btn_downPage.IsEnabled = false;
                btn_lastPage.IsEnabled = false;
            }
        }

        //添加页
        void btn_addPage_Click(object sender, RoutedEventArgs e)
        {
            GlobalHelper._mw.IC_Board.ClearHighlighter();
            string pathIsf = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CamShow\picture\isf";
            string pathPic = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CamShow\picture\";

            if (!System.IO.Directory.Exists(pathIsf))
            {
                Directory.CreateDirectory(pathIsf);//创建目录
            }
            if (!System.IO.Directory.Exists(pathPic))
            {
                Directory.CreateDirectory(pathPic);//创建目录
            }

            //添加页
            WhiteBoardHelper.AddPage(GlobalHelper._mw.IC_Board, pathIsf, pathPic);

            // The new page is not saved yet, so the total counts it on top of pagePath: with three
            // saved pages the label total is 4.
            this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + (WhiteBoardHelper.pagePath.Count + 1);
            // The entry added here is renamed at once by the loop below, which relabels every
            // entry as position/total, for example "1/3", "2/3", "3/3".
            WhiteBoards.Add(new DevNames { WhitePage = WhiteBoardHelper.id.ToString() });
            for (int i = 0; i < WhiteBoards.Count; i++)
            {
                WhiteBoards[i].WhitePage = (i + 1) + "/" + WhiteBoards.Count;
            }
            // The new page is the last one, so only previous and first are enabled. The label is
            // restored from the grey, disabled look the delete handler may have left.
            btn_upPage.IsEnabled = true;
            FirstPageButton.IsEnabled = true;
            this.lbl_nowPage.Foreground = new SolidColorBrush(Colors.White);
            this.lbl_nowPage.BorderBrush = new SolidColorBrush(Colors.White);
            this.lbl_nowPage.IsEnabled = true;
            btn_downPage.IsEnabled = false;
            btn_lastPage.IsEnabled = false;
        }

        //删除页
        void btn_deletePage_Click(object sender, RoutedEventArgs e)
        {
            // Delete does not clear highlighter marks, unlike the other page handlers.
            WhiteBoardHelper.DeletePage(GlobalHelper._mw.IC_Board);
            // With nothing saved left, the label reads "1/1" for the blank unsaved page, and all
            // navigation is off.
            if (WhiteBoardHelper.pagePath.Count == 0)
            {
                WhiteBoardHelper.id = 1;
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + (WhiteBoardHelper.pagePath.Count + 1);
                btn_upPage.IsEnabled = false;
                FirstPageButton.IsEnabled = false;
                this.lbl_nowPage.Foreground = new SolidColorBrush(Colors.Gray);
                this.lbl_nowPage.BorderBrush = new SolidColorBrush(Colors.Gray);
                // A disabled label receives no mouse input, so lbl_nowPage_MouseLeftButtonDown
                // cannot open the page list.
                lbl_nowPage.IsEnabled = false;
                btn_downPage.IsEnabled = false;
                btn_lastPage.IsEnabled = false;
            }
            else if (WhiteBoardHelper.pagePath.Count == 1 && WhiteBoardHelper.id == 1)
            {
                WhiteBoardHelper.id = 1;
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + WhiteBoardHelper.pagePath.Count;
                btn_upPage.IsEnabled = false;
                FirstPageButton.IsEnabled = false;
                this.lbl_nowPage.Foreground = new SolidColorBrush(Colors.Gray);
                this.lbl_nowPage.BorderBrush = new SolidColorBrush(Colors.Gray);
                lbl_nowPage.IsEnabled = false;
                btn_downPage.IsEnabled = false;
                btn_lastPage.IsEnabled = false;
            }
            else
            {
                // Here only next and last are adjusted; previous and first keep their earlier
                // state.
                this.lbl_nowPage.Content = WhiteBoardHelper.id + "/" + WhiteBoardHelper.pagePath.Count;
                if (WhiteBoardHelper.id == WhiteBoardHelper.pagePath.Count)
                {
                    btn_downPage.IsEnabled = false;
                    btn_lastPage.IsEnabled = false;
                }
            }
        }

        //多页转pdf
        void btn_addPdf_Click(object sender, RoutedEventArgs e)
        {
            DateTime dt = System.DateTime.Now;
            // The name joins the date and time parts as plain numbers with no zero padding or
            // separators, so a month of 3 adds "3", not "03".
            string fileName = dt.Year.ToString() + dt.Month.ToString() + dt.Day.ToString() + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString();
            // The export goes to a PDFList folder under Documents when SavePath is the working
            // directory, and under SavePath otherwise.
            if (GlobalHelper._mw.SavePath == System.IO.Directory.GetCurrentDirectory())
            {
                strFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\PDFList" + @"\" + fileName + ".pdf";
            }
            else { 
                strFilePath = GlobalHelper._mw.SavePath + @"\PDFList" + @"\" + fileName + ".pdf";
            }
            // FileInfo.Directory yields the PDFList folder, which is created here if missing so
            // CreatePDF can write the file.
            System.IO.FileInfo finfo = new FileInfo(strFilePath);
            System.IO.DirectoryInfo di = finfo.Directory;
            if (!di.Exists)
            {
                di.Create();
            }
            //保存当前编辑的页面
            if (WhiteBoardHelper.id == WhiteBoardHelper.pagePath.Count + 1)//判断是否为新增的页面
            {
                string pathIsf = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CamShow\picture\isf";
                string pathPic = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\CamShow\picture\";            

                if (!System.IO.Directory.Exists(pathIsf))
                {
                    Directory.CreateDirectory(pathIsf);//创建目录
                }
                if (!System.IO.Directory.Exists(pathPic))
                {
                    Directory.CreateDirectory(pathPic);//创建目录
                }
                string pathIsf1 = pathIsf + "\\" + WhiteBoardHelper.pageID + ".isf";//保证齐全
                string pathPic1 = pathPic + "\\" + WhiteBoardHelper.pageID + ".jpg";//保证齐全
                WhiteBoardHelper.SaveIsf(pathIsf1, GlobalHelper._mw.IC_Board);
                WhiteBoardHelper.SavePicture(pathPic1, GlobalHelper._mw.IC_Board);
                WhiteBoardHelper.pageID++;
                // Recording the stroke count and both paths makes later switches and exports treat
                // this page as the current saved one, saving it again only after a change.
                WhiteBoardHelper.inkCount = GlobalHelper._mw.IC_Board.InkMarks.Count;
                WhiteBoardHelper.nowPagePath = pathIsf1;
                WhiteBoardHelper.nowPicturePath = pathPic1;
            }
            else //编辑的是已保存的页面，判断笔画数是否更改
            {
                // A change in stroke count, or any drawing or erasing (inkCount -1), causes a
                // save.
                if (WhiteBoardHelper.inkCount != GlobalHelper._mw.IC_Board.InkMarks.Count)
                {
                    WhiteBoardHelper.SaveIsf(WhiteBoardHelper.nowPagePath, GlobalHelper._mw.IC_Board);
                    WhiteBoardHelper.SavePicture(WhiteBoardHelper.nowPicturePath, GlobalHelper._mw.IC_Board);
                    WhiteBoardHelper.inkCount = GlobalHelper._mw.IC_Board.InkMarks.Count;//修改笔画数
                }
            }
            GlobalHelper._mw.VideotapeStillScreenshot = 2;
            // The current page is written out above before the export reads the helper's picture
            // list.
            if (WhiteBoardHelper.CreatePDF(WhiteBoardHelper.picturePath, strFilePath))
            {
                OpenFile OF = new OpenFile();
                OF.PathLab.Content = System.Windows.Application.Current.Resources["OpenSavePath"] as string;
                // The check counts bytes in the system default encoding, so a path with
                // double-byte characters can be cut even when it is under 60 characters. A cut
                // path shows at most 50 characters plus "...", and the tooltip keeps the full
                // path.
                int iswrap = System.Text.Encoding.Default.GetByteCount(strFilePath);
                if (iswrap > 60)
                {
                    OF.OpenFileLTxt.Text = strFilePath.Substring(0, Math.Min(50, strFilePath.Length)) + "...";
                }
                else
                {
                    OF.OpenFileLTxt.Text = strFilePath;
                }
                OF.OpenFileLTxt.ToolTip = strFilePath;    
                // Modal, so the handler returns only after the dialog closes.
                OF.ShowDialog();

            }
        }

        private void Pop_SubCamera_MouseLeave_1(object sender, MouseEventArgs e)
        {
            // The page list closes as soon as the pointer leaves it.
            Pop_SubCamera.IsOpen = false;
        }

        #region 触发事件属性
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// PropertyChanged is null when nothing has subscribed, hence the check.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// 隐藏界面翻页左键功能添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbl_nowPage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // The list opens only while the popup is enabled.
            if (Pop_SubCamera.IsEnabled == true) Pop_SubCamera.IsOpen = true;
        }

    }
}
