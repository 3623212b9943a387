/*
 * Checks start-up behaviour that depends on global state: the global UI exception handler,
 * registration of forms from a business assembly loaded in a separate AppDomain, computing the
 * server time difference against a throwaway local HTTP listener, and reminder sounds sent to an
 * ALSA file device. Tests change shared values in EvroTecGlobalConfig. The class snapshots the
 * host and time difference when it is constructed and writes them back in Dispose, so one test's
 * changes do not reach the next. LogText reads every log file so that tests can check what was
 * logged.
 */
using EvroTec.Util.Helper;
using EvroTec.Util.Model;
using EvroTec.Util.Winform.Helper;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EvroTec.Util.Winform.Tests.Shell
{
    /// <summary>
    /// xUnit creates a new instance for each test and disposes it afterwards, so the fields below
    /// hold the values from before that test ran.
    /// </summary>
    public class StartupTests : IDisposable
    {
        private readonly string host = EvroTecGlobalConfig.BaseServerConfig.Host;
        private readonly long timeDifference = EvroTecGlobalConfig.UserConfig.TimeDifference;

        /// <summary>
        /// Restores the two global values captured at construction, since CallTimeServer and the
        /// time-difference tests overwrite them.
        /// </summary>
        public void Dispose()
        {
            EvroTecGlobalConfig.BaseServerConfig.Host = host;
            EvroTecGlobalConfig.UserConfig.TimeDifference = timeDifference;
        }

        private static string LogText()
        {
            string dir = Path.Combine(FileHelper.GetApplicationDir(), "Log");
            // Joins the contents of every file in the Log folder. A missing folder gives an empty
            // string, so a Contains assertion fails instead of throwing.
            return Directory.Exists(dir) ? string.Concat(Directory.GetFiles(dir).Select(File.ReadAllText)) : "";
        }

        /// <summary>Points the server host at 127.0.0.1 on a free port; answer != null serves it at the time API.</summary>
        private static void CallTimeServer(string answer)
        {
            // Port 0 makes the OS pick a free port. The probe is stopped right away so that
            // HttpListener can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            EvroTecGlobalConfig.BaseServerConfig.Host = "http://127.0.0.1:" + port;
            using (var server = new HttpListener())
            {
                // With a null answer no listener is started, so the host points at a port nothing
                // listens on: this is the "no server" case.
                if (answer != null)
                {
                    server.Prefixes.Add(EvroTecGlobalConfig.BaseServerConfig.Host + "/");
                    server.Start();
                    // Only one request is served. The body is written whatever the path is, and
                    // only the status code changes.
                    server.BeginGetContext(result =>
                    {
                        HttpListenerContext context = server.EndGetContext(result);
                        byte[] body = Encoding.UTF8.GetBytes(answer);
                        context.Response.StatusCode = context.Request.Url.AbsolutePath == EvroTecGlobalConfig.BaseApiConfig.Time ? 200 : 404;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }, null);
                }
                // Runs while the listener is still open. The using block closes the listener only
                // after this call returns.
                EvroTecGlobalWinformConfig.GetTimeDifference();
            }
        }

        [Fact]
        public void GlobalExceptionHandling_LogsUiHandlerErrorAndGoesOn()
        {
            // The GUID makes the logged text unique to this run, so an entry left in an older log
            // cannot satisfy the final assertion.
            string marker = "ui-error-" + Guid.NewGuid();
            bool wentOn = false;
            // A thread of its own with its own message loop: no control exists there yet, as at program start.
            // Without the handler Mono shows a modal error dialog; the background thread then just never ends.
            var ui = new Thread(() =>
            {
                // Installed on this thread before Application.Run, so it covers the Load exception
                // thrown inside the message loop.
                EvroTecGlobalWinformConfig.HandleApplicationGlobalException();
                var form = new Form();
                form.Load += (sender, e) => { throw new InvalidOperationException(marker); };
                // Close is posted through BeginInvoke. That lets the loop end, so Application.Run
                // returns and wentOn can become true.
                form.Shown += (sender, e) => form.BeginInvoke(new Action(form.Close));
                Application.Run(form);
                wentOn = true;
            }) { IsBackground = true };
            // WinForms needs a single-threaded apartment on its UI thread.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Join gives up after 10 seconds. Because the thread is a background thread, a hung
            // loop does not keep the test process alive.
            Assert.True(ui.Join(10000) && wentOn);
            Assert.Contains(marker, LogText());
        }

        [Fact]
        public void FormRegistration_LoadsBusinessAssembly_BesideItsConfigFile()
        {
            // An application folder of its own, holding a business module with a form and the module's .dll.config.
            string dir = Path.Combine(Path.GetTempPath(), "evrotec-business-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Every library DLL from the test folder is copied, so the new domain can resolve
            // EvroTec and its dependencies from its own base directory.
            foreach (string file in Directory.GetFiles(FileHelper.GetApplicationDir(), "*.dll"))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            var name = new AssemblyName("EvroTec.Util.Winform.Business.Orders");
            AssemblyBuilder business = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
            // The type derives from BaseForm. CreateType must run before Save, or the type would
            // not be written into the module.
            business.DefineDynamicModule(name.Name, name.Name + ".dll").DefineType("Orders.OrderForm", TypeAttributes.Public, typeof(Forms.BaseForm)).CreateType();
            business.Save(name.Name + ".dll");
            File.WriteAllText(Path.Combine(dir, name.Name + ".dll.config"), "<configuration />");

            // ApplicationBase makes the temporary folder the new domain's application directory,
            // so its assemblies are loaded from there.
            AppDomain domain = AppDomain.CreateDomain("business", null, new AppDomainSetup { ApplicationBase = dir });
            try
            {
                // DoCallBack runs the static method inside the other domain. The result returns
                // only through SetData/GetData, as a string array that crosses domains by value.
                domain.DoCallBack(ReadRegisteredForms);
                Assert.Contains("Orders.OrderForm", (string[])domain.GetData("forms"));
            }
            finally
            {
                // The domain is unloaded first so it lets go of the assemblies loaded from dir
                // before the folder is deleted.
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        private static void ReadRegisteredForms()
        {
            // The keys are copied into an array so that a plain serializable string[] is handed
            // across the domain boundary.
            AppDomain.CurrentDomain.SetData("forms", Forms.GlobalFormConfig.FormList.Keys.ToArray());
        }

        [Fact]
        public void GetTimeDifference_SetsServerMinusLocalSeconds()
        {
            EvroTecGlobalConfig.UserConfig.TimeDifference = 0;
            // The server reports local time plus 3600 s. Formatting drops the fraction of a second
            // and the call takes time, so the measured difference can be slightly under 3600, for
            // example 3599.
            CallTimeServer(DateTime.Now.AddSeconds(3600).ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.InRange(EvroTecGlobalConfig.UserConfig.TimeDifference, 3598, 3600);
        }

        [Fact]
        public void GetTimeDifference_AnswerNotATime_WarnsAndKeepsDifference()
        {
            // 42 is a marker value, used to prove the failed call leaves the difference untouched.
            EvroTecGlobalConfig.UserConfig.TimeDifference = 42;
            string text = null;
            // Reads the private msgbox_text field of the modal window. If that field is missing,
            // "?." leaves text null and the next assertion fails.
            Ui.OnModal(m => text = m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(m) as string);
            // A body that does not parse as a time, served with status 200.
            CallTimeServer("维护中");
            Assert.Equal("连接服务器失败，将导致无法登录", text);
            Assert.Equal(42, EvroTecGlobalConfig.UserConfig.TimeDifference);
        }

        [Fact]
        public void GetTimeDifference_EmptyAnswerOrNoServer_KeepsDifferenceQuietly()
        {
            EvroTecGlobalConfig.UserConfig.TimeDifference = 42;
            int modals = 0;
            // A modal dialog runs its own message loop, so this timer still ticks while one is up.
            // It counts and closes any dialog, which makes an unexpected prompt fail the test
            // instead of hanging it.
            using (var guard = new System.Windows.Forms.Timer { Interval = 50 })
            {
                guard.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(p => p.Modal && p.Visible).ToList().ForEach(p => { modals++; p.Close(); });
                guard.Start();
                CallTimeServer("");
                // The log length is taken between the two calls, so the unreachable-server call
                // must add to the log.
                int logLength = LogText().Length;
                CallTimeServer(null);
                Assert.True(LogText().Length > logLength);
            }
            Assert.Equal(0, modals);
            Assert.Equal(42, EvroTecGlobalConfig.UserConfig.TimeDifference);
        }

        [Fact]
        public void ReminderSounds_ReachTheSoundDevice()
        {
            string dir = Path.Combine(Path.GetTempPath(), "evrotec-sound-" + Guid.NewGuid().ToString("N"));
            string raw = Path.Combine(dir, "played.raw"), config = Path.Combine(dir, "alsa.conf");
            Directory.CreateDirectory(dir);
            // Sends the default PCM device to a raw file over the null device. truncate false
            // gives each device opening its own numbered file instead of overwriting one.
            File.WriteAllText(config, "pcm.null { type null }\npcm.!default { type file; slave.pcm \"null\"; file \"" + raw + "\"; format \"raw\"; truncate false }\n");
            // Kept so that the finally block can restore the environment for other tests.
            string alsaConfig = Environment.GetEnvironmentVariable("ALSA_CONFIG_PATH");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", config);
            try
            {
                // Queues a sound file that does not exist. Only its name is expected to turn up in
                // the log.
                NotifyIconHelper.AddAudioMessage(new IdValue { Value = Path.Combine(dir, "missing.wav") });
                EvroTecGlobalWinformConfig.PlayNewMessage();
                EvroTecGlobalWinformConfig.PlayOrderMessage();
                // Mono's SoundPlayer leaves its ALSA device open until the player is finalized, and the device writes
                // its file when closed; the player thread keeps its last player alive until it plays the next sound.
                EvroTecGlobalWinformConfig.PlayNewMessage();
                // With truncate false each opening of the device writes a new file: played.raw, played.raw.0001, ...
                Assert.True(Played(raw, "new_message.wav"));
                Assert.True(Played(raw + ".0001", "new_order.wav"));
                Assert.Contains("missing.wav", LogText());
            }
            finally
            {
                Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", alsaConfig);
                Directory.Delete(dir, true);
            }
        }

        private static bool Played(string raw, string wav)
        {
            // Skips the 44-byte header of a canonical PCM WAV file and compares the first 2000
            // bytes of sample data with what the device wrote.
            byte[] samples = File.ReadAllBytes(Path.Combine(EvroTecGlobalConfig.ResourcesFileAbsolutePath, "audio", wav)).Skip(44).Take(2000).ToArray();
            return TestUi.PumpUntil(() =>
            {
                // Collection is repeated on each poll because the player thread may let go of a
                // player only later. Waiting for finalizers is what closes its device.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                return File.Exists(raw) && File.ReadAllBytes(raw).Take(2000).SequenceEqual(samples);
            }, 10000);
        }
    }
}
