/*
 * Holds a single integer state value behind a plain get and set property.
 */
namespace CamShow
{
    public class ShowPlantformBKStateInfo
    {
        private int state;
        public int State
        {
            set { state = value; }
            get { return state; }
        }
    }
}
