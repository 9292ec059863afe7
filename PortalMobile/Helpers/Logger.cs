/*
 * Appends timestamped lines to debug_log.txt in the app cache directory and swallows any error.
 */
using System;
using System.IO;
using Xamarin.Essentials;

namespace PortalMobile.Helpers
{
    public static class Logger
    {
        /// <summary>
        /// The path is rebuilt from the cache directory on each access.
        /// </summary>
        private static string LogFilePath => System.IO.Path.Combine(FileSystem.CacheDirectory, "debug_log.txt");

        public static void Write(string message)
        {
            try
            {
                // Uses local time in yyyy-MM-dd HH:mm:ss form, and each entry ends with a newline.
                var timestampedMessage = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {message}{Environment.NewLine}";
                // AppendAllText creates the file if it does not exist.
                File.AppendAllText(LogFilePath, timestampedMessage);
            }
            catch (Exception)
            {
            }
        }

        public static string GetLogFilePath() => LogFilePath;
    }
}
