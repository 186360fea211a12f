using System.Windows.Controls;

namespace CamShow.CustomButtons
{
    /// <summary>
    /// 工具栏按钮
    /// </summary>
    public class CNormalButton : Button
    {
    }

    /// <summary>
    /// 工具栏单选按钮
    /// </summary>
    public class CRadioButton : RadioButton
    {
    }

    /// <summary>
    /// 形状单选按钮
    /// </summary>
    public class ShapeRadioButton : RadioButton
    {
    }
}
