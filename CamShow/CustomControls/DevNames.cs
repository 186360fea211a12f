/*
 * A single bindable page name; setting WhitePage raises PropertyChanged with the property's name
 * so bound views refresh, even when the same value is set again.
 */
using System.ComponentModel;

namespace CamShow.CustomControls
{
    /// <summary>
    /// 白板页列表中的一项
    /// </summary>
    public class DevNames : INotifyPropertyChanged
    {
        private string whitePage;
        /// <summary>
        /// 页名
        /// </summary>
        public string WhitePage
        {
            get { return whitePage; }
            set
            {
                whitePage = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("WhitePage"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
