/*
 * Thin static wrapper that sends messages at four levels to one logger named "TabCapture",
 * formatting each as "| component | method | message".
 */
using RSLogger;

namespace CytaRo.TabCapture.Shared
{
    public static class LogHelper
    {

        /// <summary>
        /// Created once when the type is initialized and shared by all calls.
        /// </summary>
        private static IRSLogger Logger { get; } = RSLogManager.GetLogger("TabCapture");

        public static void Error(string componentName, string methodName, string message)
        {
            Logger.Error($"| {componentName} | {methodName} | {message}");
        }

        public static void Warn(string componentName, string methodName, string message)
        {
            Logger.Warn($"| {componentName} | {methodName} | {message}");
        }

        public static void Info(string componentName, string methodName, string message)
        {
            Logger.Info($"| {componentName} | {methodName} | {message}");
        }

        public static void Debug(string componentName, string methodName, string message)
        {
            Logger.Debug($"| {componentName} | {methodName} | {message}");
        }
    }
}
