using System;

namespace Belrador.Common.Formats
{
    /// <summary>
    /// Used to convert number of bytes to correct units of measure
    /// </summary>
    public static class FormatFileSize
    {
        /// <summary>
        /// Converts byte count into largest unit of measure
        /// </summary>
        public static string BytesToString(long byteCount)
        {
            String[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" }; //Longs run to 8 exabytes

            if (byteCount == 0) //Zero is a special edge case conversion
                return "0" + suf[0];

            long bytes = Math.Abs(byteCount);

            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));

            double num = Math.Round(bytes / Math.Pow(1024, place), 1);

            return (Math.Sign(byteCount) * num).ToString() + suf[place];
        }
    }
}
