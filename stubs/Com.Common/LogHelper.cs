// Stand-in for LogHelper of the maker's common library, which no registry serves: error only.
using System;

namespace Com.Common
{
    /// <summary>
    /// 日志
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// Writes the message with a time stamp to standard error.
        /// </summary>
        public static void Error(string message)
        {
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} ERROR {1}", DateTime.Now, message);
        }
    }
}
