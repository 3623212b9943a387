/*
 * Entry point that prepares global state before the message loop starts. It sets up exception
 * handling first, then checks the version, reads the server host and software name from the app
 * settings, and starts the time-difference task. The main window runs last.
 */
using EvroTec.Util;
using EvroTec.Util.Winform;
using System;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Example
{
    /// <summary>
    /// 示例程序：一个引用本库的WinForms程序
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            EvroTecGlobalWinformConfig.HandleApplicationGlobalException();
            EvroTecGlobalWinformConfig.CheckApplicationVersion(Assembly.GetExecutingAssembly().GetName().Version);
            EvroTecGlobalConfig.BaseServerConfig.Host = ConfigurationManager.AppSettings["Host"];
            EvroTecGlobalConfig.SoftwareConfig.SoftwareName = ConfigurationManager.AppSettings["SoftwareName"];
            EvroTecGlobalWinformConfig.GetTimeDifferenceTask();
            Application.Run(new MainForm());
        }
    }
}
