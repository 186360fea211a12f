/*
 * Plain data holder pairing a format's display name with its numeric ID.
 */
using System;

namespace LanleVel.Controls.VideoManager.Models
{
    public class DeputyFormat
    {
        public String FormatName
        {
            get;
            set;
        }

        public int FormatID { get; set; }
    }
}
