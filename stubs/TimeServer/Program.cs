// Stand-in for the backend's time API: a tiny HTTP server on 127.0.0.1 (port from the first argument)
// that answers GET at EvroTecGlobalConfig.BaseApiConfig.Time with its own current local time as text,
// and 404 anywhere else.
using EvroTec.Util;
using System;
using System.Net;
using System.Text;

namespace TimeServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{int.Parse(args[0])}/");
            listener.Start();
            Console.WriteLine($"time server: http://127.0.0.1:{args[0]}{EvroTecGlobalConfig.BaseApiConfig.Time}");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                bool isTime = context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath == EvroTecGlobalConfig.BaseApiConfig.Time;
                byte[] body = Encoding.UTF8.GetBytes(isTime ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : "not found");
                context.Response.StatusCode = isTime ? 200 : 404;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
