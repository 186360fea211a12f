/*
 * Names the four corners that an element can be aligned to.
 */
namespace CamShow.Model
{
    public enum CornerAlignment
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
