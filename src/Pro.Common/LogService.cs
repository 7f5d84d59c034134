/*
 * Writes error lines through System.Diagnostics.Trace, so output goes wherever the process's trace
 * listeners send it. Print returns the same object, which lets calls read as Print.Error. Every
 * Error overload funnels into the two-argument one. That overload formats the local time, the
 * ERROR tag, the message and the exception's ToString text, and writes them in a single WriteLine
 * call.
 */
using System;
using System.Diagnostics;

namespace Pro.Common
{
    /// <summary>
    /// 日志：各模块的日志入口（LogServiceFactory.Instance、LogHelper.Instance、PLogger 等）都指向这一个实例，
    /// 以 Print.Error(...) 写出错误
    /// </summary>
    public class LogService
    {
        public static readonly LogService Instance = new LogService();

        /// <summary>
        /// 输出入口
        /// </summary>
        public LogService Print
        {
            get { return this; }
        }

        public void Error(Exception aException)
        {
            Error(string.Empty, aException);
        }

        public void Error(string aMessage)
        {
            Error(aMessage, null);
        }

        public void Error(string aMessage, Exception aException)
        {
            // A null exception concatenates as empty text, leaving only a trailing space. An empty
            // message, from Error(exception), leaves two spaces between ERROR and the exception
            // text.
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ERROR " + aMessage + " " + aException);
        }
    }

    /// <summary>
    /// 日志入口
    /// </summary>
    public static class LogServiceFactory
    {
        public static LogService Instance
        {
            get { return LogService.Instance; }
        }
    }

    /// <summary>
    /// 日志入口
    /// </summary>
    public static class PLogger
    {
        public static LogService Print
        {
            get { return LogService.Instance; }
        }
    }

    /// <summary>
    /// 日志入口
    /// </summary>
    public static class Log
    {
        public static LogService Instance
        {
            get { return LogService.Instance; }
        }
    }
}
