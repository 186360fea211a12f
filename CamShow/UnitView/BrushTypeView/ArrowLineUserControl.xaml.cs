/*
 * Code-behind for a user control that shows the arrow-line brush style; the markup supplies its
 * content.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;

namespace CamShow.UnitView.BrushTypeView
{
    /// <summary>
    /// 外观样式：箭头线
    /// </summary>
    public partial class ArrowLineUserControl: UserControl, ICloneable
    {

        public ArrowLineUserControl()
        {
            InitializeComponent();
            
        }

        #region ICloneable 成员

        /// <summary>
        /// Returns a fresh control built only from its markup; no state of this instance is carried
        /// over.
        /// </summary>
        public object Clone()
        {
            ArrowLineUserControl shape = new ArrowLineUserControl ();
            return shape;
        }

        #endregion
    }
}
