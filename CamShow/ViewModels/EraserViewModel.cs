
/*
 * Holds the eraser's options for data binding: four size flags and two clear flags. Each setter
 * stores its value and then raises a change notification through the base class's
 * RaisePropertyChanged.
 */
namespace CamShow.ViewModels
{
    public class EraserViewModel:SelectedModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EraserViewModel()
        {
 
        }
        /// <summary>
        /// All flags start as false, so no size or clear option is active until a binding or caller
        /// sets one.
        /// </summary>
        private bool sizeA;
        private bool sizeB;
        private bool sizeC;
        private bool sizeD;
        private bool isShapeClear;
        private bool isSizeClear;
        /// <summary>
        /// Setting one size flag does not reset the others, so the class itself never keeps only
        /// one size selected.
        /// </summary>
        public bool SizeA
        {
            get { return this.sizeA; }
            set
            {
                // The notification is raised even when the value does not change, so bound views
                // are told about every write.
                this.sizeA = value; this.RaisePropertyChanged("SizeA");
            }
        }

        public bool SizeB
        {
            get { return this.sizeB; }
            set
            {
                this.sizeB = value; this.RaisePropertyChanged("SizeB");
            }
        }
        public bool SizeC
        {
            get { return this.sizeC; }
            set
            {
                this.sizeC = value; this.RaisePropertyChanged("SizeC");
            }
        }
        public bool SizeD
        {
            get { return this.sizeD; }
            set
            {
                this.sizeD = value; this.RaisePropertyChanged("SizeD");
            }
        }
        /// <summary>
        /// IsShapeClear and IsSizeClear are separate flags, and nothing here stops both from being
        /// true at once.
        /// </summary>
        public bool IsShapeClear
        {
            get { return this.isShapeClear; }
            set
            {
                this.isShapeClear = value; this.RaisePropertyChanged("IsShapeClear");
            }
        }
        public bool IsSizeClear
        {
            get { return this.isSizeClear; }
            set
            {
                this.isSizeClear = value; this.RaisePropertyChanged("IsSizeClear");
            }
        }


    }
}
