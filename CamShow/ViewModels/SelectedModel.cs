/*
 * Adds a bindable IsChecked flag; every set raises PropertyChanged, even when the value is
 * unchanged.
 */
namespace CamShow.ViewModels
{
    public class SelectedModel : BaseViewModel
    {

        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }
    }
}
