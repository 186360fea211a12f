/*
 * A radio button that opens its attached Popup after a press held for about half a second, or at
 * once on a right click. A press checks the button and starts a background wait; releasing the
 * mouse or leaving the button sets isCancel, and on completion the popup opens only if the wait
 * was not cancelled. isCancel is shared between the UI handlers and the worker thread, and each
 * press resets it. A right press also shows one of three masks in the main window, chosen by the
 * button's name, and turns off hit testing on two board elements.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using CamShow.Model;
using System.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace CamShow.CustomButtons
{
    public partial class MButton : RadioButton
    {
        /// <summary>
        /// 用户控件中的序号
        /// </summary>
        public static readonly DependencyProperty SignNumberProperty = DependencyProperty.Register(
            "SignNumber", typeof(string), typeof(MButton), new FrameworkPropertyMetadata(string.Empty));
        public string SignNumber
        {
            get { return (string)GetValue(SignNumberProperty); }
            set { SetValue(SignNumberProperty, value); }
        }

        /// <summary>
        /// 用户控件中右下方的小标记颜色
        /// </summary>
        public static readonly DependencyProperty CornerColorProperty = DependencyProperty.Register(
            "CornerColor", typeof(Color), typeof(MButton), new FrameworkPropertyMetadata(Colors.DimGray));
        public Color CornerColor
        {
            get { return (Color)GetValue(CornerColorProperty); }
            set { SetValue(CornerColorProperty, value); }
        }

        /// <summary>
        /// 依附于用户控件的Popup对象  其设置的同时要添加到控件内部的Grid当中去
        /// </summary>
        public static readonly DependencyProperty PopupProperty = DependencyProperty.Register(
            "Popup", typeof(Popup), typeof(MButton), new FrameworkPropertyMetadata());
        public Popup Popup
        {
            get { return (Popup)GetValue(PopupProperty); }
            // The Popup is added to the inner Grid GD only when set through this wrapper in code;
            // XAML and bindings call SetValue directly and skip that step.
            set { SetValue(PopupProperty, value);GD.Children.Add(value);}
        }


        /// <summary>
        /// 右下标记的相对位置  
        /// </summary>
        public static readonly DependencyProperty CornerVerticalAlignmentProperty = DependencyProperty.Register(
            "CornerVerticalAlignment", typeof(CornerAlignment), typeof(MButton), new FrameworkPropertyMetadata(CornerAlignment.BottomRight));
        public CornerAlignment CornerVerticalAlignment
        {
            get { return (CornerAlignment)GetValue(CornerVerticalAlignmentProperty); }
            set { SetValue(CornerVerticalAlignmentProperty, value); }
        }

        public MButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否取消
        /// </summary>
        private bool isCancel = false;

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {

            isCancel = false;
            this.IsChecked = true;

            // RunWorkerAsync returns at once. The worker runs WaitWork on a pool thread, and
            // RunWorkerCompleted comes back on the UI thread, which lets it touch Popup.
            using (BackgroundWorker bw = new BackgroundWorker())
            {
                bw.DoWork += new DoWorkEventHandler(WaitWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
                bw.RunWorkerAsync(e);
            }
        }

        /// <summary>
        /// 鼠标上升事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            isCancel = true;
        }

        private void UC_MouseLeave(object sender, MouseEventArgs e)
        {
            isCancel = true;
        }

        /// <summary>
        /// 运行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!isCancel)
                Popup.IsOpen = true;
        }

        /// <summary>
        /// 等待运行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WaitWork(object sender, DoWorkEventArgs e)
        {
            // Polls isCancel every 5 ms up to 100 times, about 500 ms in all. A release after 200
            // ms stops the loop near the 40th pass, and the completion handler then leaves the
            // popup closed.
            for (int i = 0; i < 100; i++)
            {
                if (isCancel)
                {
                    break;
                }
                //线程睡眠
                Thread.Sleep(5);
            }
            e.Result = e.Argument;
        }

        private void UC_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A right-button release opens the popup at once, with no wait.
            Popup.IsOpen = true;
        }

        private void UC_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecked is a bubbling routed event, so the type test keeps one raised by a nested
            // element from closing the popup.
            if (e.OriginalSource is MButton)
                Popup.IsOpen = false;
        }

        private void UC_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            RadioButton clickButton = sender as RadioButton;
            IsChecked = true;
            // Button names are matched exactly as written; a name outside these three only checks
            // the button.
            if (clickButton.Name == "LimiLightButton")
            {
                GlobalHelper._mw.LimeLightMask.Visibility = Visibility.Visible;
                GlobalHelper._mw.IC_Board.IsHitTestVisible = false;
                GlobalHelper._mpv.PC.IsHitTestVisible = false;
            }
            if (clickButton.Name == "MagnityButton")
            {
                GlobalHelper._mw.MagnifyMask.Visibility = Visibility.Visible;   
                GlobalHelper._mw.IC_Board.IsHitTestVisible = false;
                GlobalHelper._mpv.PC.IsHitTestVisible = false;
            }
            if (clickButton.Name == "CurtainMaskButton")
           {
               GlobalHelper._mw.Curtain.Visibility = Visibility.Visible;
               GlobalHelper._mw.IC_Board.IsHitTestVisible = false;
               GlobalHelper._mpv.PC.IsHitTestVisible = false;
           }
        }
}
}
