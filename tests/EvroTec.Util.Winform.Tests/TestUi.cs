using EvroTec.Util.Winform.Forms;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Tests
{
    /// <summary>
    /// Message pumping, modal-window closing, form registration and driving controls, shared by the tests.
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

        /// <summary>Shows controls on a form, so that their Load runs.</summary>
        public static Form Show(params Control[] controls)
        {
            Form form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Raises an event through the control's own protected On... method, as user input does.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static void Click(Control control, EventArgs e = null)
        {
            Raise(control, "OnClick", e ?? EventArgs.Empty);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }
    }
}
