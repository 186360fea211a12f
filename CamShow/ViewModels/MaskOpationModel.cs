/*
 * View model for one curtain mask option. SwitchCurtainMode takes a CurtainMode, stores it, hides
 * all four sides through ResetMode and shows the one that matches, so at most one of Left, Right,
 * Top and Bottom is Visible. Each setter raises PropertyChanged so bound views follow, and
 * IsChecked comes from SelectedModel.
 */
using System;
using System.Windows;
using CamShow.Commands;
using System.Xml.Serialization;
using System.Windows.Input;
using CamShow.CommonControls;

namespace CamShow.ViewModels
{
    public class MaskOpationModel : SelectedModel
    {


        public MaskOpationModel()
        {
            // args must be a boxed CurtainMode; null or a value of another type makes the cast
            // throw before any state changes.
            SwitchCurtainMode = new BaseCommand((args) =>
            {
                CurtainMode = (CurtainMode)args;

                // The reset comes first so the side chosen before is hidden; switching from Left
                // to Top ends with only Top Visible.
                ResetMode();

                switch (CurtainMode)
                {
                    case CurtainMode.Left:
                        Left = Visibility.Visible;
                        break;
                    case CurtainMode.Top:
                        Top = Visibility.Visible;
                        break;
                    case CurtainMode.Right:
                        Right = Visibility.Visible;
                        break;
                    case CurtainMode.Bottom:
                        Bottom = Visibility.Visible;
                        break;
                    // All leaves every side Hidden after the reset.
                    case CurtainMode.All:
                        break;
                    default:
                        break;
                }

            }, null);

            // Each instance gets its own upper-case GUID string, so separate models get distinct
            // group names.
            MaskGroupName = Guid.NewGuid().ToString().ToUpper();
        }

        private string maskGroupName;
        /// <summary>
        /// 字母组合
        /// </summary>
        public string MaskGroupName
        {
            get { return maskGroupName; }
            set
            {
                maskGroupName = value;
                RaisePropertyChanged("MaskGroupName");
            }
        }

        private CurtainMode curtainMode;
        /// <summary>
        /// 布幔方向
        /// </summary>
        public CurtainMode CurtainMode
        {
            get { return curtainMode; }
            set
            {
                curtainMode = value;
                RaisePropertyChanged("CurtainMode");
            }
        }

        /// <summary>
        /// Left starts Visible and the other sides Hidden, so a new model shows the left side
        /// before any command runs.
        /// </summary>
        private Visibility left = Visibility.Visible;
        /// <summary>
        /// 从左往右
        /// </summary>
        public Visibility Left
        {
            get { return left; }
            set
            {
                left = value;
                RaisePropertyChanged("Left");
            }
        }

        private Visibility right = Visibility.Hidden;
        /// <summary>
        /// 从右往左
        /// </summary>
        public Visibility Right
        {
            get { return right; }
            set
            {
                right = value;
                RaisePropertyChanged("Right");
            }
        }

        private Visibility top = Visibility.Hidden;

        public Visibility Top
        {
            get { return top; }
            set
            {
                top = value;
                RaisePropertyChanged("Top");
            }
        }

        private Visibility bottom = Visibility.Hidden;

        public Visibility Bottom
        {
            get { return bottom; }
            set
            {
                bottom = value;
                RaisePropertyChanged("Bottom");
            }
        }

        /// <summary>
        /// IsLeft, IsRight, IsTop and IsBottom are plain flags; the command leaves them unchanged.
        /// </summary>
        private bool isLeft;

        public bool IsLeft
        {
            get { return isLeft; }
            set
            {
                isLeft = value;
                RaisePropertyChanged("IsLeft");
            }
        }
        private bool isRight;

        public bool IsRight
        {
            get { return isRight; }
            set
            {
                isRight = value;
                RaisePropertyChanged("IsRight");
            }
        }
        private bool isTop;

        public bool IsTop
        {
            get { return isTop; }
            set
            {
                isTop = value;
                RaisePropertyChanged("IsTop");
            }
        }
        private bool isBottom;

        public bool IsBottom
        {
            get { return isBottom; }
            set
            {
                isBottom = value;
                RaisePropertyChanged("IsBottom");
            }
        }

        /// <summary>
        /// XmlIgnore stops XmlSerializer from trying to write the command, whose interface type it
        /// cannot serialize.
        /// </summary>
        [XmlIgnore]
        public ICommand SwitchCurtainMode { get; set; }


        private void ResetMode()
        {
            Left = Visibility.Hidden;
            Right = Visibility.Hidden;
            Top = Visibility.Hidden;
            Bottom = Visibility.Hidden;
        }


    }
}
