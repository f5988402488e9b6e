/*
 * Covers start-up and voice management. One test launches the built program under mono on a
 * private Xvfb display and drives it with xdotool; the rest build Form1 and NewVoiceForm
 * in-process on fresh home folders and answer their dialogs through TestUi. Voices are made
 * through Module1.CreateVoice. The saved last voice name, window bounds and text strings are
 * reloaded with nv_init and InitTextStrings to show what a later start would see. Tests that move
 * the template folder, change the UI culture or add a translation file undo it in finally, so
 * later tests find the usual setup.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EasyVCT.Tests
{
    /// <summary>Start, New Voice, choosing a voice, saved settings and translations.</summary>
    public class StartTests
    {
        /// <summary>
        /// Set by the start test from Xvfb's output and read by Run, so the helper processes reach
        /// the same private display.
        /// </summary>
        private static string display;

        private static string Run(string program, string args)
        {
            var info = new ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["DISPLAY"] = display;
            var p = Process.Start(info);
            // Standard output is read to the end before waiting, so a full pipe cannot stall the
            // child. The trimmed text is xdotool's window ids, or empty.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        [Fact]
        public void ProgramStartsWithTheNewVoiceDialogAndExitSavesTheVoice()
        {
            string home = Path.Combine(Path.GetTempPath(), "vsstart-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            // A display of its own, so that no window of the tests' own is found.
            Process xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1280x1024x24 -nolisten tcp") { UseShellExecute = false, RedirectStandardOutput = true });
            display = ":" + xvfb.StandardOutput.ReadLine();
            var info = new ProcessStartInfo("mono", "\"" + typeof(Module1).Assembly.Location + "\"") { UseShellExecute = false };
            info.EnvironmentVariables["HOME"] = home;
            // With XDG_CONFIG_HOME removed, the program's settings land under the temporary HOME's
            // .config folder, which the asserts read.
            info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["DISPLAY"] = display;
            Process program = Process.Start(info);
            try
            {
                // timeout caps xdotool's waiting search at 30 s, and only the first matching
                // window id is kept.
                string dialog = Run("timeout", "30 xdotool search --sync --name \"Create New Voice\"").Split('\n')[0];
                Thread.Sleep(500);
                Run("xdotool", "windowfocus --sync " + dialog + " type --delay 20 Bob");
                Run("xdotool", "key --window " + dialog + " Return");
                string main = Run("timeout", "30 xdotool search --sync --name \"Dorleren Voice Studio\"").Split('\n')[0];
                Thread.Sleep(500);
                // ctrl+x closes the program; exit code 0, the saved Bob.vxml and the last_name
                // entry show it saved on the way out.
                Run("xdotool", "windowfocus --sync " + main + " key ctrl+x");
                Assert.True(program.WaitForExit(30000));
                Assert.Equal(0, program.ExitCode);
                string user = Path.Combine(home, ".config", "Voice Studio");
                Assert.True(File.Exists(Path.Combine(user, "voices", "Bob", "Bob.vxml")));
                Assert.Contains("<last_name>Bob</last_name>", File.ReadAllText(Path.Combine(user, "settings.txt")));
            }
            finally
            {
                // Kills both processes when an assert fails, so neither the program nor the
                // display outlives the test.
                if (!program.HasExited)
                    program.Kill();
                xvfb.Kill();
            }
        }

        [Fact]
        public unsafe void NewVoiceRefusesEmptyIllegalAndExistingNames()
        {
            TestUi.FreshHome();
            Module1.CreateVoice("Anna", "English");
            Form1 form = new Form1();
            // An empty name, a name with a slash and an existing name must each be refused before
            // Carlos is accepted; Español is chosen on every attempt.
            string[] names = { "", "a/b", "Anna", "Carlos" };
            int next = 0;
            var seen = TestUi.Answering(f =>
            {
                if (f is NewVoiceForm)
                {
                    TestUi.All(f).OfType<TextBox>().First(t => !t.ReadOnly).Text = names[next];
                    TestUi.All(f).OfType<ComboBox>().First().SelectedItem = "Español";
                    next++;
                    TestUi.Press(f, "OK");
                    return next == names.Length;
                }
                return TestUi.Press(f, "OK");
            }, () => TestUi.Click(form, "newVoiceToolStripMenuItem_Click"));
            Assert.Contains(seen, s => s.Contains("can not contain"));
            Assert.Contains(seen, s => s.Contains("already exists"));
            Assert.Equal("Carlos", ((ComboBox)TestUi.Get(form, "mComboBoxVoiceName")).Text);
            Assert.Equal("Español", ((Label)TestUi.Get(form, "mLabelVoiceLanguage")).Text);
            // The phrase list comes from the Spanish template.
            Assert.Equal("En 100 metros", ((ListBox)TestUi.Get(form, "mListBoxPhrases")).Items[0]);
            form.Close();

            // With no templates the dialog still opens, and OK with a name but no language waits.
            string vxml = new string(Module1.getVxmlDirPath()), hidden = vxml.TrimEnd('/') + ".hidden";
            // The template folder is moved aside and replaced by an empty one. TrimEnd removes a
            // trailing slash so that .hidden names a sibling folder rather than one inside it.
            Directory.Move(vxml, hidden);
            Directory.CreateDirectory(vxml);
            try
            {
                var dialog = new NewVoiceForm();
                TestUi.All(dialog).OfType<TextBox>().First(t => !t.ReadOnly).Text = "Dora";
                TestUi.Click(dialog, "buttonStart_Click");
                // With no templates no language can be chosen, so Start leaves mSuccess false.
                Assert.False((bool)TestUi.Get(dialog, "mSuccess"));
                dialog.Dispose();
            }
            finally
            {
                Directory.Delete(vxml);
                Directory.Move(hidden, vxml);
            }
        }

        [Fact]
        public void ChoosingAVoiceLoadsItsPhrases()
        {
            TestUi.FreshHome();
            Module1.CreateVoice("Anna", "English");
            Module1.CreateVoice("Carlos", "Español");
            Form1 form = new Form1();
            var combo = (ComboBox)TestUi.Get(form, "mComboBoxVoiceName");
            combo.SelectedItem = "Carlos";
            // Setting SelectedItem alone raises no committed event, so the handler is called to
            // load the chosen voice.
            TestUi.Click(form, "comboBoxVoiceName_SelectionChangeCommitted");
            Assert.Equal("Carlos", TestUi.Get(form, "mVoiceName"));
            Assert.Equal("Español", ((Label)TestUi.Get(form, "mLabelVoiceLanguage")).Text);
            Assert.Equal("Gire a la izquierda", ((ListBox)TestUi.Get(form, "mListBoxPhrases")).Items[1]);
            form.Close();
        }

        [Fact]
        public void CreatingAVoiceAgainRewritesItsTemplateAndInfo()
        {
            TestUi.FreshHome();
            Module1.CreateVoice("Anna", "Español");
            Module1.AppendVoiceSetting("Anna", "ha_llegado", "<vc;7><tr;0.1;0.2>");
            Module1.CreateVoice("Anna", "English");
            string vxml = File.ReadAllText(TestUi.VoiceDir("Anna") + "Anna.vxml");
            // Equal first and last positions mean the closing tag occurs once, so recreating the
            // voice replaced the template rather than appending to it.
            Assert.Equal(vxml.IndexOf("</vxml>"), vxml.LastIndexOf("</vxml>"));
            Assert.DoesNotContain("<vc;7>", File.ReadAllText(TestUi.VoiceDir("Anna") + "Anna_info.txt"));
        }

        [Fact]
        public void ClosingSavesSizePlaceAndVoiceForTheNextStart()
        {
            TestUi.FreshHome();
            Module1.CreateVoice("Anna", "English");
            Module1.CreateVoice("Bob", "English");
            Form1 form = new Form1();
            var combo = (ComboBox)TestUi.Get(form, "mComboBoxVoiceName");
            combo.SelectedItem = "Bob";
            TestUi.Click(form, "comboBoxVoiceName_SelectionChangeCommitted");
            form.Bounds = new Rectangle(40, 50, 900, 600);
            form.Close();
            // nv_init reloads the saved settings, so the second Form1 sees what a new start would.
            Module1.nv_init();
            form = new Form1();
            Assert.Equal("Bob", TestUi.Get(form, "mVoiceName"));
            Assert.Equal(new Rectangle(40, 50, 900, 600), form.Bounds);
            form.Close();
        }

        [Fact]
        public void ACorruptTemplateIsReportedAndForgotten()
        {
            TestUi.FreshHome();
            Module1.CreateVoice("Anna", "English");
            Module1.CreateVoice("Bob", "English");
            File.WriteAllText(TestUi.VoiceDir("Anna") + "Anna.vxml", "<vxml><phrase>");
            Module1.nv_set_last_name("Anna");
            Module1.nv_save();
            Form1 form = null;
            // The callback presses OK, or Cancel when no OK press succeeds.
            var seen = TestUi.Answering(f => TestUi.Press(f, "OK") || TestUi.Press(f, "Cancel"), () => form = new Form1());
            Assert.Contains(seen, s => s.Contains("template is corrupt"));
            // The next voice that loads is set up as if chosen: its first phrase is selected.
            Assert.Equal("Bob", TestUi.Get(form, "mVoiceName"));
            Assert.Equal(0, ((ListBox)TestUi.Get(form, "mListBoxPhrases")).SelectedIndex);
            // After reloading, the last name is empty, so the corrupt voice is no longer the saved
            // choice.
            Module1.nv_init();
            Assert.Equal("", Module1.nv_get_last_name());
            form.Close();
        }

        [Fact]
        public unsafe void ATranslationFileOverlaysTheEnglishStrings()
        {
            TestUi.FreshHome();
            string loc = new string(Module1.getLocDirPath());
            Directory.CreateDirectory(loc);
            // Each line holds a key and its text separated by a tab. An unknown key and a blank
            // line are included, and the escaped \n in TXT_TRIM_HELP must become a real line
            // break.
            File.WriteAllText(loc + "de.txt", "TXT_RECORD\tAufnehmen\nTXT_NOT_A_KEY\tx\n\nTXT_TRIM_HELP\tZeile eins\\nZeile zwei\n");
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                Module1.CreateVoice("Anna", "English");
                Form1 form = new Form1();
                Assert.Equal("Aufnehmen", ((Button)TestUi.Get(form, "mButtonRecord")).Text);
                Assert.Equal("Zeile eins\nZeile zwei", Module1.GetString("TXT_TRIM_HELP"));
                // The unknown key yields an empty string, and TXT_PLAY, which has no translation,
                // keeps its English text.
                Assert.Equal("", Module1.GetString("TXT_NOT_A_KEY"));
                Assert.Equal("Play", Module1.GetString("TXT_PLAY"));
                form.Close();
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
                File.Delete(loc + "de.txt");
                // InitTextStrings reloads the strings after the file is deleted, so later tests
                // see English again.
                Module1.InitTextStrings();
            }
        }
    }
}
