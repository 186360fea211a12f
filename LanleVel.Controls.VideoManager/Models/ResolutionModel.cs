/*
 * Describes one resolution of a video format, keyed through BaseViewModel. Only Description raises
 * a change notification.
 */
using LanleVel.Controls.VideoManager.BaseViewModels;
namespace LanleVel.Controls.VideoManager.Models
{
    public class ResolutionModel : BaseViewModel
    {
        string description;
        public ResolutionModel(int key, int width, int height, VideoFormatModel format)
            : base(key)
        {
            this.Width = width;
            this.Height = height;

            // For example, 1920 and 1080 give "1920X1080". Later changes to Width or Height do not
            // update this text.
            this.Description = string.Format("{0}X{1}", width, height);
            this.Format = format;
        }

        public VideoFormatModel Format { get; set; }

        public string Description
        {
            get { return description; }
            set { description = value; this.RaisePropertyChanged("Description"); }
        }

        public int Width { get; set; }

        public int Height { get; set; }


    }
}
