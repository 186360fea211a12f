using System;
using System.Windows.Controls;

namespace CamShow.UnitView.BrushTypeView
{
    public partial class StraightLineUserControl : UserControl, ICloneable
    {
        public StraightLineUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A WPF element has only one parent, so a clone is a new control.
        /// </summary>
        public object Clone()
        {
            return new StraightLineUserControl();
        }
    }
}
