/*
 * Closes the popup by itself about one second after it opens, but only while the pointer is not
 * over it. Each opening starts a background countdown, and the mouse enter and leave handlers set
 * a static flag that pauses that count. When the countdown finishes, the completion handler sets
 * IsOpen to false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Timers;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.ComponentModel;

namespace CamShow.ChildDialogs
{
    /// <summary>
    /// PopupDialog.xaml 的交互逻辑
    /// </summary>
    public partial class PopupDialog : System.Windows.Controls.Primitives.Popup
    {
        /// <summary>
        /// Static, so every instance shares it: the pointer resting on any one popup pauses the
        /// countdown of all of them.
        /// </summary>
        private static bool showCancel;
        /// <summary>
        /// The countdown of the latest opening; an earlier one that completes closes nothing.
        /// </summary>
        private BackgroundWorker worker;
        public PopupDialog()
        {
            InitializeComponent();
        }

        private void UC_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            showCancel = false;
        }

        private void UC_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            showCancel = true;
        }

        private void UC_Opened(object sender , EventArgs e)
        {
            // Cleared so that the new countdown starts running at once.
            showCancel = false;
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (sender != worker) return;
            if (GlobalHelper._mw.btn_Desktop.IsChecked == true)
            {
                this.IsOpen = false; ;
            }
            else
            {
                    IsOpen = false;
              
            }
        }

        #region doworks

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {

            // m grows by i every 10 ms tick. i is 1 normally and 0 while the pointer is over the
            // popup, so m stays frozen during hovering. For example, 40 free ticks, then hovering,
            // then 60 more free ticks still end the loop.
            for (int i = 1, m = 0; m < 100; m += i)
            {
                System.Threading.Thread.Sleep(10);
                // The flag is read after each sleep, so the next step uses the hover state seen at
                // the end of this tick.
                if (showCancel == true)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
            }
        }

        #endregion

    }
}
