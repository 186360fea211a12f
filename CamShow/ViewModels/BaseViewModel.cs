/*
 * Base class for view models: it raises PropertyChanged with the given property name so bindings
 * refresh.
 */
using System.ComponentModel;

namespace CamShow.ViewModels
{
    /// <summary>
    /// 所有ViewModel的积累
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        ///  属性改变事件通知事件处理程序
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///  属性通知事件方法
        /// </summary>
        /// <param name="propertyName"></param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
