/*
 * Gives view models an integer Key and change notification; derived classes call
 * RaisePropertyChanged with a property name so bindings refresh.
 */
using System.ComponentModel;

namespace LanleVel.Controls.VideoManager.BaseViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        private int key;
        public int Key
        {
            get { return key; }
            set
            {
                // Every assignment raises PropertyChanged, even with an unchanged value.
                key = value;
                RaisePropertyChanged("Key");
            }
        }

        public BaseViewModel(int key)
        {
            this.Key = key;
        }

        //============ INotifyPropertyChange相关 ============
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
