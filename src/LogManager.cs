/*
 * Sends informational messages through System.Diagnostics tracing, so every registered trace
 * listener receives them.
 */
using System.Diagnostics;

namespace AlvaLix.Util
{
    /// <summary>
    /// 日志
    /// </summary>
    public static class LogManager
    {
        public static void AddInfo(string message)
        {
            Trace.TraceInformation(message);
        }
    }
}
