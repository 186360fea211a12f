/*
 * Holds a Volume value with change notification for data binding. The constructor starts a
 * BackgroundWorker whose work step does nothing, and its completion handler resets Volume to 0.
 */
using System;
using System.ComponentModel;

namespace CamShow
{
    // 音圖のviewmodel
    public class GetWaveViewModel : INotifyPropertyChanged
    {

        double volume;

        public double Volume
        {
            get { return volume; }
            set
            {
                // There is no equality check, so every assignment raises PropertyChanged, even
                // with an unchanged value.
                volume = value;
                RaisePropertyChanged("Volume");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(String propertyName)
        {
            // Without subscribers the event is null, and invoking it would throw.
            if (PropertyChanged != null){
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public GetWaveViewModel()
        {
            // Create our background worker
            BackgroundWorker worker = new BackgroundWorker();

            // Attach some event handlers
            worker.DoWork += (s, e) =>
            {
            };
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;

            worker.RunWorkerAsync();
        }
        
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Setting the property rather than the field makes the reset notify any bound
            // listeners.
            Volume = 0;
        }
    }
}
