/*
 * Drives PowerPoint through COM to turn a presentation into PNG images, one per slide, sized to
 * the grid_ShowPPT area of the PPT view. PPTtoImage opens the file, records its slide count in the
 * static Last_PPTIndex and exports each slide, then quits PowerPoint and sets the page label
 * colours. CheckPPTIsNull only opens the file and reports the slide count. Both keep the opened
 * application and presentation in the instance fields, so a later call replaces them.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Media;
using CamShow.CustomButtons;
using CamShow;
using CamShow.Consts;
using System.Threading;

using System.Diagnostics;


namespace CamShow
{
    class PPTManager
    {
        /// <summary>
        /// The field is static, so every instance shares it, and LastPPTIndex reads and writes
        /// that same field.
        /// </summary>
        public static int Last_PPTIndex;
        public int LastPPTIndex
        {
            set
            {
                Last_PPTIndex = value;
            }
            get { return Last_PPTIndex; }
        }

        private Microsoft.Office.Interop.PowerPoint.Application objApp = null;
        private Microsoft.Office.Interop.PowerPoint.Presentation objPresSet = null;

        public bool PPTtoImage(string PPTPath, string ImagePath)
        {
            try
            {
                int i = 0;
                // The COM object made from this class id is cast to the PowerPoint Application; if
                // that fails, the catch below shows the InstallationOffice tip.
                objApp =
                    (Microsoft.Office.Interop.PowerPoint.Application)System.Activator.CreateInstance(
                    System.Type.GetTypeFromCLSID(new Guid(@"91493441-5A91-11CF-8700-00AA0060263B")));
                // The three msoFalse flags are ReadOnly, Untitled and WithWindow, so the file
                // opens writable and with no window.
                objPresSet =
                    objApp.Presentations.Open(PPTPath, Microsoft.Office.Core.MsoTriState.msoFalse,
                                                Microsoft.Office.Core.MsoTriState.msoFalse,
                                                Microsoft.Office.Core.MsoTriState.msoFalse);

                // The count is stored before the empty test, so an empty file leaves Last_PPTIndex
                // at 0.
                PPTManager.Last_PPTIndex = objPresSet.Slides.Count;
                if (objPresSet.Slides.Count == 0)//如果是空的PPT，则不能进入放映界面
                {
                    GlobalHelper._mw.Btn_Menu_First.Content = (System.Windows.Application.Current.Resources[@"PPTPath"] as string);
                    GlobalHelper._mw.Btn_Menu_First.ToolTip = (System.Windows.Application.Current.Resources[@"PPTPath"] as string);
                    return false;
                }

                foreach (Microsoft.Office.Interop.PowerPoint.Slide objSld in objPresSet.Slides)
                {
                    // Slides are numbered from 1 and the name is appended to ImagePath unchanged,
                    // so ImagePath needs its trailing separator: with out\ the third slide becomes
                    // out\page3.png.
                    i++;
                    //格式为page1.png
                    string strPicPath = ImagePath + string.Format("page{0}.png", i.ToString());
                    // ActualWidth and ActualHeight are truncated to whole pixels, so a grid of
                    // 800.6 × 450.9 exports at 800 × 450.
                    objSld.Export(strPicPath, "png", (int)GlobalHelper._mPPT.grid_ShowPPT.ActualWidth, (int)GlobalHelper._mPPT.grid_ShowPPT.ActualHeight);
                }
                objPresSet.Close();
                objApp.Quit();
                // Every running process named POWERPNT is ended, not only the one started here,
                // and each process name is printed to the console.
                Process[] ps = Process.GetProcesses();
                foreach (Process p in ps)
                {
                    Console.WriteLine(p.ProcessName);
                    if (p.ProcessName == "POWERPNT")
                        p.Kill();
                }
                GlobalHelper._ucPPTControl.Lab_Page.Foreground = new SolidColorBrush(Colors.White);
                GlobalHelper._ucPPTControl.Lab_Page.BorderBrush = new SolidColorBrush(Colors.White);

                return true;
            }
            catch
            {
                // Any failure above, from creating PowerPoint to exporting a slide, ends here with
                // the tip and a false result.
                Schedule tip = new Schedule();
                tip.SetTipText(System.Windows.Application.Current.Resources["InstallationOffice"] as string, ScheduleFlag.information);
                tip.ShowDialog();
                return false;
            }
           
        }


        /// <summary>
        /// 检测PPT是否为空
        /// 加载PPT时检查PPT是否为空，若为空则直接退出，不做任何响应，若不为空，则获得PPT张数
        /// </summary>
        /// <param name="PPTPath"></param>
        /// <param name="ImagePath"></param>
        /// <returns></returns>
        public int CheckPPTIsNull(string PPTPath, string ImagePath)
        {
            try
            {                                
                objApp =
                    (Microsoft.Office.Interop.PowerPoint.Application)System.Activator.CreateInstance(
                    System.Type.GetTypeFromCLSID(new Guid(@"91493441-5A91-11CF-8700-00AA0060263B")));
                objPresSet =
                    objApp.Presentations.Open(PPTPath, Microsoft.Office.Core.MsoTriState.msoFalse,
                                                Microsoft.Office.Core.MsoTriState.msoFalse,
                                                Microsoft.Office.Core.MsoTriState.msoFalse);
                // Returns 0 for an empty file and -1 when opening fails for any reason; the
                // presentation stays open in objPresSet.
                return objPresSet.Slides.Count;
                
            }
            catch (Exception)
            {
                return -1;
            }

        }
 

        private Thread thread;
    }
}
