using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using LibSys;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigApp.Tests
{
    /// <summary>
    /// Runs a real Form1, shown as Program shows it, on a UI thread of its own, and drives it
    /// through its controls by name, pumping the message loop so that its timers run.
    /// </summary>
    static class Ui
    {
        // Mono's Windows Forms wants one UI thread: every test's form runs on this one.
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() =>
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                foreach (var action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static string Port => Environment.GetEnvironmentVariable("CONFIGAPP_PORT");
        public static string TransmitterLog => Environment.GetEnvironmentVariable("TRANSMITTER_LOG");

        public static void Run(Action<Form1> body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try
                {
                    // Each test starts as a new run of the program, with PSData's shared state fresh.
                    PSData.setup_sequence = 0;
                    PSData.HTTempAdjust = 1;
                    using (var form = new Form1())
                    {
                        form.Show();
                        Pump(100);
                        try { body(form); }
                        finally
                        {
                            var sw = form.Get<Button>("btnSwitch");
                            if (sw.Text == "Отключить") sw.PerformClick();
                            form.Close();
                        }
                    }
                }
                catch (Exception e) { error = e; }
                done.Set();
            });
            done.Wait();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Get<T>(this Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static string TextOf(this Form form, string name) => form.Get<Control>(name).Text;

        public static void Press(this Form form, string name) => form.Get<Button>(name).PerformClick();

        public static void Check(this Form form, string name) => form.Get<RadioButton>(name).PerformClick();

        /// <summary>
        /// Opens a tab as the user would: 0 the RTD tab, 1 the thermocouple tab.
        /// </summary>
        public static void Tab(this Form form, int index) => form.Get<TabControl>("tabControl").SelectedIndex = index;

        public static bool IsChecked(this Form form, string name) => form.Get<RadioButton>(name).Checked;

        public static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }

        public static bool PumpUntil(Func<bool> done, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(10);
            }
            return done();
        }

        /// <summary>
        /// Selects the stand-in's port and connects.
        /// </summary>
        public static void Connect(this Form form)
        {
            Assert.False(string.IsNullOrEmpty(Port), "run the tests inside stubs/with-device");
            form.Get<ComboBox>("cbSerial").SelectedItem = Port;
            form.Press("btnSwitch");
            Assert.Equal("Отключить", form.TextOf("btnSwitch"));
        }

        /// <summary>
        /// Hands bytes to the form as its serial port's receive handler does.
        /// </summary>
        public static void Receive(this Form1 form, params byte[] bytes)
        {
            typeof(Form1).GetMethod("updateReceiveTextMethod", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { bytes });
        }

        /// <summary>
        /// Runs action while a timer closes each message box that it opens; returns their texts.
        /// </summary>
        public static List<string> MessageBoxes(Action action)
        {
            var seen = new List<string>();
            var closer = new System.Windows.Forms.Timer { Interval = 50 };
            closer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                {
                    seen.Add(box.Text + ": " + string.Join(" ", StringFields(box)));
                    box.Close();
                }
            };
            closer.Start();
            try { action(); }
            finally { closer.Stop(); closer.Dispose(); }
            return seen;
        }

        static IEnumerable<string> StringFields(object o)
        {
            for (var t = o.GetType(); t != typeof(Form); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (f.FieldType == typeof(string) && f.GetValue(o) != null)
                        yield return (string)f.GetValue(o);
        }

        public static string[] TransmitterLines() => File.ReadAllLines(TransmitterLog);
    }
}
