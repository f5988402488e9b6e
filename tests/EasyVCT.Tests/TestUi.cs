using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EasyVCT.Tests
{
    /// <summary>
    /// Test helpers: a fresh user folder (HOME) per test, private members of the forms, and an
    /// answerer for the modal dialogs and message boxes the program opens.
    /// </summary>
    internal static class TestUi
    {
        internal static string Home;

        // Every dialog seen stays reachable: Mono's Windows Forms can throw while finalizing a
        // message box after its owner's fonts, which would end the test run.
        private static readonly List<Form> keptAlive = new List<Form>();

        /// <summary>Points HOME at a new empty folder and reloads paths and strings.</summary>
        internal static void FreshHome()
        {
            Home = Path.Combine(Path.GetTempPath(), "vstest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
            // Mono reads HOME once at start; the application-data folder follows XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            // Mono's file dialogs open in the Desktop folder on a new machine and stop at a
            // message box when it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            Module1.initPaths();
            Module1.nv_init();
            Module1.InitTextStrings();
        }

        internal static unsafe string VoiceDir(string voice)
        {
            return new string(Module1.getVoiceDirPath()) + voice + Path.DirectorySeparatorChar;
        }

        internal static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        internal static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
        }

        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>Calls a control event handler of the form (sender, EventArgs.Empty).</summary>
        internal static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>All text shown by a form and its child controls, joined.</summary>
        internal static string TextOf(Control control)
        {
            // Mono's message box draws its text itself and keeps it in a private field.
            FieldInfo message = control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            string text = message != null ? control.Text + "\n" + message.GetValue(control) : control.Text;
            return text + "\n" + string.Join("\n", control.Controls.Cast<Control>().Select(TextOf));
        }

        /// <summary>
        /// Runs action while every form that opens on top of the known ones is passed, once, to
        /// answer, which must close it (or leave it for the next tick by returning false). The
        /// texts of the forms seen are returned in order.
        /// </summary>
        internal static List<string> Answering(Func<Form, bool> answer, Action action)
        {
            var seen = new List<string>();
            var known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // Mono doesn't fire a timer again while its Tick runs, so each answer is posted to run
            // after the tick: a dialog it opens in turn is then still seen and answered.
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (known.Contains(f) || !f.Visible)
                        continue;
                    known.Add(f);
                    keptAlive.Add(f);
                    f.BeginInvoke((Action)(() =>
                    {
                        string text = TextOf(f);
                        if (answer(f))
                            seen.Add(text);
                        else
                            known.Remove(f);
                    }));
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>Closes every dialog that opens with the button whose text is given.</summary>
        internal static List<string> Pressing(string buttonText, Action action)
        {
            return Answering(f => Press(f, buttonText), action);
        }

        /// <summary>Clicks the visible button of the form with that text; false if none.</summary>
        internal static bool Press(Form form, string buttonText)
        {
            foreach (Button b in All(form).OfType<Button>())
            {
                if (b.Visible && b.Text == buttonText)
                {
                    b.PerformClick();
                    return true;
                }
            }
            return false;
        }

        internal static IEnumerable<Control> All(Control control)
        {
            foreach (Control c in control.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        /// <summary>Pumps the message loop for the given time.</summary>
        internal static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
