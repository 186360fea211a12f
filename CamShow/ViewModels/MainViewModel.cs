/*
 * Holds the brush and curtain models the panels bind to. It switches the one brush between pen and
 * eraser, remembering what each side last used so that a switch back restores it.
 */
using LanleVel.Controls.WPF.Models;

namespace CamShow.ViewModels
{
    /// <summary>
    /// 主视图模型：各面板绑定的画笔和布幔
    /// </summary>
    public class MainViewModel : BaseViewModel
    {
        public MainViewModel()
        {
            Brush = new CustomBrush();
            Mask = new MaskOpationModel();
            // Records the brush's starting shape, so the first switch back from the eraser
            // restores it.
            penShape = Brush.ShapeType;
        }

        /// <summary>
        /// 画笔
        /// </summary>
        public CustomBrush Brush { get; private set; }

        /// <summary>
        /// 布幔
        /// </summary>
        public MaskOpationModel Mask { get; private set; }

        #region 画笔与橡皮
        /// <summary>
        /// 离开画笔时的线型或形状，离开橡皮时的橡皮（未选过为点擦除）
        /// </summary>
        private ShapeType penShape;
        private ShapeType eraserShape = ShapeType.RoundErase;

        /// <summary>
        /// 画笔：从橡皮回到上次的线型或形状，线宽的标记随之
        /// </summary>
        public void UsePen()
        {
            if (IsEraser(Brush.ShapeType))
            {
                // The eraser in use is saved before switching, so the next UseEraser returns to
                // it. Example: strip erase, then pen, then eraser gives strip erase again.
                eraserShape = Brush.ShapeType;
                Brush.SwitchShapeCommand.Execute(penShape);
                Brush.SwitchSizeCommand.Execute(Brush.Size);
            }
        }

        /// <summary>
        /// 橡皮：回到上次的橡皮
        /// </summary>
        public void UseEraser()
        {
            if (!IsEraser(Brush.ShapeType))
            {
                penShape = Brush.ShapeType;
                Brush.SwitchEraserType.Execute(eraserShape);
            }
        }

        private static bool IsEraser(ShapeType shapeType)
        {
            // Only these two shape types count as erasers; every other type is treated as a pen
            // shape.
            return shapeType == ShapeType.RoundErase || shapeType == ShapeType.StripErase;
        }
        #endregion
    }
}
