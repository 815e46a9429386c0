using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SecureRadar.Tests
{
    /// <summary>
    /// One UI thread with a message loop for every test: forms are made and used on it.
    /// </summary>
    static class Ui
    {
        static Control invoker;

        static Ui()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Control control = null;
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    control = new Control();
                    IntPtr handle = control.Handle;
                }
                catch (Exception e)
                {
                    error = e;
                }
                ready.Set();
                if (error == null)
                {
                    Application.Run();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            if (error != null)
            {
                throw error;
            }
            invoker = control;
            // The windows are closed and the loop ended before the test domain unloads, so that no
            // finalizer meets a half-painted window.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Run(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    f.Dispose();
                }
                Application.ExitThread();
            });
        }

        public static T Run<T>(Func<T> f)
        {
            return (T)invoker.Invoke(f);
        }

        public static void Run(Action a)
        {
            invoker.Invoke(a);
        }

        /// <summary>
        /// Starts a (possibly modal) action on the UI thread without waiting for it.
        /// </summary>
        public static void Begin(Action a)
        {
            invoker.BeginInvoke(a);
        }

        /// <summary>
        /// Waits until cond holds on the UI thread, letting the loop run meanwhile.
        /// </summary>
        public static bool WaitFor(Func<bool> cond, int ms = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                if (Run(cond))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>
        /// Waits for a modal dialog (a message box too), lets act fill it in, returns its texts.
        /// </summary>
        public static string Dialog(Action<Form> act = null, int ms = 8000)
        {
            Form dlg = null;
            Assert.True(WaitFor(() => (dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible)) != null, ms), "no dialog");
            return Run(() =>
            {
                string text = dlg.Text + "|" + string.Join("|", All(dlg).Select(c => c.Text));
                // Mono's message box draws its text itself: it is in a field, not a control.
                if (dlg.GetType().Name == "MessageBoxForm")
                {
                    text += "|" + Reflect.Get<string>(dlg, "msgbox_text");
                }
                if (act != null)
                {
                    act(dlg);
                }
                return text;
            });
        }

        /// <summary>
        /// Answers the next dialog by clicking the button with one of the given texts.
        /// </summary>
        public static string Click(params string[] buttons)
        {
            return Dialog(f => All(f).OfType<Button>().First(b => buttons.Contains(b.Text)).PerformClick());
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grand in All(child))
                {
                    yield return grand;
                }
            }
        }
    }

    static class Reflect
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                {
                    return (T)f.GetValue(target);
                }
                PropertyInfo p = t.GetProperty(name, Any);
                if (p != null)
                {
                    return (T)p.GetValue(target);
                }
            }
            throw new MissingMemberException(name);
        }

        public static void Set(object o, string name, object value)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return;
                }
                PropertyInfo p = t.GetProperty(name, Any);
                if (p != null)
                {
                    p.SetValue(target, value);
                    return;
                }
            }
            throw new MissingMemberException(name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            MethodInfo m = t.GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(o is Type ? null : o, args);
        }

        /// <summary>
        /// Runs a Form1 event handler on the UI thread the way its control would.
        /// </summary>
        public static void Handler(object form, string name)
        {
            MethodInfo m = form.GetType().GetMethod(name, Any);
            object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { form, Arg(m.GetParameters()[1].ParameterType) };
            m.Invoke(form, args);
        }

        static object Arg(Type t)
        {
            if (t == typeof(MouseEventArgs))
            {
                return new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0);
            }
            if (t == typeof(DevExpress.XtraBars.ItemClickEventArgs))
            {
                return new DevExpress.XtraBars.ItemClickEventArgs(null);
            }
            return EventArgs.Empty;
        }
    }

    /// <summary>
    /// The program's settings, reset for each test, and its files next to the program.
    /// </summary>
    static class App
    {
        public static readonly Type SettingsType = typeof(Form1).Assembly.GetType("SecureRadar.Properties.Settings");
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        public static object Settings
        {
            get { return Reflect.Get<object>(SettingsType, "Default"); }
        }

        public static void Setting(string name, object value)
        {
            Reflect.Set(Settings, name, value);
        }

        public static T Setting<T>(string name)
        {
            return Reflect.Get<T>(Settings, name);
        }

        /// <summary>
        /// Fresh settings and no saved zones or layout, then the main window as Program.Main makes it.
        /// </summary>
        public static Form1 Start(Action beforeStart = null)
        {
            Ui.Run(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    f.Close();
                }
                Reflect.Call(Settings, "Reset");
                Reflect.Call(typeof(BLL.Authority.BLL_authority), "SetAuthority", BLL.Authority.PermissionLevel.普通模式);
            });
            File.Delete(Path.Combine(Dir, "AlarmZone.dat"));
            File.Delete(Path.Combine(Dir, "RadarZoneInfo.json"));
            if (beforeStart != null)
            {
                beforeStart();
            }
            return Restart();
        }

        /// <summary>
        /// A new main window over the files and settings as they are now.
        /// </summary>
        public static Form1 Restart()
        {
            return Ui.Run(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    f.Close();
                }
                Form1 form = new Form1();
                form.Show();
                Application.DoEvents();
                return form;
            });
        }
    }

    /// <summary>
    /// The radar stand-in (stubs/RadarSim) on a free loopback port.
    /// </summary>
    sealed class Radar : IDisposable
    {
        public readonly int Port;
        readonly Process process;
        readonly System.Text.StringBuilder output = new System.Text.StringBuilder();

        /// <summary>
        /// On the given port (a stopped radar started again), or on a free one.
        /// </summary>
        public Radar(int port = 0)
        {
            Port = port == 0 ? FreePort() : port;
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(App.Dir, "RadarSim.exe") + "\" " + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            process.OutputDataReceived += (s, e) =>
            {
                lock (output)
                {
                    output.AppendLine(e.Data);
                }
            };
            process.BeginOutputReadLine();
            Thread.Sleep(1500);
        }

        /// <summary>
        /// What the stand-in has printed so far: a line per command it handled.
        /// </summary>
        public string Output
        {
            get
            {
                lock (output)
                {
                    return output.ToString();
                }
            }
        }

        public static int FreePort()
        {
            using (UdpClient u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                return ((IPEndPoint)u.Client.LocalEndPoint).Port;
            }
        }

        /// <summary>
        /// Points the program's link settings at this radar and a free local port.
        /// </summary>
        public void Configure()
        {
            App.Setting("Radar_IP", "127.0.0.1");
            App.Setting("Radar_Port", Port);
            App.Setting("Local_IP", "127.0.0.1");
            App.Setting("Local_Port", FreePort());
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.WaitForExit();
        }
    }
}
