/*
 * Hosts the platform, PPT, whiteboard and contrast views under one shared ink board, and swaps
 * their visibility, toolbars and ink when a mode button is checked. The pointer, pen and eraser
 * buttons decide whether the board or the view beneath takes the mouse, and each new stroke is
 * reshaped into the shape chosen on the shared brush. Desktop mode hides this window behind a
 * DeskTopWindow and, on return, reapplies the pen or eraser, since both windows edit the same
 * brush. The globals are set before InitializeComponent because views such as uc_ShowPlatform read
 * them in their constructors.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using CamShow.ViewModels;
using LanleVel.Controls.VideoManager;
using LanleVel.Controls.WPF.Models;

namespace CamShow
{
    /// <summary>
    /// 主窗口：视图、工具栏、模式按钮和遮罩
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            GlobalHelper._mw = this;
            GlobalHelper.MainViewModel = new MainViewModel();
            GlobalHelper.VideoControl = new VideoControllerWorkspace();
            InitializeComponent();
            DataContext = GlobalHelper.MainViewModel;

            // The popups live in the window's resources, so they can only be handed to the tool
            // buttons after InitializeComponent has loaded them.
            PenButton.Popup = (Popup)Resources["PenPopup"];
            EraserButton.Popup = (Popup)Resources["EraserPopup"];
            LimiLightButton.Popup = (Popup)Resources["LimeLightPopup"];
            MagnityButton.Popup = (Popup)Resources["MagnifyPopup"];
            CurtainMaskButton.Popup = (Popup)Resources["CurtainPopup"];

            // The window opens in platform mode with the pointer tool selected.
            btn_Platform.IsChecked = true;
            ArrowButton.IsChecked = true;
        }

        #region 属性
        /// <summary>
        /// 保存路径
        /// </summary>
        public string SavePath
        {
            // Read from the application settings on each access, so a changed restore path applies
            // without reopening the window.
            get { return ((App)Application.Current).Settings.CurrentRestorePath; }
        }

        /// <summary>
        /// 录像、静态图、截图的状态
        /// </summary>
        public int VideotapeStillScreenshot { get; set; }
        #endregion

        #region 启动与退出
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Devices are enumerated once the window has loaded, after the constructor has created
            // the controller.
            GlobalHelper.VideoControl.InitializeDeviceCollection();
        }

        /// <summary>
        /// 加载提示等窗口还开着时，关闭主窗口也结束程序
        /// </summary>
        private void Window_Closed(object sender, System.EventArgs e)
        {
            GlobalHelper.VideoControl.Dispose();
            Application.Current.Shutdown();
        }
        #endregion

        #region 模式切换
        /// <summary>
        /// 各模式自己的墨迹
        /// </summary>
        private readonly Dictionary<RadioButton, StrokeCollection> modeInks = new Dictionary<RadioButton, StrokeCollection>();
        /// <summary>
        /// The mode whose ink is on the board now. It is null only before the first mode is
        /// checked, which is when the save step below is skipped.
        /// </summary>
        private RadioButton currentMode;

        /// <summary>
        /// 显示所选模式的视图和工具栏，换上它的墨迹；其余视图隐藏而不折叠，仍按窗口大小布局
        /// </summary>
        private void Mode_Checked(object sender, RoutedEventArgs e)
        {
            // Each view follows its own button's state, so the result is the same whichever button
            // raised the event.
            ShowPlatform.Visibility = ShowPlatformBar.Visibility = btn_Platform.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            PPT.Visibility = PPTBar.Visibility = btn_PPT.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            WhiteBoard.Visibility = WhiteBoardBar.Visibility = btn_WhiteBoard.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            Contrast.Visibility = ContrastBar.Visibility = btn_Contrast.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            // Store the board's ink under the mode being left before the board gets the new mode's
            // ink; without this, strokes from one mode would show in the next or be lost.
            if (currentMode != null)
            {
                modeInks[currentMode] = IC_Board.InkMarks;
            }
            currentMode = (RadioButton)sender;
            StrokeCollection ink;
            // A mode visited for the first time gets a fresh empty collection, which is stored
            // when that mode is left. Example: draw in platform mode, switch to PPT (empty board),
            // switch back, and the platform strokes return.
            IC_Board.InkMarks = modeInks.TryGetValue(currentMode, out ink) ? ink : new StrokeCollection();
            ModeState_Changed(sender, e);
        }

        /// <summary>
        /// 按钮图片状态：0 默认，1 鼠标指向，2 选中
        /// </summary>
        private void ModeState_Changed(object sender, RoutedEventArgs e)
        {
            ToggleButton button = (ToggleButton)sender;
            // Checked takes precedence over hover, so a selected button under the mouse stays at
            // 2; an unchecked one drops to 1 or 0 depending on the mouse.
            button.Tag = button.IsChecked == true ? 2 : button.IsMouseOver ? 1 : 0;
        }

        private void btn_Desktop_Checked(object sender, RoutedEventArgs e)
        {
            ModeState_Changed(sender, e);
            // A new desktop window is built on every entry, because the previous one was closed on
            // exit and a closed WPF Window cannot be shown again.
            GlobalHelper._wDeskTop = new DeskTopWindow();
            GlobalHelper._wDeskTop.Show();
            // Hiding rather than closing keeps this window, its views and their ink alive for the
            // return.
            Hide();
        }

        private void btn_Desktop_Unchecked(object sender, RoutedEventArgs e)
        {
            ModeState_Changed(sender, e);
            // The desktop window's back button reaches this by unchecking the toggle.
            GlobalHelper._wDeskTop.Close();
            Show();
            // 桌面上的颜色和橡皮改过同一支画笔
            if (PenButton.IsChecked == true)
            {
                // UsePen and UseEraser do nothing when the brush is already in that state, so at
                // most one of these calls changes it.
                GlobalHelper.MainViewModel.UsePen();
            }
            if (EraserButton.IsChecked == true)
            {
                GlobalHelper.MainViewModel.UseEraser();
            }
        }

        /// <summary>
        /// 打开PPT：与PPT视图中的打开按钮相同
        /// </summary>
        private void Btn_Menu_First_Click(object sender, RoutedEventArgs e)
        {
            // Switching to PPT mode first makes the PPT view visible, then a synthetic Click on
            // its open button runs the same handler as a real click.
            btn_PPT.IsChecked = true;
            PPT.borderNoneItems.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }

        /// <summary>
        /// 画板有鼠标时在PPT之上，滚轮翻页交给PPT视图
        /// </summary>
        private void IC_Board_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A fresh MouseWheelEventArgs copying device, time and delta is raised on the PPT
            // view, because the original event routes through the board, not through the view
            // below it.
            if (PPT.Visibility == Visibility.Visible)
            {
                PPT.RaiseEvent(new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta) { RoutedEvent = UIElement.MouseWheelEvent });
            }
        }
        #endregion

        #region 画笔
        /// <summary>
        /// 按画笔的笔刷模式把刚画的笔画换成直线、箭头或形状；虚线为DrawDotLine
        /// </summary>
        private void IC_Board_StrokeCollected(object sender, InkCanvasStrokeCollectedEventArgs e)
        {
            // Same marker as in StrokeErased: any new stroke flags the current whiteboard page for
            // saving.
            WhiteBoardHelper.inkCount = -1;
            CustomBrush brush = GlobalHelper.MainViewModel.Brush;
            StylusPointCollection points = e.Stroke.StylusPoints;
            // The box starts from the first and last points and grows to take in every point, so
            // shapes cover the whole gesture, not just its ends. Example: a stroke from (10,10) to
            // (50,20) that dips to y=40 gives a box from 10 to 50 across and 10 to 40 down.
            Point first = points[0].ToPoint();
            Point last = points[points.Count - 1].ToPoint();
            Rect bounds = new Rect(first, last);
            foreach (StylusPoint point in points)
            {
                bounds.Union(point.ToPoint());
            }
            Point center = new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
            List<Point> shape;
            switch (brush.ShapeType)
            {
                // A straight line between the gesture's start and end; the path in between is
                // dropped.
                case ShapeType.SingleStriker:
                    shape = new List<Point> { first, last };
                    break;
                case ShapeType.Arrows:
                    // The head grows with the pen: width 4 gives arms 15 + 2×4 = 23 units long.
                    shape = ArrowPoints(first, last, 15 + 2 * e.Stroke.DrawingAttributes.Width);
                    break;
                case ShapeType.Rectangle:
                    // The first corner is repeated so the stroke also draws the fourth side.
                    shape = new List<Point> { bounds.TopLeft, bounds.TopRight, bounds.BottomRight, bounds.BottomLeft, bounds.TopLeft };
                    break;
                case ShapeType.Triangle:
                    // The apex sits at the top middle of the box, and the base runs along its
                    // bottom edge.
                    Point apex = new Point(center.X, bounds.Top);
                    shape = new List<Point> { apex, bounds.BottomRight, bounds.BottomLeft, apex };
                    break;
                case ShapeType.Elliplse:
                    shape = EllipsePoints(center, bounds.Width / 2, bounds.Height / 2);
                    break;
                case ShapeType.Round:
                    // A circle uses the smaller half-side, so a 100 by 60 box gives radius 30,
                    // centred in the box.
                    double radius = Math.Min(bounds.Width, bounds.Height) / 2;
                    shape = EllipsePoints(center, radius, radius);
                    break;
                // Any other shape type leaves the stroke exactly as drawn.
                default:
                    return;
            }
            StylusPointCollection shapePoints = new StylusPointCollection(shape);
            // Only the straight line honours the dashed line type; every other shape is built as a
            // plain Stroke.
            Stroke stroke = brush.ShapeType == ShapeType.SingleStriker && brush.LineType == LineType.Dashed
                ? new DrawDotLine(shapePoints) : new Stroke(shapePoints);
            // Reusing the drawn stroke's attributes keeps its colour and width.
            stroke.DrawingAttributes = e.Stroke.DrawingAttributes;
            // Replace swaps the raw stroke for the shape at the same place in the collection.
            IC_Board.InkMarks.Replace(e.Stroke, new StrokeCollection { stroke });
        }

        /// <summary>
        /// 画过或擦过的白板页翻页时保存，笔画数不变也一样
        /// </summary>
        private void IC_Board_StrokeErased(object sender, RoutedEventArgs e)
        {
            WhiteBoardHelper.inkCount = -1;
        }

        /// <summary>
        /// 箭头：线及终点两侧各30度的箭头
        /// </summary>
        private static List<Point> ArrowPoints(Point first, Point last, double headLength)
        {
            // Vector from the tip back toward the start, scaled to the head length. A zero-length
            // gesture skips Normalize, which would divide by zero and give NaN, so it stays zero
            // and both arms collapse onto the tip.
            Vector back = first - last;
            if (back.Length > 0)
            {
                back.Normalize();
            }
            back *= headLength;
            Matrix turn = Matrix.Identity;
            // Rotate appends to the matrix, so turning by -60 after +30 gives the -30 degree arm
            // on the other side.
            turn.Rotate(30);
            Vector left = turn.Transform(back);
            turn.Rotate(-60);
            Vector right = turn.Transform(back);
            // One polyline: start to tip, out along one arm and back to the tip, then out along
            // the other. Example: first (0,0), last (100,0) and head length 20 give arm ends near
            // (82.7,-10) and (82.7,10).
            return new List<Point> { first, last, last + left, last, last + right };
        }

        /// <summary>
        /// Samples the ellipse every 5 degrees (π/36). Because i runs from 0 to 72 inclusive, it
        /// yields 73 points and the last equals the first, which closes the outline.
        /// </summary>
        private static List<Point> EllipsePoints(Point center, double radiusX, double radiusY)
        {
            List<Point> points = new List<Point>();
            for (int i = 0; i <= 72; i++)
            {
                double angle = i * Math.PI / 36;
                points.Add(new Point(center.X + radiusX * Math.Cos(angle), center.Y + radiusY * Math.Sin(angle)));
            }
            return points;
        }
        #endregion

        /// <summary>
        /// The curtain's side is sized from the curtain's own size, so it is set again once that
        /// size is known.
        /// </summary>
        private void Curtain_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Curtain.CurtainMode = Curtain.CurtainMode;
        }

        #region 指针、画笔、橡皮
        /// <summary>
        /// 指针：画板让开，鼠标交给下面的视图
        /// </summary>
        private void ArrowButton_Checked(object sender, RoutedEventArgs e)
        {
            UseTool(false);
        }

        /// <summary>
        /// Checked 是路由事件，弹出框里的选项也会经过按钮，只处理按钮自己的
        /// </summary>
        private void PenButton_Checked(object sender, RoutedEventArgs e)
        {
            if (!(e.OriginalSource is CustomButtons.MButton))
                return;
            GlobalHelper.MainViewModel.UsePen();
            UseTool(true);
        }

        private void EraserButton_Checked(object sender, RoutedEventArgs e)
        {
            if (!(e.OriginalSource is CustomButtons.MButton))
                return;
            // Same filter as PenButton_Checked: only the button's own Checked event switches to
            // the eraser.
            GlobalHelper.MainViewModel.UseEraser();
            UseTool(true);
        }

        /// <summary>
        /// 关闭遮罩，画面恢复接收鼠标；画板是否接收鼠标
        /// </summary>
        private void UseTool(bool board)
        {
            // Any tool choice hides all three masks.
            LimeLightMask.Visibility = Visibility.Hidden;
            MagnifyMask.Visibility = Visibility.Hidden;
            Curtain.Visibility = Visibility.Hidden;
            // With board set to false, clicks pass through the board to the view below.
            IC_Board.IsHitTestVisible = board;
            // The platform picture always gets hit testing back, whatever the tool.
            GlobalHelper._mpv.PC.IsHitTestVisible = true;
        }
        #endregion
    }
}
