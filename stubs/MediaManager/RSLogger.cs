// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace RSLogger
{
    public partial interface IRSLogger
    {

        void Debug(string arg1);

        void Warn(string arg1);

        void ErrorFormat(string arg1, System.Exception ex, string arg3);

        void ErrorExt(System.Exception e);

        void Error(string arg1);
        void Info(string arg1);
    }

    public partial class RSLogManager
    {

        public static RSLogger.DefaultLogger DefaultLogger { get; set; } = new RSLogger.DefaultLogger();
        public static RSLogger.IRSLogger GetLogger(System.Type arg1)
        {
            return DefaultLogger;
        }
    }

    public partial class DefaultLogger : RSLogger.IRSLogger
    {
        public void Debug(string arg1)
        {
        }

        public void ErrorFormat(string arg1, System.Exception ex, string arg3)
        {
        }

        public void Error(string message, System.Exception exception)
        {
        }

        public void Error(string arg1)
        {
        }

        public void Info(string arg1)
        {
        }

        public void ErrorExt(System.Exception e)
        {
        }
        public void Warn(string arg1)
        {
        }
    }

}
