/*
 * A white board user control whose constructor runs no code.
 */
using System.Windows;
using System.Windows.Controls;

namespace CamShow
{
    /// <summary>
    /// uc_WhiteBoard.xaml 的交互逻辑
    /// </summary>
    public partial class uc_WhiteBoard : UserControl
    {
        public uc_WhiteBoard()
        {
            
        }
    }
}
