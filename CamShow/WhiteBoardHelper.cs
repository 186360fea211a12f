/*
 * Keeps a multi-page whiteboard in static state and moves the ink board between its pages. Each
 * page is a pair of files: pagePath and picturePath hold, in page order, each page's stroke file
 * and its rendered image. id is the 1-based page on the board, and the value pagePath.Count + 1
 * stands for a new page not yet written. The navigation, add and delete methods first write the
 * board back through SaveIsf and SavePicture when inkCount shows the strokes changed. They then
 * clear the board, call LoadIsf for the target page, and update id, inkCount and the now paths.
 * CreatePDF lays the saved images out on A4 pages, one MergePDF call per image.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Ink;
using System.Windows.Media.Imaging;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Media;
using System.Windows;
using System.Linq;
using LanleVel.Controls.WPF;
namespace CamShow
{
    /// <summary>
    /// 白板助手
    /// 本类包含白板助手的全部方法
    /// </summary>
    public class WhiteBoardHelper
    {
        #region +获得当前路径
        /// <summary>
        /// Stroke file and image file of the saved page now on the board. Navigation writes edits
        /// back to these paths, and DeletePage removes them from the lists by value. Both are set
        /// to empty strings when the last saved page is deleted.
        /// </summary>
        public static string nowPagePath;
        public static string nowPicturePath;
        #endregion

        #region +方法名：用于进行字符串的比较，判断其是否属于一个list
        /// <summary>
        /// 方法名：用于进行字符串的比较，判断其是否属于一个list
        /// </summary>
        /// <param name="str">要比对的string</param>
        /// <param name="sstr">先前的string列表</param>
        /// <returns>如果相同则返回其位置，如果与什么都不匹配则返回0</returns>
        public static int judgeString(string str, List<string> sstr)
        {
            // Linear search that returns the 1-based position of the first equal entry, so that 0
            // can mean not found. For ["a","b","b"], "b" gives 2 and "c" gives 0.
            int i;
            for (i = 0; i < sstr.Count; i++)
            {
                if (str == sstr[i])
                {
                    return (i + 1);
                }
            }
            return 0;
        }
        #endregion

        #region +当前显示页面
        /// <summary>
        /// Shows the page selected in List_SubCamera. The board is cleared and the selected file
        /// loaded without first writing the current page back. A negative SelectedIndex (nothing
        /// selected) returns false. An exception is shown in a message box, and true is still
        /// returned.
        /// </summary>
        public static bool CurrentPage(PaintControls inkCanvas, string strPagePath, string strPicturePath)
        {
            try
            {
                int i = GlobalHelper.WhiteBoardControl.List_SubCamera.SelectedIndex;

                if (i < 0)
                {
                    return false;
                }
                inkCanvas.InkMarks.Clear();

                LoadIsf(pagePath[i], inkCanvas);
                inkCount = inkCanvas.InkMarks.Count;

                nowPagePath = pagePath[i];
                nowPicturePath = picturePath[i];
                // id is the 0-based list index plus one, so selecting the third item sets id to 3
                // and the label to 3/n, where n is the WhiteBoards count.
                id = i + 1;
                GlobalHelper.WhiteBoardControl.lbl_nowPage.Content = (i + 1) + "/" + GlobalHelper.WhiteBoardControl.WhiteBoards.Count;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
            return true;
        }
        #endregion

        #region +首页
        /// <summary>
        /// Moves to page 1. When id is 1 or less, only the FirstPage tip is shown.
        /// </summary>
        public static bool FirstPage(PaintControls inkCanvas, string strPagePath, string strPicturePath)
        {
            try
            {
                if (id > 1)
                {
                    // On the unsaved new page, its ink is written under the next pageID file name.
                    // SaveIsf and SavePicture append those paths, so the new page becomes the last
                    // saved page before pagePath[0] loads. With 2 saved pages, id 3 and pageID 5,
                    // it is stored as 5.isf and 5.jpg and becomes page 3.
                    if (id == pagePath.Count + 1)
                    {
                        // Folder and file name are joined with a backslash. pageID only rises, so
                        // a number already used by a deleted page is not taken again.
                        string savePagePath = strPagePath + "\\" + pageID + ".isf";
                        string savePicturePath = strPicturePath + "\\" + pageID + ".jpg";

                        #region +直接保存到文件和list中
                        SaveIsf(savePagePath, inkCanvas);
                        SavePicture(savePicturePath, inkCanvas);
                        #endregion

                        pageID++;

                        inkCanvas.InkMarks.Clear();
                        id = 1;

                        LoadIsf(pagePath[0], inkCanvas);
                        inkCount = inkCanvas.InkMarks.Count;

                        nowPagePath = pagePath[0];
                        nowPicturePath = picturePath[0];
                    }
                    else
                    {
                        id = 1;
                        // A changed stroke count means the page was edited or marked -1. In that
                        // case the page is written back to its own files before page 1 replaces it
                        // on the board; otherwise the write is skipped.
                        if (inkCount != inkCanvas.InkMarks.Count)
                        {

                            SaveIsf(nowPagePath, inkCanvas);
                            SavePicture(nowPicturePath, inkCanvas);

                            inkCanvas.InkMarks.Clear();
                            LoadIsf(pagePath[0], inkCanvas);
                            inkCount = inkCanvas.InkMarks.Count;

                            nowPagePath = pagePath[0];
                            nowPicturePath = picturePath[0];

                        }
                        else
                        {
                            inkCanvas.InkMarks.Clear();
                            LoadIsf(pagePath[0], inkCanvas);
                            inkCount = inkCanvas.InkMarks.Count;

                            nowPagePath = pagePath[0];
                            nowPicturePath = picturePath[0];

                        }

                    }
                }
                else
                {
                    Schedule inlay = new Schedule();
                    inlay.SetTipText(Application.Current.Resources["FirstPage"] as string, ScheduleFlag.information);
                    inlay.ShowDialog();
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
            return true;
        }
        #endregion

        #region +尾页
        /// <summary>
        /// Moves to the last saved page, first writing the current page back if its stroke count
        /// changed.
        /// </summary>
        public static bool LastPage(PaintControls inkCanvas)
        {
            try
            {
                // On the last saved page, or on the unsaved new page after it, only the tip is
                // shown; the new page's ink is not written over a saved page.
                if (id >= pagePath.Count)
                {
                    Schedule inlay = new Schedule();
                    inlay.SetTipText(Application.Current.Resources["LastPage"] as string, ScheduleFlag.information);
                    inlay.ShowDialog();
                }
                else if (pagePath.Count != 0)
                {
                    // Example: with 4 saved pages and page 2 shown, id becomes 4 and pagePath[3]
                    // loads.
                    id = pagePath.Count;
                    if (inkCount != inkCanvas.InkMarks.Count)
                    {

                        SaveIsf(nowPagePath, inkCanvas);
                        SavePicture(nowPicturePath, inkCanvas);

                        inkCanvas.InkMarks.Clear();
                        LoadIsf(pagePath[id - 1], inkCanvas);
                        inkCount = inkCanvas.InkMarks.Count;

                        nowPagePath = pagePath[id - 1];
                        nowPicturePath = picturePath[id - 1];

                    }
                    else
                    {
                        inkCanvas.InkMarks.Clear();
                        LoadIsf(pagePath[id - 1], inkCanvas);
                        inkCount = inkCanvas.InkMarks.Count;

                        nowPagePath = pagePath[id - 1];
                        nowPicturePath = picturePath[id - 1];
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
            return true;
        }
        #endregion
        #region +下一页
        public static bool NextPage(PaintControls inkCanvas)
        {
            try
            {
                // id is recomputed from the shown path. Because judgeString is 1-based,
                // pagePath[id] is the following page. On page 2 of 3, pagePath[2] loads and id
                // becomes 3. On the unsaved new page the shown path still names the page it was
                // added from, so id is kept and only the LastPage tip is shown.
                if (id <= pagePath.Count)
                {
                    id = judgeString(nowPagePath, pagePath);
                }

                if (id < pagePath.Count)
                {
                    if (inkCount != inkCanvas.InkMarks.Count)
                    {

                        // The write must come before LoadIsf replaces the board's strokes, or the
                        // edits to the page being left would be lost.
                        SaveIsf(nowPagePath, inkCanvas);
                        SavePicture(nowPicturePath, inkCanvas);

                        inkCanvas.InkMarks.Clear();
                        LoadIsf(pagePath[id], inkCanvas);
                        inkCount = inkCanvas.InkMarks.Count;

                        nowPagePath = pagePath[id];
                        nowPicturePath = picturePath[id];

                        id++;
                    }
                    else
                    {
                        inkCanvas.InkMarks.Clear();
                        LoadIsf(pagePath[id], inkCanvas);
                        inkCount = inkCanvas.InkMarks.Count;

                        nowPagePath = pagePath[id];
                        nowPicturePath = picturePath[id];

                        id++;
                    }
                }
                else
                {
                    Schedule inlay = new Schedule();
                    inlay.SetTipText(Application.Current.Resources["LastPage"] as string, ScheduleFlag.information);
                    inlay.ShowDialog();

                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
            return true;
        }
        #endregion
        #region +上一页
        /// <summary>
        /// Moves one page back. On page 1, only the FirstPage tip is shown.
        /// </summary>
        public static bool PreviousPage(PaintControls inkCanvas, string strPagePath, string strPicturePath)
        {
            try
            {
                if (id >= 2)
                {
                    // Same case as in FirstPage: the new page is written and appended first. So
                    // with 2 saved pages and id 3, it becomes page 3, and pagePath[1] (page 2) is
                    // shown.
                    if (id == pagePath.Count + 1)
                    {
                        string savePagePath = strPagePath + "\\" + pageID + ".isf";
                        string savePicturePath = strPicturePath + "\\" + pageID + ".jpg";

                        #region +直接保存到文件和list中
                        SaveIsf(savePagePath, inkCanvas);
                        SavePicture(savePicturePath, inkCanvas);
                        #endregion

                        pageID++;

                        inkCanvas.InkMarks.Clear();
                        LoadIsf(pagePath[id - 2], inkCanvas);
                        inkCount = inkCanvas.InkMarks.Count;

                        nowPagePath = pagePath[id - 2];
                        nowPicturePath = picturePath[id - 2];

                        id--;
                    }
                    else
                    {
                        // Here id is recomputed from the shown path, and pagePath[id - 2] is then
                        // the page before it: on page 3, pagePath[1] loads and id becomes 2. If
                        // nowPagePath is not in the list, id is 0, the index is negative, and the
                        // exception reaches the catch below.
                        id = judgeString(nowPagePath, pagePath);
                        if (inkCount != inkCanvas.InkMarks.Count)
                        {
                            SaveIsf(nowPagePath, inkCanvas);
                            SavePicture(nowPicturePath, inkCanvas);


                            inkCanvas.InkMarks.Clear();
                            LoadIsf(pagePath[id - 2], inkCanvas);
                            inkCount = inkCanvas.InkMarks.Count;

                            nowPagePath = pagePath[id - 2];
                            nowPicturePath = picturePath[id - 2];

                            id--;
                        }
                        else
                        {
                            inkCanvas.InkMarks.Clear();
                            LoadIsf(pagePath[id - 2], inkCanvas);
                            inkCount = inkCanvas.InkMarks.Count;

                            nowPagePath = pagePath[id - 2];
                            nowPicturePath = picturePath[id - 2];

                            id--;
                        }
                    }
                }
                else
                {
                    Schedule inlay = new Schedule();
                    inlay.SetTipText(Application.Current.Resources["FirstPage"] as string, ScheduleFlag.information);
                    inlay.ShowDialog();
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
            return true;
        }
        #endregion
        #region +添加页面(一边添加一边还能独立选择已有的)
        /// <summary>
        /// Leaves the current page for a new, empty board page that exists only on screen until
        /// something writes it. id is set to pagePath.Count + 1 to mark it, while nowPagePath and
        /// nowPicturePath keep naming the page it was added from.
        /// </summary>
        public static bool AddPage(PaintControls inkCanvas, string strPagePath, string strPicturePath)
        {
            try
            {
                // On a saved page (id from 1 to Count), the page is written back to its own files
                // only if it changed, and no new file name is used.
                if (id > 0 & id <= pagePath.Count)
                {
                    if (inkCount != inkCanvas.InkMarks.Count)
                    {
                        SaveIsf(nowPagePath, inkCanvas);
                        SavePicture(nowPicturePath, inkCanvas);
                        id = pagePath.Count + 1;
                        inkCanvas.InkMarks.Clear();
                        inkCount = inkCanvas.InkMarks.Count;
                    }
                    else
                    {
                        id = pagePath.Count + 1;
                        inkCanvas.InkMarks.Clear();
                        inkCount = inkCanvas.InkMarks.Count;
                    }


                }
                else
                {
                    // Otherwise the board holds the unsaved new page, or id is 0. The page is
                    // first stored under pageID, as in FirstPage.
                    string savePagePath = strPagePath + "\\" + pageID + ".isf";
                    string savePicturePath = strPicturePath + "\\" + pageID + ".jpg";

                    #region +直接保存到文件和list中
                    SaveIsf(savePagePath, inkCanvas);
                    SavePicture(savePicturePath, inkCanvas);
                    #endregion

                    // Count is read after SaveIsf has appended the new path. So with 2 saved
                    // pages, adding from the new page gives 3 saved pages and id 4.
                    id = pagePath.Count + 1;
                    pageID++;
                    inkCanvas.InkMarks.Clear();
                    inkCount = inkCanvas.InkMarks.Count;

                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
            return true;
        }
        #endregion

        #region +删除页面
        /// <summary>
        /// Deletes the page on the board from the lists and from the WhiteBoards collection, then
        /// shows a neighbouring page. The isf and image files stay on disk. Returns false when no
        /// saved page would remain, and true otherwise.
        /// </summary>
        public static bool DeletePage(PaintControls inkCanvas)
        {
            try
            {
                // Unsaved new page after at least one saved page: its strokes are dropped, nothing
                // is removed from pagePath, and the last saved page is shown. With 3 saved pages
                // and id 4, id becomes 3, pagePath[2] loads, and WhiteBoards entry 3 (the fourth)
                // is removed.
                if (id == pagePath.Count + 1 && id != 1)
                {
                    inkCanvas.InkMarks.Clear();

                    id = pagePath.Count();

                    LoadIsf(pagePath[id - 1], inkCanvas);
                    inkCount = inkCanvas.InkMarks.Count;

                    nowPagePath = pagePath[id - 1];
                    nowPicturePath = picturePath[id - 1];

                    //将删除的记录从ListBox中删除（注意ListBox的索引是从0基开始）
                    GlobalHelper.WhiteBoardControl.WhiteBoards.RemoveAt(id);
                }
                else if (id == 1 && nowPagePath != "" && nowPicturePath != "")
                {
                    // Page 1: List.Remove drops the first entry equal to the shown path, so the
                    // old page 2 becomes pagePath[0] and is loaded, while id stays 1.
                    inkCanvas.InkMarks.Clear();

                    pagePath.Remove(nowPagePath);
                    picturePath.Remove(nowPicturePath);

                    if (pagePath.Count != 0)
                    {
                        LoadIsf(pagePath[0], inkCanvas);

                        nowPagePath = pagePath[0];
                        nowPicturePath = picturePath[0];
                    }
                    else
                    {
                        nowPagePath = "";
                        nowPicturePath = "";
                    }

                    inkCount = inkCanvas.InkMarks.Count;
                    // When no page remains, the tip is shown and false is returned before
                    // WhiteBoards is changed and before the page labels are renumbered.
                    if (pagePath.Count == 0)
                    {
                        Schedule inlay = new Schedule();
                        inlay.SetTipText(Application.Current.Resources["OnePageRequired"] as string, ScheduleFlag.information);
                        inlay.ShowDialog();
                        return false;
                    }
                    GlobalHelper.WhiteBoardControl.WhiteBoards.RemoveAt(0);
                }
                else if (id == pagePath.Count && id != 0 && pagePath.Count != 0)
                {
                    // Last saved page other than page 1, since the branch above takes page 1 when
                    // the paths are set. With 3 pages and id 3, the page is removed, id becomes 2,
                    // pagePath[1] loads, and WhiteBoards.RemoveAt(2) drops its entry.
                    inkCanvas.InkMarks.Clear();

                    pagePath.Remove(nowPagePath);
                    picturePath.Remove(nowPicturePath);
                    id = pagePath.Count();

                    LoadIsf(pagePath[id - 1], inkCanvas);
                    inkCount = inkCanvas.InkMarks.Count;

                    nowPagePath = pagePath[id - 1];
                    nowPicturePath = picturePath[id - 1];

                    //将删除的记录从ListBox中删除（注意ListBox的索引是从0基开始）
                    GlobalHelper.WhiteBoardControl.WhiteBoards.RemoveAt(id);
                    if (id == 0)
                    {
                        Schedule inlay = new Schedule();
                        inlay.SetTipText(Application.Current.Resources["OnePageRequired"] as string, ScheduleFlag.information);
                        inlay.ShowDialog();
                        return false;
                    }
                }
                else if (id > 0 && id < pagePath.Count)
                {
                    // Middle page: after removal, the following page moves into index id - 1, so
                    // it is loaded and id keeps its value. With 4 pages and id 2, the old page 3
                    // loads as page 2 and WhiteBoards entry 1 is removed.
                    inkCanvas.InkMarks.Clear();

                    pagePath.Remove(nowPagePath);
                    picturePath.Remove(nowPicturePath);

                    LoadIsf(pagePath[id - 1], inkCanvas);
                    inkCount = inkCanvas.InkMarks.Count;

                    nowPagePath = pagePath[id - 1];
                    nowPicturePath = picturePath[id - 1];

                    //将删除的记录从ListBox中删除（注意ListBox的索引是从0基开始）
                    GlobalHelper.WhiteBoardControl.WhiteBoards.RemoveAt(id - 1);

                }
                else if (id == 1 && pagePath.Count == 0)
                {
                    // Page 1 with no saved pages, reached when the shown paths are empty: nothing
                    // is deleted.
                    Schedule inlay = new Schedule();
                    inlay.SetTipText(Application.Current.Resources["OnePageRequired"] as string, ScheduleFlag.information);
                    inlay.ShowDialog();

                    return false;
                }
                //使页码编号实时改变
                for (int i = 0; i < GlobalHelper.WhiteBoardControl.WhiteBoards.Count; i++)
                {
                    // Labels are rebuilt from list positions, so after a deletion they read 1页, 2页
                    // and so on with no gap.
                    GlobalHelper.WhiteBoardControl.WhiteBoards[i].WhitePage = (i + 1) + "页";
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
            return true;
        }
        #endregion

        #region +List<string>柔性打印——>PDF
        /// <summary>
        /// Writes the images in strPicturePath into a new PDF at PDFPath, in list order, replacing
        /// any file already there. The check is on the main window's SavePath, not on the folder of
        /// PDFPath. If SavePath is missing, only the PathTip is shown and false is returned.
        /// </summary>
        public static bool CreatePDF(List<string> strPicturePath, string PDFPath)
        {
            Document doc = new Document(PageSize.A4, 25, 25, 25, 25);
            if (Directory.Exists(GlobalHelper._mw.SavePath))
            {
                using (FileStream fs = new FileStream(PDFPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // The writer is attached before doc.Open, so that the opened document is
                    // written to fs.
                    PdfWriter.GetInstance(doc, fs);
                    Schedule inlay = new Schedule();
                    inlay.SetTipText(Application.Current.Resources["PDFMerge"] as string, ScheduleFlag.loading);
                    // Show is non-modal, so the loading tip stays up while the loop runs and is
                    // closed after it.
                    inlay.Show();
                    doc.Open();
                    for (int i = 0; i < strPicturePath.Count; i++)
                    {
                        MergePDF(doc, strPicturePath[i]);
                    }
                    inlay.Close();
                    // doc.Close finishes the PDF and runs inside the using block, before fs is
                    // disposed.
                    doc.Close();
                }
                return true;
            }
            else
            {
                Schedule inlay = new Schedule();
                inlay.SetTipText(Application.Current.Resources["PathTip"] as string, ScheduleFlag.information);
                inlay.ShowDialog();
                return false;
            }
        }
        #endregion
        #region +将图片添加到一个文件中
        /// <summary>
        /// Adds one image file to the open document, centred. A path that does not exist returns
        /// without adding anything, so a missing image leaves no trace in the PDF.
        /// </summary>
        public static void MergePDF(Document doc, string path)
        {
            if (!File.Exists(path))
            {
                return;
            }

            // FileShare.ReadWrite lets the image be read while another handle has the file open
            // for writing.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                Image img = Image.GetInstance(fs);
                // An image is scaled only if it exceeds A4 (595 x 842 pt) less the 25 pt margins on
                // both sides in height or width. Smaller images keep their native size. ScaleToFit
                // keeps the aspect ratio: a 1280 x 720 image fits to 545 wide, about 307 high.
                if (img.Height > PageSize.A4.Height - 50)
                {
                    img.ScaleToFit(PageSize.A4.Width - 50, PageSize.A4.Height - 50);
                }
                else if (img.Width > PageSize.A4.Width - 50)
                {
                    img.ScaleToFit(PageSize.A4.Width - 50, PageSize.A4.Height - 50);
                }
                img.Alignment = Image.MIDDLE_ALIGN;
                doc.Add(img);
            }
        }
        #endregion

        #region +显示所选的某一页
        /// <summary>
        /// Loads page nowPage (1-based) onto the board without writing the current page back and
        /// without changing id or the now paths. A nowPage of 0, or one above Count, throws, since
        /// this method has no try.
        /// </summary>
        public static bool ShowSelectedPage(int nowPage, PaintControls inkCanvas)
        {
            inkCanvas.InkMarks.Clear();
            string nowPath = pagePath[nowPage - 1];
            LoadIsf(nowPath, inkCanvas);
            inkCount = inkCanvas.InkMarks.Count;
            return true;
        }
        #endregion

        #region +方法：为当前isfPath保存当前图片到相应位置
        /// <summary>
        /// Renders inkCanvas at its current on-screen size, rounded to whole pixels, and writes it
        /// with a PNG encoder to imagePath, overwriting any file. The path is appended to
        /// picturePath only if absent, so saving an existing page again adds no duplicate, while a
        /// new path becomes the next page.
        /// </summary>
        public static bool SavePicture(string imagePath, PaintControls inkCanvas)
        {
            //第一步：保存当前图片
            double renderingWidth = inkCanvas.ActualWidth;
            double renderingHeight = inkCanvas.ActualHeight;
            RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)Math.Round(renderingWidth), (int)Math.Round(renderingHeight), 0, 0, PixelFormats.Pbgra32);
            DrawingVisual dvInkCanvas = new DrawingVisual();
            using (DrawingContext ctx = dvInkCanvas.RenderOpen())
            {
                VisualBrush vbInkCanvas = new VisualBrush(inkCanvas);
                vbInkCanvas.Stretch = Stretch.None;
                ctx.DrawRectangle(vbInkCanvas, null, new Rect(new Point(), new Size(renderingWidth, renderingHeight)));
            }
            // The bitmap is rendered from inkCanvas itself, so the file holds the canvas's current
            // visual state, strokes included.
            renderBitmap.Render(inkCanvas);

            //save
            using (FileStream fs = new FileStream(imagePath, FileMode.Create, FileAccess.Write))   //最终储存的具体路径
            {
                BitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                encoder.Save(fs);
            }
            if (judgeString(imagePath, picturePath) > 0)
            {
                return true;
            }
            else
            {
                picturePath.Add(imagePath);
            }
            return true;
        }
        #endregion

        #region +方法：为当前isfPath保存当前内容到相应位置
        /// <summary>
        /// Writes strokes to isfPath in Ink Serialized Format, then appends the path to pagePath if
        /// it is not already listed. The strokes come from the main window's IC_Board, not from
        /// inkCanvas, so both must be the same board for the file to match the page.
        /// </summary>
        public static bool SaveIsf(string isfPath, PaintControls inkCanvas)
        {
            //第一步：保存当前手写笔记
            using (FileStream fs = new FileStream(isfPath, FileMode.Create, FileAccess.Write))
            {
                GlobalHelper._mw.IC_Board.InkMarks.Save(fs);
                fs.Close();
            }
            // Callers pair this method with SavePicture, which keeps pagePath and picturePath the
            // same length and in the same order.
            if (judgeString(isfPath, pagePath) > 0)
            {
                return true;
            }
            else
            {
                pagePath.Add(isfPath);
            }
            return true;
        }
        #endregion

        #region +方法：为PPT isf保存当前内容到相应位置
        /// <summary>
        /// Performs the same write as SaveIsf, but registers the path in uc_PPT.PPTIsfPath, so
        /// slide ink does not enter the whiteboard page lists.
        /// </summary>
        public static bool SavePPTIsf(string isfPath, PaintControls inkCanvas)
        {
            //第一步：保存当前手写笔记
            using (FileStream fs = new FileStream(isfPath, FileMode.Create, FileAccess.Write))
            {
                GlobalHelper._mw.IC_Board.InkMarks.Save(fs);
                fs.Close();
            }
            if (judgeString(isfPath, uc_PPT.PPTIsfPath) > 0)
            {
                return true;
            }
            else
            {
                uc_PPT.PPTIsfPath.Add(isfPath);
            }
            return true;
        }
        #endregion

        #region +方法：为load isfPath当前笔记
        /// <summary>
        /// Replaces the board's collection with a new StrokeCollection read from the file. A
        /// missing or unreadable file is reported in a message box and true is still returned. The
        /// board is then left as it was, which is cleared in every caller in this class.
        /// </summary>
        public static bool LoadIsf(string isfPath, PaintControls inkCanvas)
        {
            try
            {
                using (FileStream fs = new FileStream(isfPath, FileMode.Open, FileAccess.Read))
                {
                    inkCanvas.InkMarks = new StrokeCollection(fs);
                    fs.Dispose();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
            return true;
        }
        #endregion

        #region+ 全局变量
        /// <summary>
        /// Stroke file of each saved page in page order, where index i is page i + 1. picturePath
        /// holds the matching images at the same indexes.
        /// </summary>
        public static List<string> pagePath = new List<string>();
        public static List<string> picturePath = new List<string>();
        /// <summary>
        /// Number used for the next new page's file names. It is incremented after each new page is
        /// stored and never decremented, so names stay unique after deletes.
        /// </summary>
        public static int pageID = 0;
        /// <summary>
        /// inkCount is the stroke count recorded when a page was loaded or cleared. The navigation
        /// methods write a page back only if the current count differs from it. Drawing or erasing
        /// on the board sets it to -1 (MainWindow), so an edit that leaves the count equal is
        /// written back too.
        /// </summary>
        public static double inkCount = 0;
        /// <summary>
        /// 1-based page on the board. A value of pagePath.Count + 1 marks the unsaved new page. It
        /// starts at 1, which with no saved pages is that new page.
        /// </summary>
        public static int id = 1;
        #endregion
    }

}
