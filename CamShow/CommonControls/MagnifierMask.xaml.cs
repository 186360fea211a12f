/*
 * Shows a circular magnifier that follows the mouse over the content area while the left button is
 * down. A press jumps it to the pointer, and dragging keeps it there. Each update moves
 * MagnifierCanvas so the ellipse is centred on the pointer, measured against RootLayout. It also
 * shifts the Viewbox origin of the brush named vb to match, using a fixed zoom of 2. ZoomTarget
 * only stores a Grid as a dependency property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CamShow.CommonControls
{
    public partial class MagnifierMask
    {
        public static readonly DependencyProperty ZoomTargetProperty =
            DependencyProperty.Register("ZoomTarget", typeof(Grid), typeof(MagnifierMask), new FrameworkPropertyMetadata());
        public Grid ZoomTarget
        {
            get { return (Grid)GetValue(ZoomTargetProperty); }
            set { SetValue(ZoomTargetProperty, value); }
        }

        public MagnifierMask()
        {
            InitializeComponent();
        }

        private void ContextArea_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // PreviewMouseMove also fires with no button held, so the magnifier moves only while
            // dragging with the left button.
            if (e.MouseDevice.LeftButton == MouseButtonState.Pressed)
            {
                MagnifyCurrentArea(e);
            }
        }

        private void ContextArea_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Updates on the press itself, so the magnifier appears at the click point before any
            // movement.
            MagnifyCurrentArea(e);
        }

        /// <summary>
        /// マスキング解除エリアのスキャン
        /// </summary>
        /// <param name="e">マウスイベント引数</param>
        private void MagnifyCurrentArea(MouseEventArgs e)
        {
            //拡大率
            System.Windows.Point PointZoom = new System.Windows.Point(2, 2);
            //マスキングを解除する点の座標
            System.Windows.Point PointAbsolute = e.MouseDevice.GetPosition(RootLayout);
            //VisualBrush のサイズを拡大に伴って調整
            System.Windows.Rect ViewboxRelative = vb.Viewbox;
            double EllipseRadiusX = magnifierEllipse.ActualWidth / 2.0;
            double EllipseRadiusY = magnifierEllipse.ActualHeight / 2.0;
            // Example: ellipse 200 wide, pointer X 300: radius 100, so X = 300 - 100 + (200 - 100)
            // / 2 = 250, while the canvas left is 200; only X and Y change, the Viewbox keeps its
            // width and height.
            ViewboxRelative.X = PointAbsolute.X - EllipseRadiusX + (magnifierEllipse.ActualWidth - magnifierEllipse.ActualWidth / PointZoom.X) / 2.0;
            ViewboxRelative.Y = PointAbsolute.Y - EllipseRadiusY + (magnifierEllipse.ActualHeight - magnifierEllipse.ActualHeight / PointZoom.Y) / 2.0;
            vb.Viewbox = ViewboxRelative;
            Canvas.SetLeft(MagnifierCanvas, PointAbsolute.X - EllipseRadiusX);
            Canvas.SetTop(MagnifierCanvas, PointAbsolute.Y - EllipseRadiusY);
        }

        private void UC_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
