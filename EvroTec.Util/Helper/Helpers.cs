/*
 * Small static utilities: paths, a locked append-only log, a GET wrapper, Unix timestamps,
 * reflection-based property access with type conversion, decimal formatting and image loading.
 * LogHelper is the shared sink: HttpHelper writes to it on failure, and so does the audio queue in
 * NotifyIconHelper.
 */
using EvroTec.Util.Model;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace EvroTec.Util.Helper
{
    public class FileHelper
    {
        public static string GetApplicationDir()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }

    public class LogHelper
    {
        private static readonly object locker = new object();

        /// <summary>
        /// 在程序目录下的Log\yyyyMMdd.log中追加一条带时间的日志
        /// </summary>
        public static void WriteWithTime(Exception ex, string message)
        {
            string dir = Path.Combine(FileHelper.GetApplicationDir(), "Log");
            // The lock serialises appends from different threads in this process, such as the
            // audio thread and UI code.
            lock (locker)
            {
                Directory.CreateDirectory(dir);
                // The file name comes from the local date, so entries roll into a new file each
                // day; the exception text follows the timestamped message line.
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}{Environment.NewLine}{ex}{Environment.NewLine}", Encoding.UTF8);
            }
        }
    }

    public class HttpHelper
    {
        /// <summary>
        /// GET请求，返回响应内容；失败时抛出异常，writeLog为true时同时写日志
        /// </summary>
        public static string Get(HttpParam param, bool writeLog)
        {
            try
            {
                using (WebClient client = new WebClient() { Encoding = Encoding.UTF8 })
                {
                    return client.DownloadString(param.Url);
                }
            }
            catch (Exception ex)
            {
                if (writeLog)
                {
                    LogHelper.WriteWithTime(ex, param.Url);
                }
                // A bare throw keeps the original stack trace, so callers still get the failure
                // after it is logged.
                throw;
            }
        }
    }

    public class DateTimeHelper
    {
        /// <summary>
        /// 1970-01-01 UTC起的秒数
        /// </summary>
        public static long GetUnixSecondTimeStamp(DateTime dateTime)
        {
            // ToUniversalTime treats Unspecified values as local time, and the cast drops
            // fractional seconds toward zero, e.g. 10.9 s after the epoch gives 10.
            return (long)(dateTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
    }

    public class ReflectionHelper
    {
        /// <summary>
        /// 读取属性值，没有该属性时返回null
        /// </summary>
        public static object GetObjectPropertyValue(object obj, string propertyName)
        {
            // Lookup is case-sensitive over public properties; a missing one yields null through
            // the null-conditional call.
            return obj.GetType().GetProperty(propertyName)?.GetValue(obj);
        }

        /// <summary>
        /// 按属性的类型(可空类型亦可)转换后赋值，没有该属性时不赋值
        /// </summary>
        public static void SetObjectPropertyValue(object obj, string propertyName, object value)
        {
            var property = obj.GetType().GetProperty(propertyName);
            if (property == null || !property.CanWrite)
            {
                return;
            }
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            // Null, or an empty string for a non-string target, resets the value. For example, ""
            // into an int property gives 0, "" into an int? property gives null, and "" into a
            // string property is kept.
            if (value == null || (value as string == string.Empty && type != typeof(string)))
            {
                value = type == property.PropertyType && type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            else if (!type.IsInstanceOfType(value))
            {
                // Enum.Parse accepts names or numeric text such as "1". Other values go through
                // Convert.ChangeType with the current culture, e.g. "5" into int; a value that
                // cannot be converted throws.
                value = type.IsEnum ? Enum.Parse(type, value.ToString()) : Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            }
            property.SetValue(obj, value);
        }
    }

    public class MoneyHelper
    {
        /// <summary>
        /// 去掉小数末尾的0：12.50为"12.5"，12.00为"12"
        /// </summary>
        public static string RemovePointZero(decimal value)
        {
            return value.ToString("0.############################");
        }
    }

    public class ImageHelper
    {
        /// <summary>
        /// 读取图片后不占用文件
        /// </summary>
        public static Image FromFileUnlock(string path)
        {
            // Image.FromStream needs its stream open for the image's lifetime, so the pixels are
            // copied into a new Bitmap before both are disposed; this releases the file, and the
            // caller owns the returned bitmap.
            using (FileStream stream = File.OpenRead(path))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
