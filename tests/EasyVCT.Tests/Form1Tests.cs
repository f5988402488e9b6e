/*
 * Exercises the main window's phrase editing by calling Form1's private handlers and reading its
 * private fields through TestUi. Audio input and output go through files named by the
 * VS_STUB_MIC_WAV and VS_STUB_SPEAKER_FILE environment variables. Tone writes 16-bit PCM WAV files
 * that serve as recordings, imports or microphone input, and Recorded copies one over a phrase
 * file and reselects the phrase so the form loads it. Assertions check the per-phrase edit string
 * kept in the voice settings, such as <vc;n> and <tr;a;b>, as well as the sample buffer, the WAV
 * headers written to disk and coloured pixels in the waveform image. Until polls, pumping
 * messages, while the timer-driven playback runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EasyVCT.Tests
{
    /// <summary>
    /// The phrase jobs of the main window (choose, record, play, trim, volume, undo, import),
    /// through Form1's own handlers, with the audio stand-in fed WAV files made here.
    /// </summary>
    public class Form1Tests
    {
        static Form1 Open()
        {
            TestUi.FreshHome();
            // Both variables are cleared first because they are process-wide and a previous test
            // may have left them set.
            Environment.SetEnvironmentVariable("VS_STUB_MIC_WAV", null);
            Environment.SetEnvironmentVariable("VS_STUB_SPEAKER_FILE", null);
            Module1.CreateVoice("V", "English");
            // The last voice name outlives FreshHome; V must open directly (SetVoice's own path).
            Module1.nv_set_last_name("V");
            return new Form1();
        }

        /// <summary>A 440 Hz 16-bit PCM tone in the test's home folder.</summary>
        static string Tone(string name, double seconds, int rate, int channels, int amplitude)
        {
            string path = Path.Combine(TestUi.Home, name);
            // frames counts sample instants, and bytes counts every channel at 2 bytes each. So
            // 0.5 s at 44100 Hz mono is 22050 frames and 44100 bytes.
            int frames = (int)(seconds * rate);
            int bytes = frames * channels * 2;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                w.Write(36 + bytes);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16);
                w.Write((short)1);
                w.Write((short)channels);
                w.Write(rate);
                w.Write(rate * channels * 2);
                w.Write((short)(channels * 2));
                w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(bytes);
                for (int i = 0; i < frames * channels; i++)
                    w.Write((short)(amplitude * Math.Sin(2 * Math.PI * 440 * (i / channels) / rate)));
            }
            return path;
        }

        /// <summary>Makes phrase index recorded with a half-second tone and selects it.</summary>
        static void Recorded(Form1 form, int index, int amplitude)
        {
            File.Copy(Tone("p.wav", 0.5, 44100, 1, amplitude), PhraseWav(form, index), true);
            // Clearing the selection first makes the next assignment a real change. The list then
            // raises its selection event even if this phrase was already selected, and the form
            // reloads the file.
            List(form).SelectedIndex = -1;
            List(form).SelectedIndex = index;
        }

        static string FileName(Form1 form, int index)
        {
            return ((System.Collections.ArrayList)TestUi.Get(form, "mFileNameList"))[index].ToString();
        }

        static string PhraseWav(Form1 form, int index)
        {
            return TestUi.VoiceDir("V") + FileName(form, index) + ".wav";
        }

        static ListBox List(Form1 form) { return (ListBox)TestUi.Get(form, "mListBoxPhrases"); }
        static PictureBox Wave(Form1 form) { return (PictureBox)TestUi.Get(form, "mPictureBoxWaveForm"); }
        static int Samples(Form1 form) { return (int)TestUi.Get(form, "mNumberOfSamples"); }
        static string Edits(Form1 form, int index) { return Module1.GetVoiceSetting("V", FileName(form, index)); }
        static string Text(Form1 form, string button) { return ((Button)TestUi.Get(form, button)).Text; }

        /// <summary>Pixels of that colour in the waveform panel's image, in the given columns.</summary>
        static int Pixels(Form1 form, Color color, params int[] columns)
        {
            var image = (Bitmap)Wave(form).Image;
            // With no columns given, every column of the image is counted.
            if (columns.Length == 0)
                columns = Enumerable.Range(0, image.Width).ToArray();
            int n = 0;
            foreach (int x in columns)
                for (int y = 0; y < image.Height; y++)
                    if (image.GetPixel(x, y).ToArgb() == color.ToArgb())
                        n++;
            return n;
        }

        /// <summary>Largest sample magnitude of the WAV image after its 44-byte header.</summary>
        static int Peak(byte[] wav)
        {
            int peak = 0;
            // Offset 40 holds the data size in the 44-byte header, and the loop steps through
            // 16-bit samples from offset 44. A 22050-sample mono file therefore takes 22050 reads.
            for (int i = 44; i < 44 + BitConverter.ToInt32(wav, 40); i += 2)
                peak = Math.Max(peak, Math.Abs((int)BitConverter.ToInt16(wav, i)));
            return peak;
        }

        static void Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            // Messages are pumped in 20 ms steps so the form's timers can run, for at most 10 s.
            // The final assert turns a timeout into a failure.
            while (!condition() && DateTime.Now < end)
                TestUi.Pump(20);
            Assert.True(condition());
        }

        [Fact]
        public void ChoosingAPhraseDrawsItsRecordingOrTheRecordTip()
        {
            Form1 form = Open();
            Module1.SetVoiceSetting("V", FileName(form, 1), "<vc;7>");
            Recorded(form, 1, 10000);
            // 0.5 s at 44100 Hz gives 22050 samples, and the <vc;7> edit set before selection
            // shows up as volume 7.
            Assert.Equal(22050, Samples(form));
            Assert.Equal(0.5, (double)TestUi.Get(form, "mAudioLength"), 3);
            Assert.Equal(7, ((TrackBar)TestUi.Get(form, "mTrackBarVolume")).Value);
            Assert.True(Pixels(form, Color.LightGreen) > 1000);

            // Phrase 0 has no recording, so no waveform is drawn; the white pixels come from the
            // record tip drawn instead.
            List(form).SelectedIndex = 0;
            Assert.Equal(0, Pixels(form, Color.LightGreen));
            Assert.True(Pixels(form, Color.White) > 50);
            form.Close();
        }

        [Fact]
        public void RecordingWritesThePhraseClearsItsEditsAndWarnsWhenSilent()
        {
            Form1 form = Open();
            // A 3 s tone at amplitude 10000 is the microphone input. It is loud enough that no
            // low-volume warning is expected, so seen must be empty.
            Environment.SetEnvironmentVariable("VS_STUB_MIC_WAV", Tone("mic.wav", 3, 44100, 1, 10000));
            Module1.SetVoiceSetting("V", FileName(form, 0), "<vc;7>");
            var seen = TestUi.Pressing("OK", () =>
            {
                TestUi.Click(form, "buttonRecord_Click");
                Assert.Equal(Module1.GetString("TXT_STOP"), Text(form, "mButtonRecord"));
                Assert.True(((Timer)TestUi.Get(form, "mTimerVUMeter")).Enabled);
                Assert.True(((Timer)TestUi.Get(form, "mTimerRecording")).Enabled);
                TestUi.Pump(300);
                // Space stops the recording through the key handler after 300 ms of pumping.
                TestUi.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.Space));
            });
            Assert.Empty(seen);
            Assert.Equal(Module1.GetString("TXT_RECORD"), Text(form, "mButtonRecord"));
            // Recording over a phrase drops its earlier <vc;7> edit.
            Assert.Equal("", Edits(form, 0));
            byte[] wav = File.ReadAllBytes(PhraseWav(form, 0));
            // Offset 24 holds the sample rate and offset 40 the data size. More than 10000 data
            // bytes and a peak near the tone's 10000 show that real audio was written.
            Assert.Equal(44100, BitConverter.ToInt32(wav, 24));
            Assert.True(BitConverter.ToInt32(wav, 40) > 10000);
            Assert.True(Peak(wav) > 9000);
            Assert.True(Pixels(form, Color.LightGreen) > 1000);

            // Silence, started by a real Space key on the focused Record button and stopped by
            // the 10 s timer.
            Environment.SetEnvironmentVariable("VS_STUB_MIC_WAV", null);
            List(form).SelectedIndex = 1;
            ((Button)TestUi.Get(form, "mButtonRecord")).Focus();
            seen = TestUi.Pressing("OK", () =>
            {
                // xdotool sends a real key to the window, so recording starts through the focused
                // button's own Space handling rather than through a direct call.
                System.Diagnostics.Process.Start("xdotool", "windowfocus --sync " + form.Handle + " key space").WaitForExit();
                TestUi.Pump(500);
                Assert.True((bool)TestUi.Get(form, "mRecording"));
                // Invoking the recording timer's tick ends the recording as the 10 s limit would,
                // and the silent result raises the low-volume warning.
                TestUi.Click(form, "timerRecording_Tick");
            });
            Assert.Contains(Module1.GetString("TXT_AUDIO_VOLUME_LOW_WARNING"), seen.Single());
            Assert.False((bool)TestUi.Get(form, "mRecording"));
            Assert.True(File.Exists(PhraseWav(form, 1)));
            form.Close();
        }

        [Fact]
        public void PlayMovesTheCursorAndStopsAtTheEndOrByStop()
        {
            Form1 form = Open();
            string speaker = Path.Combine(TestUi.Home, "speaker.pcm");
            Environment.SetEnvironmentVariable("VS_STUB_SPEAKER_FILE", speaker);
            // With nothing recorded, Play only shows a message.
            var seen = TestUi.Pressing("OK", () => TestUi.Click(form, "buttonPlay_Click"));
            Assert.Contains(Module1.GetString("TXT_PHRASE_MUST_BE_RECORDED_FIRST"), seen.Single());

            Recorded(form, 1, 10000);
            var cursor = (PictureBox)TestUi.Get(form, "mPictureBoxPlaybackProgress");
            TestUi.Click(form, "buttonPlay_Click");
            Assert.Equal(Module1.GetString("TXT_STOP"), Text(form, "mButtonPlay"));
            // During the 0.5 s playback the cursor must pass a third of the waveform width before
            // the button returns to Play.
            Until(() => cursor.Visible && cursor.Left > Wave(form).Left + Wave(form).Width / 3);
            Until(() => Text(form, "mButtonPlay") == Module1.GetString("TXT_PLAY"));
            Assert.False(cursor.Visible);
            // The speaker file receives the raw samples: 22050 × 2 = 44100 bytes, the whole
            // recording.
            Assert.Equal(22050 * 2, new FileInfo(speaker).Length);

            TestUi.Click(form, "buttonPlay_Click");
            Until(() => cursor.Visible && cursor.Left > Wave(form).Left);
            // Clicking Play again while playing stops it at once, so the playback state, the
            // button text and the progress timer are checked right after the click.
            TestUi.Click(form, "buttonPlay_Click");
            Assert.False(Module1.EasyVCT_AudioPlaying());
            Assert.Equal(Module1.GetString("TXT_PLAY"), Text(form, "mButtonPlay"));
            Assert.False(((Timer)TestUi.Get(form, "mTimerPlaybackProgress")).Enabled);
            form.Close();
        }

        [Fact]
        public void TrimKeepsThePartBetweenTheMarkers()
        {
            Form1 form = Open();
            Recorded(form, 1, 10000);
            // Resizing keeps unset markers unset.
            form.Width -= 100;
            TestUi.Click(form, "Form1_ResizeEnd");
            var seen = TestUi.Pressing("OK", () => TestUi.Click(form, "buttonTrimToMarkers_Click"));
            Assert.Contains(Module1.GetString("TXT_SELECT_TRIM_BOUNDS"), seen.Single());
            Assert.Contains(Module1.GetString("TXT_TRIM_HELP"), seen.Single());

            int width = Wave(form).Width;
            // The right marker is placed first. The assert on mFirstMarkerX then shows the form
            // orders the markers, making the first one the left one at width / 4.
            foreach (int x in new[] { width * 3 / 4, width / 4 })
            {
                // The mouse is moved to the same point as the event's coordinates, so both agree.
                Cursor.Position = Wave(form).PointToScreen(new Point(x, 20));
                TestUi.Call(form, "pictureBoxWaveForm_MouseUp", Wave(form), new MouseEventArgs(MouseButtons.Left, 1, x, 20, 0));
            }
            Assert.Equal(width / 4, (int)TestUi.Get(form, "mFirstMarkerX"));
            // Each marker must draw a red line of at least height - 1 pixels in its own column.
            Assert.True(Pixels(form, Color.Red, width / 4, width * 3 / 4) >= 2 * (Wave(form).Height - 1));

            TestUi.Click(form, "buttonTrimToMarkers_Click");
            // A quarter and three quarters of 0.5 s give 0.125 s and 0.375 s. Trimming keeps 0.25
            // s, about 11025 samples, and resets the markers to -1.
            Assert.Matches(@"^<tr;0\.12\d*;0\.37\d*>$", Edits(form, 1));
            Assert.InRange(Samples(form), 10500, 11500);
            Assert.Equal(-1, (int)TestUi.Get(form, "mSecondMarkerX"));
            form.Close();
        }

        [Fact]
        public void VolumeScalesTheAudioAndUndoRestoresTheRecording()
        {
            Form1 form = Open();
            // Amplitude 8000 at the default volume of 5; moving the slider to 10 doubles the peak
            // to about 16000.
            Recorded(form, 1, 8000);
            // The buffer array is fetched once and checked again after undo, so the test expects
            // the form to rewrite this same array.
            byte[] buffer = (byte[])TestUi.Get(form, "mAudioBuffer");
            var slider = (TrackBar)TestUi.Get(form, "mTrackBarVolume");
            slider.Value = 10;
            TestUi.Call(form, "trackBarVolume_MouseUp", slider, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal("<vc;10>", Edits(form, 1));
            Assert.InRange(Peak(buffer), 15900, 16100);

            TestUi.Click(form, "buttonUndo_Click");
            Assert.Equal("", Edits(form, 1));
            Assert.Equal(5, slider.Value);
            // Take limits the comparison to the recording's 22050 × 2 data bytes.
            Assert.Equal(File.ReadAllBytes(PhraseWav(form, 1)).Skip(44), buffer.Skip(44).Take(22050 * 2));
            form.Close();
        }

        [Fact]
        public void ImportTakesAPcmWavAndRefusesLongOrOtherFiles()
        {
            Form1 form = Open();
            Func<string, string> import = path => string.Join("\n", TestUi.Answering(f =>
            {
                // Message boxes are answered with OK. The file dialog gets the path typed into its
                // empty plain ComboBox and then Open.
                if (f.GetType().Name != "DialogForm")
                    return TestUi.Press(f, "OK");
                f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = path;
                return TestUi.Press(f, "Open");
            }, () => TestUi.Click(form, "toolStripMenuItemImportFile_Click")));

            import(Tone("stereo.wav", 1, 22050, 2, 10000));
            byte[] wav = File.ReadAllBytes(PhraseWav(form, 0));
            Assert.Equal(new object[] { 1, 44100, 16 }, new object[] { (int)BitConverter.ToInt16(wav, 22), BitConverter.ToInt32(wav, 24), (int)BitConverter.ToInt16(wav, 34) });
            Assert.InRange(BitConverter.ToInt32(wav, 40), 88000, 88400);

            // 22 s at 44100 Hz is refused as too long, and a text file is refused as an
            // unsupported format.
            Assert.Contains(Module1.GetString("TXT_AUDIO_EXCEEDS_MAXIMUM_LENGTH"), import(Tone("long.wav", 22, 44100, 1, 10000)));
            File.WriteAllText(Path.Combine(TestUi.Home, "text.wav"), "not a wav file, only some text that is long enough for a header");
            Assert.Contains(Module1.GetString("TXT_AUDIO_FORMAT_NOT_SUPPORTED"), import(Path.Combine(TestUi.Home, "text.wav")));
            form.Close();
        }
    }
}
