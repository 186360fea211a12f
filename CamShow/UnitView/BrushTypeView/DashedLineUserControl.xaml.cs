/*
 * A XAML-backed user control whose clones are freshly built instances.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CamShow.UnitView.BrushTypeView
{
    /// <summary>
    /// DashedLineUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class DashedLineUserControl :UserControl,ICloneable
    {
        public DashedLineUserControl()
        {
            InitializeComponent();
        }

        public object Clone()
        {
            // Builds a new control rather than copying this one, so runtime changes to this
            // instance are not carried over.
            return new DashedLineUserControl();
        }
    }
}
