/*
 * Holds one pen's drawing and eraser settings as a bindable model and exposes commands that XAML
 * buttons call with a CommandParameter. Each command casts or parses its argument and assigns a
 * property. The BrushType, ShapeType, Size and Color setters call Switch methods, which clear one
 * group of flags through a Reset method and then set the flag and preview control for the new
 * value. BrushType also assigns ShapeType and LineType, so one command can cascade through several
 * setters. Clone builds a fresh brush and copies values in an order where later assignments
 * overwrite what earlier setters derived.
 */
using CamShow.Commands;
using CamShow.UnitView;
using CamShow.UnitView.BrushEraseView;
using CamShow.UnitView.BrushTypeView;
using LanleVel.Controls.WPF.Models;
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace CamShow.ViewModels
{
	/// <summary>
	/// Pen settings plus the flags bound to the option buttons. The setters for BrushType,
	/// ShapeType, Size and Color also update the matching flags and preview controls, so the order of
	/// assignments matters.
	/// </summary>
	public class CustomBrush : SelectedModel, ICloneable
	{
		#region define CommandEvent
		/// <summary>
		/// XmlIgnore keeps XmlSerializer from writing the commands; the same attribute marks the
		/// preview-control properties further down.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public ICommand SwitchColorCommand { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public ICommand SwitchSizeCommand { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public ICommand SwitchBrushTypeCommand { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public ICommand SwitchShapeCommand { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public ICommand SwitchEraserType { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public ICommand SwitchEraserSize { get; set; }

		#endregion
		public CustomBrush()
		{
			// Alpha starts fully opaque at 1.
			Alpha = 1d;
			// Going through the setter runs SwitchBrushType, which sets ShapeType to
			// SingleStriker, LineType to Straight, StraightLineChecked and PenPath. The PEN_
			// fields it reads already exist because field initializers run before this constructor
			// body.
			BrushType = CamShow.CustomModel.BrushType.StraightLine;
			brushType = CamShow.CustomModel.BrushType.StraightLine;//默认笔型为直线
			// The argument is unboxed as a Color, so any other parameter type throws
			// InvalidCastException; the second delegate makes the command always executable.
			SwitchColorCommand = new BaseCommand((args) =>
			{
				Color = (Color)args;
			}, (arg) =>
			{
				return true;
			});

			SwitchSizeCommand = new BaseCommand((args) =>
			{
				// The parameter is turned to text and parsed with the current culture; a
				// non-numeric value throws FormatException and a null argument throws
				// NullReferenceException.
				Size = double.Parse(args.ToString());
			}, null);

			SwitchBrushTypeCommand = new BaseCommand((args) =>
			{
				BrushType = (CamShow.CustomModel.BrushType)args;
			}, null);
			SwitchShapeCommand = new BaseCommand((args) =>
			{
				ShapeType = (ShapeType)args;
			}, null);

			SwitchEraserType = new BaseCommand((args) =>
			{
				// Choosing the point eraser restores the size flags and EraserSize from the last
				// size picked through SwitchEraserSize; other eraser types go straight to the
				// ShapeType setter.
				var shapeType = (ShapeType)args;
				if (shapeType == ShapeType.RoundErase)
				{
					ResetSizeValue();
					// Only the sizes 25, 10, 5 and 2 set a flag; any other remembered size leaves
					// all four cleared. With the default of 2, this sets SizeDelta.
					switch ((int)lasterasersize)
					{
						case 25:
							SizeAlpha = true;
							break;
						case 10:
							SizeBeta = true;
							break;
						case 5:
							SizeGamma = true;
							break;
						case 2:
							SizeDelta = true;
							break;
					}
					EraserSize = lasterasersize;
				}
				// Assigned last so SwitchShapeType picks the eraser preview; for StripErase it
				// also clears the size flags.
				ShapeType = shapeType;
			}, null);
			SwitchEraserSize = new BaseCommand((args) =>
			{
				// Picking a size switches to the point eraser first, then stores the size so a
				// later return to RoundErase can restore it.
				ShapeType = ShapeType.RoundErase;
				IsPointEraser = true;
				lasterasersize = double.Parse(args.ToString());
				EraserSize = lasterasersize;
			}, null);
			// Runs after the BrushType assignment above, so it clears the StraightLineChecked flag
			// that assignment set, while PenPath keeps the straight-line preview.
			InitializeAttribute();
		}

		/// <summary>
		/// ini attribute
		/// </summary>
		private void InitializeAttribute()
		{
			ResetBrushType();
			ResetSizeValue();
		}
		/// <summary>
		/// 整笔擦
		/// </summary>
		private bool isShapeEraser;
		public bool IsShapeEraser
		{
			get { return isShapeEraser; }
			set
			{
				isShapeEraser = value;
				RaisePropertyChanged("IsShapeEraser");
			}
		}
		/// <summary>
		/// 笔画擦
		/// </summary>
		private bool isPointEraser;
		/// <summary>
		/// Set to true by SwitchEraserSize; no code in this class sets it back to false.
		/// </summary>
		public bool IsPointEraser
		{
			get { return isPointEraser; }
			set
			{
				isPointEraser = value;
				RaisePropertyChanged("IsPointEraser");
			}
		}

		/// <summary>
		/// 线形RadioButton分组
		/// </summary>
		private string groupNameLineType;
		/// <summary>
		/// The group-name strings are plain bound values with no side effects; Clone copies them.
		/// </summary>
		public string GroupNameLineType
		{
			get { return groupNameLineType; }
			set
			{
				groupNameLineType = value;
				RaisePropertyChanged("GroupNameLineType");
			}
		}
		/// <summary>
		/// 线宽RadioButton分组
		/// </summary>
		private string groupNameLineSize;
		public string GroupNameLineSize
		{
			get { return groupNameLineSize; }
			set
			{
				groupNameLineSize = value;
				RaisePropertyChanged("GroupNameLineSize");
			}
		}
		/// <summary>
		/// 颜色RadioButton分组
		/// </summary>
		private string groupNameColor;
		public string GroupNameColor
		{
			get { return groupNameColor; }
			set
			{
				groupNameColor = value;
				RaisePropertyChanged("GroupNameColor");
			}
		}
		/// <summary>
		/// 形状RadioButton分组
		/// </summary>
		private string groupNameShape;
		public string GroupNameShape
		{
			get { return groupNameShape; }
			set
			{
				groupNameShape = value;
				RaisePropertyChanged("GroupNameShape");
			}
		}

		/// <summary>
		/// 颜色
		/// </summary>
		private Color color;
		public Color Color
		{
			get { return color; }
			set
			{
				color = value;
				// SwitchColor runs before the change notification, so the color flags are already
				// updated when listeners of Color react.
				SwitchColor(value);
				RaisePropertyChanged("Color");
			}
		}
		/// <summary>
		/// 线宽
		/// </summary>
		private double size;
		public double Size
		{
			get { return size; }
			set
			{
				size = value;
				// The cast truncates toward zero before the flag lookup, so 2.9 selects the same
				// flag as 2, while 3 clears all four.
				SwitchSizeValue((int)value);
				RaisePropertyChanged("Size");
			}
		}

		/// <summary>
		/// AlphaSlider滑块的Alpha
		/// </summary>
		private double sliderAlphaAlpha;
		public double SliderAlphaAlpha
		{
			get
			{
				// Reading this property also writes Alpha as 1 minus the slider value, e.g. 0.3
				// gives Alpha 0.7. Setting it does not touch Alpha, so Alpha follows only when the
				// getter is read.
				this.Alpha = 1d - this.sliderAlphaAlpha;
				return this.sliderAlphaAlpha;
			}
			set
			{
				this.sliderAlphaAlpha = value;
				RaisePropertyChanged("SliderAlphaAlpha");
			}
		}
		/// <summary>
		/// 画笔的Alpha
		/// </summary>
		private double alpha;
		public double Alpha
		{
			get { return alpha; }
			set
			{
				alpha = value;
				RaisePropertyChanged("Alpha");
			}
		}

		/// <summary>
		/// 手势标记
		/// </summary>
		private bool isGesture = false;
		public bool IsGesture
		{
			get { return isGesture; }
			set
			{
				isGesture = value;
				RaisePropertyChanged("IsGesture");
			}
		}

		/// <summary>
		/// 记录当前笔型
		/// </summary>
		private CamShow.CustomModel.BrushType brushType;
		/// <summary>
		/// 笔型
		/// </summary>
		public CamShow.CustomModel.BrushType BrushType
		{
			get { return brushType; }
			set
			{
				brushType = value;
				// SwitchBrushType runs before the notification, so ShapeType, LineType, the line
				// flags and PenPath are already updated when BrushType listeners react.
				SwitchBrushType(value);
				RaisePropertyChanged("BrushType");
			}
		}
		/// <summary>
		/// 线型
		/// </summary>
		private LineType lineType;
		public LineType LineType
		{
			get { return lineType; }
			set
			{
				lineType = value;
				RaisePropertyChanged("LineType");
			}
		}
		/// <summary>
		/// 笔刷模式
		/// </summary>
		private ShapeType shapeType;
		public ShapeType ShapeType
		{
			get { return shapeType; }
			set
			{
				shapeType = value;
				// SwitchShapeType clears the four shape flags and sets the flag and preview for
				// the new value before listeners are told.
				SwitchShapeType(value);
				RaisePropertyChanged("ShapeType");
			}
		}
		/// <summary>
		/// 橡皮擦的大小
		/// </summary>
		private double eraserSize;
		public double EraserSize
		{
			get { return eraserSize; }
			set
			{
				eraserSize = value;
				RaisePropertyChanged("EraserSize");
			}
		}

		/// <summary>
		/// 擦除Alpha
		/// </summary>
		private bool sizeAlpha;
		/// <summary>
		/// The four size flags are set both by SwitchSizeValue for the pen width and by
		/// SwitchEraserType for the eraser size, each mapping its own values onto them.
		/// </summary>
		public bool SizeAlpha
		{
			get { return sizeAlpha; }
			set
			{
				sizeAlpha = value;
				RaisePropertyChanged("SizeAlpha");
			}
		}


		/// <summary>
		/// 擦除Beta
		/// </summary>
		private bool sizeBeta;
		public bool SizeBeta
		{
			get { return sizeBeta; }
			set
			{
				sizeBeta = value;
				RaisePropertyChanged("SizeBeta");
			}
		}
		/// <summary>
		/// 擦除Gamma
		/// </summary>
		private bool sizeGamma;
		public bool SizeGamma
		{
			get { return sizeGamma; }
			set
			{
				sizeGamma = value;
				RaisePropertyChanged("SizeGamma");
			}
		}
		/// <summary>
		/// 擦除Delta
		/// </summary>
		private bool sizeDelta;
		public bool SizeDelta
		{
			get { return sizeDelta; }
			set
			{
				sizeDelta = value;
				RaisePropertyChanged("SizeDelta");
			}
		}



		/// <summary>
		/// White
		/// </summary>
		private bool isWhite;
		/// <summary>
		/// One flag per fixed palette color; since the seven colors differ, SwitchColor leaves at
		/// most one of them true.
		/// </summary>
		public bool IsWhite
		{
			get { return isWhite; }
			set
			{
				isWhite = value;
				RaisePropertyChanged("IsWhite");
			}
		}
		/// <summary>
		/// Yellow
		/// </summary>
		private bool isYellow;
		public bool IsYellow
		{
			get { return isYellow; }
			set
			{
				isYellow = value;
				RaisePropertyChanged("IsYellow");
			}
		}
		/// <summary>
		/// Blue
		/// </summary>
		private bool isBlue;
		public bool IsBlue
		{
			get { return isBlue; }
			set
			{
				isBlue = value;
				RaisePropertyChanged("IsBlue");
			}
		}
		/// <summary>
		/// Red
		/// </summary>
		private bool isRed;
		public bool IsRed
		{
			get { return isRed; }
			set
			{
				isRed = value;
				RaisePropertyChanged("IsRed");
			}
		}
		/// <summary>
		/// Green
		/// </summary>
		private bool isGreen;
		public bool IsGreen
		{
			get { return isGreen; }
			set
			{
				isGreen = value;
				RaisePropertyChanged("IsGreen");
			}
		}
		/// <summary>
		/// Lime
		/// </summary>
		private bool isLime;
		public bool IsLime
		{
			get { return isLime; }
			set
			{
				isLime = value;
				RaisePropertyChanged("IsLime");
			}
		}
		/// <summary>
		/// Black
		/// </summary>
		private bool isBlack;
		public bool IsBlack
		{
			get { return isBlack; }
			set
			{
				isBlack = value;
				RaisePropertyChanged("IsBlack");
			}
		}

		/// <summary>
		/// 线形路径枚举 
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		private UserControl PEN_STRAIGHT = new StraightLineUserControl();//直线
		/// <summary>
		/// Each brush builds its own preview controls in field initializers; Clone replaces the
		/// four PEN_ controls with clones.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		private UserControl PEN_DASHED = new DashedLineUserControl();//虚线
		[System.Xml.Serialization.XmlIgnore]
		private UserControl PEN_ARROW = new ArrowLineUserControl();//箭头 
		[System.Xml.Serialization.XmlIgnore]
		private UserControl PEN_FREE = new CurveLineUserControl();//自由形式

		/// <summary>
		/// 形状路径枚举
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		private UserControl SHAPE_ALL = null;//所有笔型
		[System.Xml.Serialization.XmlIgnore]
		private UserControl SHAPE_ROUND = new RoundUserControl();//圆形
		[System.Xml.Serialization.XmlIgnore]
		private UserControl SHAPE_RECTANGLE = new RectangleUserControl();//矩形
		[System.Xml.Serialization.XmlIgnore]
		private UserControl SHAPE_ELLIPSE = new RoundUserControl();//椭圆
		[System.Xml.Serialization.XmlIgnore]
		private UserControl SHAPE_TRIANGLE = new TriangleUserControl();//三角形

		

		/// <summary>
		/// WPF resource paths into the CamShow assembly's Images folder. The static root is
		/// initialized before any instance, so the instance strings below can concatenate it.
		/// </summary>
		private static string ROOT_PATH = @"/CamShow;Component/Images/";
		private string ELLIPSE = ROOT_PATH + "ellipse.png";//椭圆
		private string RECTANGLE = ROOT_PATH + "rectangle.png";//矩形
		private string ROUND = ROOT_PATH + "round.png";//圆形
		private string TRIANGLE = ROOT_PATH + "triangle.png";//三角形

		//鼠标方位图片
		private string ELLIPSE_CHECKED = ROOT_PATH + "ellipseck.png";//椭圆
		private string RECTANGLE_CHECKED = ROOT_PATH + "rectangleck.png";//矩形
		private string ROUND_CHECKED = ROOT_PATH + "roundck.png";//圆形
		private string TRIANGLE_CHECKED = ROOT_PATH + "triangleck.png";//三角形
		/// <summary>
		/// 线型选中状态
		/// </summary>
		private bool straightLineChecked;
		/// <summary>
		/// Line-type flags for the option buttons; ResetBrushType clears all four, and
		/// SwitchBrushType then sets at most one.
		/// </summary>
		public bool StraightLineChecked
		{
			get { return straightLineChecked; }
			set
			{
				straightLineChecked = value;
				RaisePropertyChanged("StraightLineChecked");
			}
		}
		private bool dashedLineChecked;
		public bool DashedLineChecked
		{
			get { return dashedLineChecked; }
			set
			{
				dashedLineChecked = value;
				RaisePropertyChanged("DashedLineChecked");
			}
		}
		private bool arrowLineChecked;
		public bool ArrowLineChecked
		{
			get { return arrowLineChecked; }
			set
			{
				arrowLineChecked = value;
				RaisePropertyChanged("ArrowLineChecked");
			}
		}
		private bool freeLineChecked;
		public bool FreeLineChecked
		{
			get { return freeLineChecked; }
			set
			{
				freeLineChecked = value;
				RaisePropertyChanged("FreeLineChecked");
			}
		}

		/// <summary>
		/// 线形路径
		/// </summary>
		private UserControl penPath;
		/// <summary>
		/// Preview of the current line type; null when BrushType holds a value outside the four
		/// handled cases.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public UserControl PenPath
		{
			get { return penPath; }
			set
			{
				penPath = value;
				RaisePropertyChanged("PenPath");
			}
		}
		/// <summary>
		/// 笔刷路径
		/// </summary>
		private UserControl shapePath;
		/// <summary>
		/// Preview of the current shape; left unchanged when ShapeType becomes RoundErase or
		/// StripErase.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public UserControl ShapePath
		{
			get { return shapePath; }
			set
			{
				shapePath = value;
				RaisePropertyChanged("ShapePath");
			}
		}
		/// <summary>
		/// 橡皮的路径
		/// </summary>
		
		//点擦除
		[System.Xml.Serialization.XmlIgnore]
		private UserControl ERASERBYPOINT = new ERoundUserControl();
		//形状擦除
		[System.Xml.Serialization.XmlIgnore]
		private UserControl ERASERBYSHAPE = new EStripUserControl();
		//点 橡皮
		private UserControl eraserPath = new ERoundUserControl();
		/// <summary>
		/// Starts as its own ERoundUserControl and is replaced by ERASERBYPOINT or ERASERBYSHAPE on
		/// the first switch to an eraser type.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public UserControl EraserPath
		{
			get { return eraserPath; }
			set
			{
				eraserPath = value;
				RaisePropertyChanged("EraserPath");
			}
		}

		/// <summary>
		/// 形状 矩形
		/// </summary>
		private bool isRectangle;
		public bool IsRectangle
		{
			get { return isRectangle; }
			set
			{
				isRectangle = value;
				RaisePropertyChanged("IsRectangle");
			}
		}
		/// <summary>
		/// 形状 椭圆
		/// </summary>
		private bool isEllipse;
		public bool IsEllipse
		{
			get { return isEllipse; }
			set
			{
				isEllipse = value;
				RaisePropertyChanged("IsEllipse");
			}
		}
		/// <summary>
		/// 形状 三角形
		/// </summary>
		private bool isTriangle;
		public bool IsTriangle
		{
			get { return isTriangle; }
			set
			{
				isTriangle = value;
				RaisePropertyChanged("IsTriangle");
			}
		}
		/// <summary>
		/// 形状 圆形
		/// </summary>
		private bool isRound;
		public bool IsRound
		{
			get { return isRound; }
			set
			{
				isRound = value;
				RaisePropertyChanged("IsRound");
			}
		}

		/// <summary>
		/// 记录上次橡皮擦大小
		/// </summary>
		private double lasterasersize = 2d;

		string customPath;
		public string CustomPath
		{
			get { return customPath; }
			set
			{
				customPath = value;
				RaisePropertyChanged("CustomPath");
			}
		}

		/// <summary>
		/// The new brush runs its constructor first, so each assignment below goes through a setter
		/// with all its side effects on top of those defaults.
		/// </summary>
		public object Clone()
		{
			CustomBrush brush = new CustomBrush();

			brush.Alpha = Alpha;
			// The field is read, because the getter would reset this brush's Alpha from it.
			brush.SliderAlphaAlpha = sliderAlphaAlpha;
			brush.ArrowLineChecked = ArrowLineChecked;
			// SwitchBrushType on the copy resets the line flags, so ArrowLineChecked, copied just
			// before, is re-derived from BrushType, while the other three line flags are copied
			// afterwards.
			brush.BrushType = BrushType;
			// Color sets the color flags through SwitchColor; the IsBlack to IsYellow copies below
			// then overwrite them with the source values.
			brush.Color = Color;
			brush.CustomPath = CustomPath;
			brush.DashedLineChecked = DashedLineChecked;
			brush.StraightLineChecked = StraightLineChecked;
			// If the source ShapeType is RoundErase or StripErase, the ShapeType assignment below
			// replaces this copied EraserPath.
			brush.EraserPath = EraserPath;
			brush.EraserSize = EraserSize;
			brush.FreeLineChecked = FreeLineChecked;
			brush.GroupNameColor = GroupNameColor;
			brush.GroupNameLineSize = GroupNameLineSize;
			brush.GroupNameLineType = GroupNameLineType;
			brush.GroupNameShape = GroupNameShape;
			brush.IsBlack = IsBlack;
			brush.IsBlue = IsBlue;
			// The shape flags copied here are cleared and re-derived by the ShapeType assignment
			// below.
			brush.IsEllipse = IsEllipse;
			brush.IsGesture = IsGesture;
			brush.IsGreen = IsGreen;
			brush.IsLime = IsLime;
			brush.IsPointEraser = IsPointEraser;
			brush.IsRectangle = IsRectangle;
			brush.IsRed = IsRed;
			brush.IsRound = IsRound;
			brush.IsShapeEraser = IsShapeEraser;
			brush.IsTriangle = IsTriangle;
			brush.IsWhite = IsWhite;
			brush.IsYellow = IsYellow;

			// Each cast to ICloneable throws InvalidCastException unless the control type
			// implements that interface.
			brush.PEN_ARROW = (UserControl)((ICloneable)PEN_ARROW).Clone();
			brush.PEN_STRAIGHT = (UserControl)((ICloneable)PEN_STRAIGHT).Clone();
			brush.PEN_DASHED = (UserControl)((ICloneable)PEN_DASHED).Clone();
			brush.PEN_FREE = (UserControl)((ICloneable)PEN_FREE).Clone();
			// For the four shape types, the ShapeType assignment next replaces this reference with
			// the new brush's own preview control. The default branch sets it to null, and the
			// eraser types keep the copied reference.
			brush.ShapePath = ShapePath;
			brush.ShapeType = ShapeType;
			// Size derives size flags through SwitchSizeValue; the four copies that follow
			// overwrite them, so the result matches the source flags.
			brush.Size = Size;
			brush.SizeAlpha = SizeAlpha;
			brush.SizeBeta = SizeBeta;
			brush.SizeDelta = SizeDelta;
			brush.SizeGamma = SizeGamma;
			// brush.PenPath still holds the control the BrushType setter took from the new brush's
			// constructor-built PEN_ fields, before those fields were replaced above. That control
			// is swapped for a clone of itself, and a null PenPath throws NullReferenceException.
			brush.PenPath = (UserControl)((ICloneable)brush.PenPath).Clone();

			return brush;
		}

		#region switch 操作

		private void SwitchBrushType(CamShow.CustomModel.BrushType brushType)
		{
			// Clearing first keeps at most one line flag true. Each case's ShapeType assignment
			// also runs SwitchShapeType, e.g. ArrowLine gives ShapeType.Arrows, which takes the
			// default branch and sets ShapePath to null.
			ResetBrushType();
			UserControl userControlPath = null;
			switch (brushType)
			{
				case CamShow.CustomModel.BrushType.StraightLine://直线
					ShapeType = ShapeType.SingleStriker;
					LineType = LineType.Straight;
					StraightLineChecked = true;
					userControlPath = PEN_STRAIGHT;
					break;
				case CamShow.CustomModel.BrushType.DashedLine://虚线
					ShapeType = ShapeType.SingleStriker;
					LineType = LineType.Dashed;
					DashedLineChecked = true;
					userControlPath = PEN_DASHED;
					break;
				case CamShow.CustomModel.BrushType.ArrowLine://箭头
					ShapeType = ShapeType.Arrows; LineType = LineType.Straight;
					ArrowLineChecked = true;
					userControlPath = PEN_ARROW;
					break;
				case CamShow.CustomModel.BrushType.FreeLine://自由笔
					ShapeType = ShapeType.DrawingPad;
					LineType = LineType.Straight;
					FreeLineChecked = true;
					userControlPath = PEN_FREE;
					break;
			}
			// Unhandled brush types leave userControlPath null, so PenPath is cleared while
			// ShapeType and LineType keep their earlier values.
			PenPath = userControlPath;
		}
		private void SwitchSizeValue(int value)
		{
			ResetSizeValue();
			// Widths 2, 5, 10 and 25 map to SizeAlpha, SizeBeta, SizeGamma and SizeDelta in that
			// order; any other width leaves all four false.
			switch (value)
			{
				case 2:
					SizeAlpha = true;
					break;
				case 5:
					SizeBeta = true;
					break;
				case 10:
					SizeGamma = true;
					break;
				case 25:
					SizeDelta = true;
					break;
			}
		}
		private void SwitchShapeType(ShapeType shapeType)
		{
			// Shape flags are cleared for every value, including the eraser types, which set no
			// shape flag.
			ResetShapeType();
			switch (shapeType)
			{
				case ShapeType.RoundErase://点擦除
					EraserPath = ERASERBYPOINT;
					break;
				case ShapeType.StripErase://整笔擦除
					// For strip erasing the size flags are cleared as well, unlike RoundErase,
					// where SwitchEraserType restores them.
					ResetSizeValue();
					EraserPath = ERASERBYSHAPE;
					break;
				case ShapeType.Elliplse://椭圆
					ShapePath = SHAPE_ELLIPSE;
					IsEllipse = true;
					break;
				case ShapeType.Rectangle://矩形
					ShapePath = SHAPE_RECTANGLE;
					IsRectangle = true;
					break;
				case ShapeType.Triangle://三角形
					ShapePath = SHAPE_TRIANGLE;
					IsTriangle = true;
					break;
				case ShapeType.Round://圆形
					ShapePath = SHAPE_ROUND;
					IsRound = true;
					break;
				default:
					// SHAPE_ALL is null, so line-based shape types such as SingleStriker, Arrows
					// and DrawingPad clear the shape preview.
					ShapePath = SHAPE_ALL;
					break;
			}
		}
		private void SwitchColor(Color color)
		{
			ResetColor();
			// Only exact matches count, alpha included: a red with reduced opacity sets no flag.
			if (color.Equals(Colors.Black)) IsBlack = true;
			if (color.Equals(Colors.White)) IsWhite = true;
			if (color.Equals(Colors.Yellow)) IsYellow = true;
			if (color.Equals(Colors.Blue)) IsBlue = true;
			if (color.Equals(Colors.Red)) IsRed = true;
			if (color.Equals(Colors.Lime)) IsLime = true;
			if (color.Equals(Colors.Green)) IsGreen = true;
		}

		/// <summary>
		/// Each flag is reset through its setter, so every one raises a change notification even if
		/// it was already false.
		/// </summary>
		private void ResetBrushType()
		{
			StraightLineChecked = false;
			DashedLineChecked = false;
			ArrowLineChecked = false;
			FreeLineChecked = false;
		}
		private void ResetSizeValue()
		{
			SizeAlpha = false;
			SizeBeta = false;
			SizeGamma = false;
			SizeDelta = false;
		}
		private void ResetShapeType()
		{
			IsRectangle = false;
			IsEllipse = false;
			IsTriangle = false;
			IsRound = false;
		}
		private void ResetColor()
		{
			IsWhite = false;
			IsYellow = false;
			IsBlue = false;
			IsRed = false;
			IsGreen = false;
			IsLime = false;
			IsBlack = false;
		}
		#endregion
	}
}
