using log4net;
using System;

namespace ScoreBoard
{
    /// <summary>
    /// 通过 log4net 写错误日志，配置见 App.config
    /// </summary>
    public static class LogHelper
    {
        private static readonly ILog log;

        static LogHelper()
        {
            log4net.Config.XmlConfigurator.Configure();
            log = LogManager.GetLogger(typeof(LogHelper));
        }

        public static void Error(string message, Exception ex)
        {
            log.Error(message, ex);
        }
    }
}
