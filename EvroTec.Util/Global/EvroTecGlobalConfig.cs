/*
 * Holds process-wide settings as static, get-only instances, so every caller reads and writes the
 * same server, API, user and software objects; only their properties change at run time. The
 * resources folder path is built from the application directory when the type is first used, and a
 * caller can replace it.
 */
using EvroTec.Util.Global;
using EvroTec.Util.Helper;
using System.IO;

namespace EvroTec.Util
{
    /// <summary>
    /// 全局配置
    /// </summary>
    public static class EvroTecGlobalConfig
    {
        public static BaseServerConfig BaseServerConfig { get; } = new BaseServerConfig();

        public static BaseApiConfig BaseApiConfig { get; } = new BaseApiConfig();

        public static UserConfig UserConfig { get; } = new UserConfig();

        public static SoftwareConfig SoftwareConfig { get; } = new SoftwareConfig();

        /// <summary>
        /// 资源文件夹的绝对路径，默认为程序目录下的Resources
        /// </summary>
        public static string ResourcesFileAbsolutePath { get; set; } = Path.Combine(FileHelper.GetApplicationDir(), "Resources");
    }
}

namespace EvroTec.Util.Global
{
    /// <summary>
    /// 服务器配置
    /// </summary>
    public class BaseServerConfig
    {
        /// <summary>
        /// Assigned from the app settings at start-up in the example program; it stays null until
        /// then.
        /// </summary>
        public string Host { get; set; }
    }

    /// <summary>
    /// 接口路径配置
    /// </summary>
    public class BaseApiConfig
    {
        /// <summary>
        /// 服务器时间接口
        /// </summary>
        public string Time { get; set; } = "/api/time";
    }

    /// <summary>
    /// 用户配置
    /// </summary>
    public class UserConfig
    {
        /// <summary>
        /// 服务器时间减本地时间(秒)
        /// </summary>
        public long TimeDifference { get; set; }
    }

    /// <summary>
    /// 软件配置
    /// </summary>
    public class SoftwareConfig
    {
        public string SoftwareName { get; set; }
    }
}
