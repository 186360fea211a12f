/*
 * Byte-level file helpers: ReadFile turns a missing file into an empty array instead of an
 * exception, and WriteFile creates or overwrites the whole file.
 */
namespace CamShow.Helper
{
    using System.IO;

    public class FileUtils
    {
        /// <summary>
        /// 读取文件；文件不存在时返回空数组
        /// </summary>
        public static byte[] ReadFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return new byte[0];
            }
            return File.ReadAllBytes(fileName);
        }

        /// <summary>
        /// 写入文件
        /// </summary>
        public static void WriteFile(string fileName, byte[] data)
        {
            File.WriteAllBytes(fileName, data);
        }
    }
}
