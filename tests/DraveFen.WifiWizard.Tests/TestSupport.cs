using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DraveFen.WifiWizard;
using Xunit;

namespace DraveFen.WifiWizard.Tests
{
    /// <summary>
    /// Reaches the form's private members by name, as the form's own handlers use them.
    /// </summary>
    internal static class Reach
    {
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        internal static T Get<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            FieldInfo field = type.GetField(name, All);
            return (T)(field != null ? field.GetValue(target is Type ? null : target) : type.GetProperty(name, All).GetValue(target is Type ? null : target));
        }

        internal static void Set(object target, string name, object value)
        {
            Type type = target as Type ?? target.GetType();
            type.GetField(name, All).SetValue(target is Type ? null : target, value);
        }

        internal static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            foreach (MethodInfo method in type.GetMethods(All))
            {
                if (method.Name == name && method.GetParameters().Length == args.Length)
                {
                    return method.Invoke(target is Type ? null : target, args);
                }
            }
            throw new MissingMethodException(type.Name, name);
        }
    }

    /// <summary>
    /// A shown wizard window started with the given switches, on scratch copies of the sample device
    /// images and Wi-Fi profiles, closed again at the end.
    /// </summary>
    internal sealed class Wizard : IDisposable
    {
        internal static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

        internal readonly Mainform Form;
        internal readonly string Devices;
        internal readonly string Profiles;

        /// <summary>
        /// How many timer steps of this window run now, and whether new ones are skipped because
        /// the window closes.
        /// </summary>
        private int ticking;
        private int closing;

        internal Wizard(params string[] switches)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "wizard-test-" + Guid.NewGuid().ToString("N"));
            Devices = Path.Combine(scratch, "devices");
            Profiles = Path.Combine(scratch, "profiles");
            foreach (string folder in new[] { "devices", "profiles" })
            {
                Directory.CreateDirectory(Path.Combine(scratch, folder));
                foreach (string file in Directory.GetFiles(Path.Combine(Root, "stubs", folder)))
                {
                    File.Copy(file, Path.Combine(scratch, folder, Path.GetFileName(file)));
                }
            }
            Environment.SetEnvironmentVariable("DRAVEFEN_DEVICES", Devices);
            Environment.SetEnvironmentVariable("DRAVEFEN_WIFI_PROFILES", Profiles);
            Form = new Mainform(switches);
            // The timer that HandleShown makes runs each step through this count, so the test can
            // wait until no step (nor the Invoke calls it waits on) is left.
            TimerCallback step = Reach.Get<TimerCallback>(typeof(Mainform), "actionsCallback");
            Reach.Set(typeof(Mainform), "actionsCallback", new TimerCallback(state =>
            {
                Interlocked.Increment(ref ticking);
                try
                {
                    if (Interlocked.CompareExchange(ref closing, 0, 0) == 0)
                    {
                        step(state);
                    }
                }
                finally
                {
                    Interlocked.Decrement(ref ticking);
                }
            }));
            Form.Show();
            Pump(() => Mainform.ActionsTimer != null);
        }

        internal T Control<T>(string name)
        {
            return Reach.Get<T>(Form, name);
        }

        internal Telerik.WinControls.UI.RadWizard Steps
        {
            get { return Control<Telerik.WinControls.UI.RadWizard>("wizard"); }
        }

        internal string Page
        {
            get { return Steps.SelectedPage.Name; }
        }

        internal void GoTo(string page)
        {
            Steps.SelectedPage = Control<Telerik.WinControls.UI.WizardPage>(page);
        }

        /// <summary>
        /// Presses the wizard's Next (or Back) button.
        /// </summary>
        internal void Next()
        {
            Reach.Call(Steps, "OnNextClick", null, EventArgs.Empty);
        }

        internal void Back()
        {
            Reach.Call(Steps, "OnBackClick", null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the window's messages until the condition holds; fails after the time limit.
        /// </summary>
        internal static void Pump(Func<bool> condition, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// True while no timer step of this window runs.
        /// </summary>
        private bool Idle()
        {
            return Interlocked.CompareExchange(ref ticking, 0, 0) == 0;
        }

        /// <summary>
        /// Clicks the scan button of scanPage and waits until the scan and the whole timer step
        /// that finishes it end: that step clears hideOnClose before its last Invoke calls.
        /// </summary>
        internal void Scan()
        {
            GoTo("scanPage");
            Reach.Call(Form, "OnStartScan", null, EventArgs.Empty);
            Pump(() => !Reach.Get<bool>(typeof(Mainform), "hideOnClose") && Idle());
        }

        /// <summary>
        /// Skips the timer's further steps and lets the running one end before the window closes,
        /// so none of its Invoke calls is left for the next test's window.
        /// </summary>
        public void Dispose()
        {
            Interlocked.Exchange(ref closing, 1);
            Pump(Idle);
            Form.Close();
            Form.Dispose();
            Directory.Delete(Path.GetDirectoryName(Devices), true);
        }
    }

    /// <summary>
    /// The sign-in stand-in, running on http://localhost:52909/ (the -devservice address) while the
    /// tests of its collection run.
    /// </summary>
    public sealed class SignInService : IDisposable
    {
        private readonly Process process;

        public SignInService()
        {
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Wizard.Root, "stubs/SignInService/bin/Debug/net48/SignInService.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            process.StandardOutput.ReadLine();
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

    [CollectionDefinition("sign-in")]
    public class SignInCollection : ICollectionFixture<SignInService>
    {
    }
}
