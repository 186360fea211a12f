/*
 * Lists the four kinds of line a brush can draw.
 */
using CamShow.CustomModel;
using System.Windows;
using System.Windows.Controls;

namespace CamShow.CustomModel
{
    public enum BrushType
    {
        StraightLine,
        DashedLine,
        ArrowLine,
        FreeLine
    }
}
