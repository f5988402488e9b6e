/*
 * Drives Form1's About, Delete Voice, Copy Voice and Test handlers in-process, then checks the
 * message boxes they raise and the voice folders and settings left on disk. Each test starts from
 * a fresh home folder with voices made through Module1, so voices from one test do not reach the
 * next. TestUi clicks handlers by name, reads private fields and answers the modal boxes,
 * collecting the texts that the assertions inspect. WriteWav makes the recordings with a 44-byte
 * header that the Test playback reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EasyVCT.Tests
{
    /// <summary>About, Delete Voice, Copy Voice and Test, each through Form1's handler.</summary>
    public class DialogTests
    {
        /// <summary>
        /// Voices are created before the form is built, so its constructor finds them. FreshHome
        /// runs first so that voices from earlier tests are gone.
        /// </summary>
        static Form1 Open(params string[] voices)
        {
            TestUi.FreshHome();
            foreach (string v in voices)
                Module1.CreateVoice(v, "English");
            return new Form1();
        }

        static string VoiceName(Form1 form)
        {
            return (string)TestUi.Get(form, "mVoiceName");
        }

        /// <summary>A 44100 Hz 16-bit mono WAV of the given number of samples.</summary>
        static void WriteWav(string path, int samples)
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // This is the usual 44-byte header: the RIFF size is 36 plus the data bytes, the
                // byte rate 88200 is 44100 samples times 2 bytes, and the block align is 2. For
                // 4410 samples that gives 8820 data bytes (0.1 s) and a RIFF size of 8856.
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(44100); w.Write(88200);
                w.Write((short)2); w.Write((short)16); w.Write("data".ToCharArray()); w.Write(samples * 2);
                // The samples form a sawtooth from 0 to 9900 that repeats every 100 samples.
                for (int i = 0; i < samples; i++)
                    w.Write((short)(i % 100 * 100));
            }
        }

        [Fact]
        public void AboutShowsVersionAndLocale()
        {
            Form1 form = Open("V");
            CultureInfo culture = CultureInfo.CurrentUICulture;
            // The culture is switched only around the click and restored in finally, because
            // CurrentUICulture would otherwise carry over into later tests on the same thread.
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            List<string> seen;
            try
            {
                seen = TestUi.Pressing("OK", () => TestUi.Click(form, "aboutToolStripMenuItem_Click"));
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
            // Single also proves that exactly one message box was shown.
            Assert.Contains("v2.40", seen.Single());
            Assert.Contains("Locale: de-DE", seen[0]);
            form.Close();
        }

        [Fact]
        public void DeleteVoiceCancelKeepsDeleteRemovesAndMovesOn()
        {
            Form1 form = Open("A", "B");
            string shown = VoiceName(form);
            // Cancel must leave the folder in place, and the prompt names the voice that was shown
            // before the click.
            var seen = TestUi.Pressing("Cancel", () => TestUi.Click(form, "deleteVoiceToolStripMenuItem_Click"));
            Assert.Contains("Delete the '" + shown + "' voice?", seen.Single());
            Assert.True(Directory.Exists(TestUi.VoiceDir(shown)));
            // Form1 then selects the first voice in the list.
            string first = VoiceName(form), other = first == "A" ? "B" : "A";

            TestUi.Pressing("Delete", () => TestUi.Click(form, "deleteVoiceToolStripMenuItem_Click"));
            Assert.False(Directory.Exists(TestUi.VoiceDir(first)));
            Assert.Equal(other, VoiceName(form));

            TestUi.Pressing("Delete", () => TestUi.Click(form, "deleteVoiceToolStripMenuItem_Click"));
            Assert.False(Directory.Exists(TestUi.VoiceDir(other)));
            // Deleting the last remaining voice leaves nothing to choose, so the voice combo box
            // is disabled.
            Assert.False(((ComboBox)TestUi.Get(form, "mComboBoxVoiceName")).Enabled);
            form.Close();
        }

        [Fact]
        public void CopyVoiceRefusesIllegalAndExistingNamesThenCopies()
        {
            Form1 form = Open("A");
            WriteWav(TestUi.VoiceDir("A") + "turn_left.wav", 4410);
            Module1.AppendVoiceSetting("A", "turn_left", "<vc;7>");
            // x:y is refused for its colon and A because it already exists; only B succeeds, which
            // gives three message boxes in that order.
            var names = new Queue<string>(new[] { "x:y", "A", "B" });
            // Each name is typed and OK clicked once the message box for the previous one has
            // been answered.
            bool waiting = false;
            var seen = TestUi.Answering(f =>
            {
                if (!(f is CopyVoiceForm))
                {
                    waiting = false;
                    return TestUi.Press(f, "OK");
                }
                if (waiting)
                    return false;
                TestUi.All(f).OfType<TextBox>().First(t => !t.ReadOnly).Text = names.Dequeue();
                waiting = true;
                // The OK press is posted rather than done here. The callback then returns before
                // the dialog checks the name and shows its modal message box, which would
                // otherwise block inside the callback.
                f.BeginInvoke((Action)(() => TestUi.Press(f, "OK")));
                return names.Count == 0;
            }, () => TestUi.Click(form, "mCopyVoiceToolStripMenuItem_Click"));
            Assert.Contains("can not contain", seen[0]);
            Assert.Contains("already exists", seen[1]);
            Assert.Contains("Rename the copy of the 'A' voice.", seen[2]);
            // After the copy the form switches to the new voice, and the copy carries the
            // recording, the turn_left edit and a name setting of its own.
            Assert.Equal("B", VoiceName(form));
            Assert.True(File.Exists(TestUi.VoiceDir("B") + "turn_left.wav"));
            Assert.Equal("<vc;7>", Module1.GetVoiceSetting("B", "turn_left"));
            Assert.Equal("B", Module1.GetVoiceSetting("B", "name"));
            form.Close();
        }

        [Fact]
        public void TestNeedsAllPhrasesThenPlaysSentenceWithPauses()
        {
            Form1 form = Open("V");
            var seen = TestUi.Pressing("OK", () => TestUi.Click(form, "buttonTest_Click"));
            Assert.Contains("must be recorded before they can be tested", seen.Single());

            string dir = TestUi.VoiceDir("V"), speaker = Path.Combine(TestUi.Home, "speaker.pcm");
            // Every phrase gets a 1 s recording of 44100 samples, since Test refuses to play while
            // any phrase is missing.
            foreach (string file in (System.Collections.ArrayList)TestUi.Get(form, "mFileNameList"))
                WriteWav(dir + file + ".wav", 44100);
            WriteWav(dir + "turn_left.wav", 8820);
            // The first phrase keeps 0.25 s to 0.75 s of its 1 s recording.
            Module1.AppendVoiceSetting("V", "in_100_meters", "<tr;0.25;0.75>");
            // The expected speaker bytes are the 0.5 s kept of in_100_meters (22050 samples × 2 =
            // 44100), plus pause.wav without its 44-byte header, plus turn_left's 8820 samples × 2
            // = 17640.
            long expected = 22050 * 2 + (new FileInfo(dir + "pause.wav").Length - 44) + 8820 * 2;
            Environment.SetEnvironmentVariable("VS_STUB_SPEAKER_FILE", speaker);
            DateTime deadline = DateTime.Now.AddSeconds(20);
            try
            {
                seen = TestUi.Answering(f =>
                {
                    // The result box stays open until the speaker file holds all the expected
                    // bytes and the status label is cleared, or until the 20 s deadline. Only then
                    // is OK pressed, so the length assertion sees finished playback.
                    bool done = File.Exists(speaker) && new FileInfo(speaker).Length >= expected
                        && TestUi.Get(f, "mLabelStatus") is Label l && l.Text == "";
                    return (done || DateTime.Now > deadline) && TestUi.Press(f, "OK");
                }, () => TestUi.Click(form, "buttonTest_Click"));
            }
            finally
            {
                // The variable is cleared in finally because environment variables are
                // process-wide and would redirect playback in other tests.
                Environment.SetEnvironmentVariable("VS_STUB_SPEAKER_FILE", null);
            }
            Assert.Contains("In 100 meters turn left", seen.Single(), StringComparison.OrdinalIgnoreCase);
            Assert.Equal(expected, new FileInfo(speaker).Length);
            form.Close();
        }
    }
}
