/*
 * Plain data holder for a resolution's text label and its pixel size.
 */
using System;

namespace LanleVel.Controls.VideoManager.Models
{
    public class DeputyResolution
    {
        public String  ResolutionList { get; set; }
        public int Width { get; set; }

        public int Height { get; set; }
    }
}
