/*
 * Enumerates the four sides, plus All, as curtain mode choices.
 */
namespace CamShow.CommonControls
{
    public enum CurtainMode
    {
        Left,
        Top,
        Right,
        Bottom,
        All
    }
}
