using System;
using System.Windows.Controls;

namespace CamShow.UnitView.BrushTypeView
{
    public partial class CurveLineUserControl : UserControl, ICloneable
    {
        public CurveLineUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A WPF element has only one parent, so a clone is a new control.
        /// </summary>
        public object Clone()
        {
            return new CurveLineUserControl();
        }
    }
}
