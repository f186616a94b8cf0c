using System;
using System.IO;

namespace BelviNia.EvviTec.Tools
{
    public static class ConfigUtil
    {
        /// <summary>
        /// The file's text, or null when it cannot be read.
        /// </summary>
        public static string ReadConfig(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
