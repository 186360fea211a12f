/*
 * Toolbar for the video view: it switches the language file, toggles between two camera
 * resolutions through a popup, rotates in 90 degree steps, zooms in fixed steps, and switches
 * between actual size and fill. The angle is kept in rotateTransform and copied to both the
 * transform controller and the static Paint after every turn, so the view and painting stay in
 * step. The constructor registers the instance in GlobalHelper. Button and label texts carry the
 * resolution state, so the code compares their content to decide what a click does.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using LanleVel.Controls.WPF;
using LanleVel.Controls.VideoManager.Models;
using LanleVel.Controls.Transforms.Models;

namespace CamShow
{
    /// <summary>
    /// uc_ShowPlatformControl.xaml 的交互逻辑
    /// </summary>
    /// 
    public partial class uc_ShowPlatformControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Amount added to or taken from TransformController.Scale on each zoom click.
        /// </summary>
        private double zoomInStep = 0.02;
        private double zoomOutStep = 0.02;
        /// <summary>
        /// Static, so all instances and other code share the same rotation value.
        /// </summary>
        public static PaintControls Paint = new PaintControls();
        private System.Windows.Media.TransformGroup group = new System.Windows.Media.TransformGroup();
        public RotateTransform rotateTransform = new RotateTransform();
        public uc_ShowPlatformControl()
        {
            InitializeComponent();
            group.Children.Add(rotateTransform);
            GlobalHelper._ucShowPlatformControl = this;
        }


        private void btn_EN_Click(object sender, RoutedEventArgs e)
        {
            // Only the file suffix changes, for example Dictionary_Language_CN.xaml becomes
            // Dictionary_Language_EN.xaml; a name without _CN.xaml stays unchanged.
            string strLanguage = CamShow_Language.Common.CurrentLanguageFile.Replace("_CN.xaml", "_EN.xaml");
            this.SetLanguage(strLanguage);
        }

        private void btn_CN_Click(object sender, RoutedEventArgs e)
        {
            string strLanguage = CamShow_Language.Common.CurrentLanguageFile.Replace("_EN.xaml", "_CN.xaml");
            this.SetLanguage(strLanguage);
        }

        private void SetLanguage(string strLanguage)
        {
            // If either assignment throws, both settings fall back to the English file so they
            // never disagree.
            try
            {
                CamShow_Language.Common.CurrentLanguageFile = strLanguage;
                CamShow_Language.CfgHelper.StrLanguageXml = strLanguage;
            }
            catch (Exception ex)
            {
                CamShow_Language.Common.CurrentLanguageFile = "Dictionary_Language_EN.xaml";
                CamShow_Language.CfgHelper.StrLanguageXml = "Dictionary_Language_EN.xaml";
            }
        }

        private void Lab_Distinct_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Pop_Distinct.IsOpen = false;
            Lab_Distinct.BorderThickness = new Thickness(0);
        }

        private void Pop_Distinct_MouseEnter(object sender, MouseEventArgs e)
        {
            Pop_Distinct.IsOpen = true;
        }

        /// <summary>
        /// A click toggles the popup; both branches draw a 1 px white border, which leaving the
        /// label or choosing a resolution removes again.
        /// </summary>
        private void Lab_Distinct_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Pop_Distinct.IsOpen == true)
            {
                Pop_Distinct.IsOpen = false;
                Lab_Distinct.BorderThickness = new Thickness(1);
                Lab_Distinct.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
            }
            else
            {
                Pop_Distinct.IsOpen = true;
                Lab_Distinct.BorderThickness = new Thickness(1);
                Lab_Distinct.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
            }
        }
        #region 排序算法
        /// <summary>
        /// Sorts the array ascending in place by bubble sort: pass i carries the largest remaining
        /// value to position Length - i. It returns true in every case, and arrays of length 0 or 1
        /// are left untouched.
        /// </summary>
        private bool Sort(double[] Num)
        {
            double Temp;
            for (int i = 1; i < Num.Length; i++)
            {
                for (int j = 0; j < Num.Length - i; j++)
                {
                    if (Num[j] > Num[j + 1])
                    {
                        Temp = Num[j];
                        Num[j] = Num[j + 1];
                        Num[j + 1] = Temp;
                    }
                }
            }
            return true;
        }
        #endregion
        private void Btn_SD_Click(object sender, RoutedEventArgs e)
        {
            // With fewer than two resolutions there is nothing to switch to, so the user is told
            // and the popup closes without a change.
            if (GlobalHelper.VideoControl.ResolutionCollection.Count < 2)
            {
                Schedule schedule = new Schedule();
                schedule.SetTipText(System.Windows.Application.Current.Resources["DeviceResolution"] as string, ScheduleFlag.information);
                schedule.ShowDialog();
                Pop_Distinct.IsOpen = false;
                Lab_Distinct.BorderThickness = new Thickness(0);
                return;
            }

            string Hd = "高  清";
            string Hs = "高  速";
            string Hdd = "HD";
            string Hss = "HS";

            // Btn_SD names the choice that is not active. A click moves that name onto
            // Lab_Distinct and puts the other name on the button. HD in either language selects
            // the first resolution. HS, or any text that matches none of the exact strings,
            // including the two-space Chinese spelling, selects the one at Count / 1.5.
            if (Btn_SD.Content.ToString() == Hd)
            {
                Lab_Distinct.Content = Btn_SD.Content;
                Lab_Distinct.ToolTip = Btn_SD.Content;
                Btn_SD.Content = Hs;
                GlobalHelper.VideoControl.CurrentResolution = GlobalHelper.VideoControl.ResolutionCollection.FirstOrDefault();
            }
            else if (Btn_SD.Content.ToString() == Hdd)
            {
                Lab_Distinct.Content = Btn_SD.Content;
                Lab_Distinct.ToolTip = Btn_SD.Content;
                Btn_SD.Content = Hss;
                GlobalHelper.VideoControl.CurrentResolution = GlobalHelper.VideoControl.ResolutionCollection.FirstOrDefault();
            }
            else if (Btn_SD.Content.ToString() == Hss)
            {
                Lab_Distinct.Content = Btn_SD.Content;
                Lab_Distinct.ToolTip = Btn_SD.Content;
                Btn_SD.Content = Hdd;
                // Count / 1.5 truncated is always below Count; for example, 5 entries give index 3
                // (3.33) and 2 entries give index 1.
                GlobalHelper.VideoControl.CurrentResolution = GlobalHelper.VideoControl.ResolutionCollection[(int)(GlobalHelper.VideoControl.ResolutionCollection.Count / 1.5)];
            }
            else
            {
                Lab_Distinct.Content = Btn_SD.Content;
                Lab_Distinct.ToolTip = Btn_SD.Content;
                Btn_SD.Content = Hd;
                GlobalHelper.VideoControl.CurrentResolution = GlobalHelper.VideoControl.ResolutionCollection[(int)(GlobalHelper.VideoControl.ResolutionCollection.Count / 1.5)];
            }

            Pop_Distinct.IsOpen = false;
            Lab_Distinct.BorderThickness = new Thickness(0);
        }

        /// <summary>
        /// Resets only the texts to the Chinese HD state; the current resolution is not touched.
        /// </summary>
        public void InitializationLB()
        {
            Lab_Distinct.Content = "高  清";
            Lab_Distinct.ToolTip = "高  清";
            Btn_SD.Content = "高  速";
        }

        /// <summary>
        /// Turning switches to actual size, so the Fit button is shown as the next choice.
        /// </summary>
        private void Btn_Right_Rotate_Click(object sender, RoutedEventArgs e)
        {
            this.Btn_Real.Visibility = System.Windows.Visibility.Collapsed;
            this.Btn_Fit.Visibility = System.Windows.Visibility.Visible;
            GlobalHelper._mpv.TransformController.ViewMode = LanleVel.Controls.Transforms.Models.ViewMode.ActualSize;
            Rotate_Right();
        }
        private void Btn_Left_Rotate_Click(object sender, RoutedEventArgs e)
        {
            this.Btn_Real.Visibility = System.Windows.Visibility.Collapsed;
            this.Btn_Fit.Visibility = System.Windows.Visibility.Visible;
            GlobalHelper._mpv.TransformController.ViewMode = LanleVel.Controls.Transforms.Models.ViewMode.ActualSize;

            Rotate_Left();
        }
        public void Rotate_Left()
        {
            // Adding 270 and taking the remainder turns a quarter back: 0 becomes 270 and 90
            // becomes 0.
            this.rotateTransform.Angle += 270;
            this.rotateTransform.Angle %= 360;
            GlobalHelper._mpv.TransformController.Angle = this.rotateTransform.Angle;
            Paint.Rotate = (int)this.rotateTransform.Angle;

        }
        public void Rotate_Right()
        {
            // 270 becomes 360 and is reset to 0; the exact comparison holds as long as the angle
            // stays a multiple of 90 in [0, 360).
            this.rotateTransform.Angle += 90;
            if (this.rotateTransform.Angle == 360)
            {
                this.rotateTransform.Angle = 0;
            }
            GlobalHelper._mpv.TransformController.Angle = this.rotateTransform.Angle;
            Paint.Rotate = (int)this.rotateTransform.Angle;
        }

        private void Btn_Zoom_Click(object sender, RoutedEventArgs e)
        {
            // Each click adds zoomInStep, for example 1.00 becomes 1.02.
            GlobalHelper._mpv.TransformController.Scale += zoomInStep;
        }

        private void Btn_Shrink_Click(object sender, RoutedEventArgs e)
        {
            GlobalHelper._mpv.TransformController.Scale -= zoomOutStep;
        }

        private void Btn_Real_Click(object sender, RoutedEventArgs e)
        {
            // Btn_Real and Btn_Fit take turns: only one is visible, and it names the mode the next
            // click switches to.
            this.Btn_Real.Visibility = System.Windows.Visibility.Collapsed;
            this.Btn_Fit.Visibility = System.Windows.Visibility.Visible;
            GlobalHelper._mpv.TransformController.ViewMode = LanleVel.Controls.Transforms.Models.ViewMode.ActualSize;
        }

        private void Btn_Fit_Click(object sender, RoutedEventArgs e)
        {
            this.Btn_Fit.Visibility = System.Windows.Visibility.Collapsed;
            this.Btn_Real.Visibility = System.Windows.Visibility.Visible;
            GlobalHelper._mpv.TransformController.ViewMode = LanleVel.Controls.Transforms.Models.ViewMode.UniformToFill;
        }
    }
}
