/*
 * Appends one message line to Log.txt in a CamShow\Log folder under the user's Personal folder,
 * creating the folder when it is missing; any exception gives false instead of propagating.
 */
using System;
using System.IO;

namespace LanleVel.Controls.VideoManager
{
    public class LogHelper
    {
        public static bool WriteLog(string msg)
        {
            try
            { 
                string applicationLogPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\CamShow" + @"\Log";
                if (!Directory.Exists(applicationLogPath))
                {
                    Directory.CreateDirectory(applicationLogPath);
                }
               // The true argument appends to the file, creating it if absent.
               StreamWriter sw = new StreamWriter(applicationLogPath + @"\Log.txt", true);
                 sw.WriteLine(msg); 
                sw.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
