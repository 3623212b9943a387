using EvroTec.Util.Winform.Forms;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Tests
{
    /// <summary>
    /// Message pumping, modal-window closing and form registration shared by the tests.
    /// </summary>
    internal static class TestUi
    {
        /// <summary>
        /// Runs the message loop until done() is true or the time is up.
        /// </summary>
        public static bool PumpUntil(Func<bool> done, int timeoutMs = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return done();
        }

        public static void Pump(int ms = 100)
        {
            PumpUntil(() => false, ms);
        }

        /// <summary>
        /// Hands the next modal window (MessageBox, ShowDialog, file dialog) to onShown once it is up;
        /// onShown must close it. Gives up after 10 s so that no run can hang.
        /// </summary>
        public static void WhenModalShown(Action<Form> onShown)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 100 };
            Stopwatch watch = Stopwatch.StartNew();
            timer.Tick += (sender, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(p => p.Modal && p.Visible);
                if (modal != null || watch.ElapsedMilliseconds > 10000)
                {
                    timer.Dispose();
                    modal?.BeginInvoke(new Action(() => onShown(modal)));
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Registers form types as GlobalFormConfig does for the entry assembly (the test host has none).
        /// </summary>
        public static void Register(params Type[] formTypes)
        {
            foreach (Type type in formTypes)
            {
                if (!GlobalFormConfig.AssemblyList.Contains(type.Assembly))
                {
                    GlobalFormConfig.AssemblyList.Add(type.Assembly);
                }
                GlobalFormConfig.FormList[type.FullName] = null;
            }
        }
    }
}
