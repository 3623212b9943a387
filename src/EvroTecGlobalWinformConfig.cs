/*
 * Static helpers for a WinForms client. They log unhandled exceptions from the UI thread and the
 * app domain, and reject a Version that sets Build, Revision or a Minor of three digits. They also
 * store the server-minus-local clock offset in the user config and queue tray notification sounds
 * from the resources folder. HandleApplicationGlobalException should run at startup, before any
 * form is created.
 */
using EvroTec.Util.Helper;
using EvroTec.Util.Model;
using EvroTec.Util.Winform.Helper;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EvroTec.Util.Winform
{
    public class EvroTecGlobalWinformConfig
    {
        /// <summary>
        /// 全局异常捕获
        /// </summary>
        public static void HandleApplicationGlobalException()
        {
            // CatchException sends UI-thread exceptions to ThreadException instead of ending the
            // process; the mode must be set before the first window is created, or the call
            // throws.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        /// <summary>
        /// 检查Version值
        /// </summary>
        /// <param name="version"></param>
        public static void CheckApplicationVersion(Version version)
        {
            if (version.Build > 0 || version.Revision > 0)
            {
                throw new Exception("版本设置不正确，只能使用Major和Minor");
            }

            // Minor 99 passes; 100 throws.
            if (version.Minor >= 100)
            {
                throw new Exception("Minor最大只能设置两位");
            }
        }

        /// <summary>
        /// 获取本地时间与服务器时间差异
        /// </summary>
        public static void GetTimeDifferenceTask()
        {
            // The task is not awaited, so TimeDifference may still hold its old value while the
            // request runs.
            Task.Run(() => { GetTimeDifference(); });
        }

        public static void GetTimeDifference()
        {
            try
            {
                string ret = HttpHelper.Get(new HttpParam() { Url = EvroTecGlobalConfig.BaseServerConfig.Host + EvroTecGlobalConfig.BaseApiConfig.Time }, false);
                // An empty reply leaves TimeDifference unchanged without any message.
                if (!String.IsNullOrEmpty(ret))
                {
                    DateTime serverTime;
                    if (!DateTime.TryParse(ret, out serverTime))
                    {
                        MessageBox.Show("连接服务器失败，将导致无法登录");
                        return;
                    }
                    // Server timestamp minus local one, e.g. server 1000 and local 990 gives 10.
                    EvroTecGlobalConfig.UserConfig.TimeDifference = DateTimeHelper.GetUnixSecondTimeStamp(serverTime) - DateTimeHelper.GetUnixSecondTimeStamp(DateTime.Now);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteWithTime(ex, "");
            }
        }

        /// <summary>
        /// 窗口丢到托盘的消息提醒 - 新消息
        /// </summary>
        public static void PlayNewMessage()
        {
            NotifyIconHelper.AddAudioMessage(new IdValue()
            {
                Value = Path.Combine(EvroTecGlobalConfig.ResourcesFileAbsolutePath, "audio\\new_message.wav"),
            });
        }

        /// <summary>
        /// 窗口丢到托盘的消息提醒 - 派单
        /// </summary>
        public static void PlayOrderMessage()
        {
            NotifyIconHelper.AddAudioMessage(new IdValue()
            {
                Value = Path.Combine(EvroTecGlobalConfig.ResourcesFileAbsolutePath, "audio\\new_order.wav"),
            });
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may not be an Exception; such objects are not logged.
            var ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                LogHelper.WriteWithTime(ex, "");
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The exception is only logged.
            LogHelper.WriteWithTime(e.Exception, "");
        }
    }
}
