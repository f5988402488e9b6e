/*
 * Drives Form1's delivery commands end to end and checks the files they leave. RecordedVoice
 * creates voice V, loads its template and writes a 0.25 s tone for every phrase file before
 * opening the window. SaveAs and Send answer the dialogs a handler opens through TestUi.Answering,
 * and Entries parses the .vpm layout so tests can compare payloads. Environment variables point
 * the device folder, outbox and help viewer at test folders and are reset in finally blocks.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EasyVCT.Tests
{
    /// <summary>Building the voice file and delivering it: send, save, mail, installer; help.</summary>
    public unsafe class DeliveryTests
    {
        /// <summary>Voice "V" with every phrase recorded (0.25 s of a tone), opened in Form1.</summary>
        static Form1 RecordedVoice()
        {
            TestUi.FreshHome();
            Module1.CreateVoice("V", "English");
            var files = new ArrayList();
            // Fills files with the template's phrase file names; the other lists are discarded.
            Module1.LoadVoiceTemplate("V", "English", files, new ArrayList(), new ListBox.ObjectCollection(new ListBox()));
            foreach (string file in files)
                WriteTone(TestUi.VoiceDir("V") + file + ".wav", 11025);
            return new Form1();
        }

        static void WriteTone(string path, int frames)
        {
            var w = new BinaryWriter(File.Create(path));
            // Writes a 44-byte PCM header: mono, 44100 Hz, 16-bit, block align 2.
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + frames * 2);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16); w.Write((short)1); w.Write((short)1);
            w.Write(44100); w.Write(88200); w.Write((short)2); w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(frames * 2);
            for (int i = 0; i < frames; i++)
                w.Write((short)(8000 * Math.Sin(i * 2 * Math.PI * 440 / 44100)));
            w.Close();
        }

        static string NewDir()
        {
            // Each call gets a fresh folder under the test home, ending in a slash so file names
            // can be appended.
            string dir = Path.Combine(TestUi.Home, Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs a Form1 handler that asks for a file, answers Mono's save dialog with path and
        /// the CreateVoiceForm with OK once it is done; returns the texts of the forms seen.
        /// </summary>
        static string SaveAs(Form1 form, string handler, string path)
        {
            var seen = TestUi.Answering(f =>
            {
                if (f is CreateVoiceForm)
                    return TestUi.Press(f, "OK");
                // The file name field is the plain DropDown ComboBox; derived combo types are
                // excluded by the exact type test.
                var name = TestUi.All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = path;
                return TestUi.Press(f, "Save");
            }, () => TestUi.Click(form, handler));
            // The texts of every form seen, one per line, so callers can look for a message.
            return string.Join("\n", seen);
        }

        /// <summary>
        /// Opens Send to GPS, lets choose act on it, presses Send, then OK; returns the dialog's
        /// texts before choose and after sending.
        /// </summary>
        static string[] Send(Form1 form, Action<Form> choose)
        {
            string[] texts = null;
            TestUi.Answering(f =>
            {
                // The build paints the dialog, which may offer it again while it is answered.
                if (texts != null)
                    return false;
                // Recorded before choose acts, so texts[0] shows the dialog as first opened.
                texts = new[] { TestUi.TextOf(f), null };
                choose(f);
                TestUi.Press(f, "Send");
                texts[1] = TestUi.TextOf(f);
                return TestUi.Press(f, "OK");
            }, () => TestUi.Click(form, "buttonCreateVoice_Click"));
            return texts;
        }

        /// <summary>The entries of a .vpm: name length, UTF-16 name, payload length, payload.</summary>
        static (string name, byte[] data)[] Entries(string vpm)
        {
            var r = new BinaryReader(File.OpenRead(vpm));
            var list = new System.Collections.Generic.List<(string, byte[])>();
            // Reads records until the stream ends; the name length counts bytes, not characters.
            while (r.BaseStream.Position < r.BaseStream.Length)
                list.Add((Encoding.Unicode.GetString(r.ReadBytes(r.ReadInt32())), r.ReadBytes(r.ReadInt32())));
            r.Close();
            return list.ToArray();
        }

        [Fact]
        public void SendToGpsCopiesTheVoiceToTheLoadDirectoryOfAnMtpDevice()
        {
            Form1 form = RecordedVoice();
            string mtp = NewDir();
            Environment.SetEnvironmentVariable("VS_STUB_MTP_DIR", mtp);
            try
            {
                string[] texts = Send(form, f =>
                {
                    // The device folder was empty when the dialog opened; the devices appear only
                    // now, so Try Again must find them.
                    Directory.CreateDirectory(mtp + "Nuvi/Garmin");
                    // The first device's XML maps a VCTVoices type to Voice/VCT, where the file
                    // should land; the second device has no such entry.
                    File.WriteAllText(mtp + "Nuvi/Garmin/GarminDevice.xml", "<Device><MassStorageMode><DataType><Name>VCTVoices</Name>"
                        + "<File><Location><Path>Voice/VCT</Path></Location></File></DataType></MassStorageMode></Device>");
                    Directory.CreateDirectory(mtp + "Other/Garmin");
                    File.WriteAllText(mtp + "Other/Garmin/GarminDevice.xml", "<Device><Path>Voice</Path></Device>");
                    TestUi.Press(f, "Try Again");
                });
                Assert.Contains(Module1.GetString("TXT_NO_DEVICES_FOUND"), texts[0]);
                Assert.Contains("Try Again", texts[0]);
                Assert.Contains(Module1.GetString("TXT_SUCCESS"), texts[1]);
                // The copy lands at the device folder plus the path taken from its XML.
                Assert.Equal(File.ReadAllBytes(TestUi.VoiceDir("V") + "V.vpm"), File.ReadAllBytes(mtp + "Nuvi/Voice/VCT/V.vpm"));

                // GetDeviceIds sorts the folders, so index 1 is Other, and later index 2 is Worn.
                texts = Send(form, f => TestUi.All(f).OfType<ComboBox>().Single().SelectedIndex = 1);
                Assert.Contains(Module1.GetString("TXT_DEVICE_DOES_NOT_SUPPORT_VCT_VOICES"), texts[1]);
                // An unsupported device gets nothing written.
                Assert.False(Directory.Exists(mtp + "Other/Voice"));

                // A copy that fails is reported, and the dialog can be closed.
                Directory.CreateDirectory(mtp + "Worn/Garmin");
                File.Copy(mtp + "Nuvi/Garmin/GarminDevice.xml", mtp + "Worn/Garmin/GarminDevice.xml");
                // A file named Voice blocks the folder the copy needs, so the send fails.
                File.WriteAllText(mtp + "Worn/Voice", "a file where the folder should be");
                texts = Send(form, f => TestUi.All(f).OfType<ComboBox>().Single().SelectedIndex = 2);
                Assert.Contains(Module1.GetString("TXT_ERROR"), texts[1]);
                Assert.Contains("OK", texts[1]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("VS_STUB_MTP_DIR", null);
                // Closed in finally so a failed assertion leaves no window open.
                form.Close();
            }
        }

        [Fact]
        public void SaveVoiceCopiesTheVoiceFileWhereChosen()
        {
            Form1 form = RecordedVoice();
            string target = NewDir() + "saved.vpm";
            string seen = SaveAs(form, "saveVoiceToolStripMenuItem_Click", target);
            Assert.Contains(Module1.GetString("TXT_SUCCESS_SAVE_VOICE"), seen);
            // The saved copy matches the built voice file byte for byte.
            Assert.Equal(File.ReadAllBytes(TestUi.VoiceDir("V") + "V.vpm"), File.ReadAllBytes(target));
            form.Close();
        }

        [Fact]
        public void CreateInstallerWritesTheInstallerFollowedByTheVoiceBlock()
        {
            Form1 form = RecordedVoice();
            string target = NewDir() + "setup.exe";
            SaveAs(form, "createInstallerToolStripMenuItem_Click", target);
            byte[] installer = File.ReadAllBytes(new string(Module1.getDataDirPath()) + "VoiceInstaller.exe");
            byte[] vpm = File.ReadAllBytes(TestUi.VoiceDir("V") + "V.vpm");
            byte[] written = File.ReadAllBytes(target);
            // The target begins with the installer unchanged.
            Assert.Equal(installer, written.Take(installer.Length));
            var r = new BinaryReader(new MemoryStream(written, installer.Length, written.Length - installer.Length));
            Assert.Equal("V.vpm", Encoding.Unicode.GetString(r.ReadBytes(r.ReadInt32())));
            Assert.Equal(vpm, r.ReadBytes(r.ReadInt32()));
            // The block ends with the installer's length as an Int64, after the name and payload.
            Assert.Equal(installer.Length, r.ReadInt64());
            form.Close();
        }

        [Fact]
        public void MailVoiceSendsTheZippedInstaller()
        {
            Form1 form = RecordedVoice();
            string outbox = NewDir();
            Environment.SetEnvironmentVariable("VS_STUB_OUTBOX", outbox);
            try
            {
                var seen = TestUi.Pressing("OK", () => TestUi.Click(form, "mailVoiceToolStripMenuItem_Click"));
                Assert.Contains(Module1.GetString("TXT_SUCCESS_MAIL_VOICE"), string.Join("\n", seen));
                string[] message = File.ReadAllLines(Directory.GetFiles(outbox).Single());
                Assert.Equal("Subject: You have been sent a new GPS Voice! - V", message[0]);
                // The attachment path follows the 12-character prefix.
                string zip = message.Single(l => l.StartsWith("Attachment: ")).Substring(12);
                var archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip);
                var entry = archive.GetEntry("Voice_Installer_V.exe");
                byte[] exe = new BinaryReader(archive.GetInputStream(entry)).ReadBytes((int)entry.Size);
                archive.Close();
                byte[] installer = File.ReadAllBytes(new string(Module1.getDataDirPath()) + "VoiceInstaller.exe");
                Assert.Equal(installer, exe.Take(installer.Length));
                // The voice block adds 26 bytes besides the two files: 4 for the name length, 10
                // for "V.vpm" in UTF-16, 4 for the payload length and 8 for the trailing Int64.
                Assert.Equal(installer.Length + 26 + new FileInfo(TestUi.VoiceDir("V") + "V.vpm").Length, exe.Length);
            }
            finally
            {
                Environment.SetEnvironmentVariable("VS_STUB_OUTBOX", null);
                form.Close();
            }
        }

        [Fact]
        public void HelpContentsOpensTheTipsFileInTheHelpViewer()
        {
            Form1 form = RecordedVoice();
            string dir = NewDir();
            // The viewer script writes its arguments to a temp file and renames it, so args
            // appears only when complete.
            File.WriteAllText(dir + "viewer", "#!/bin/sh\necho \"$@\" > \"" + dir + "args.tmp\" && mv \"" + dir + "args.tmp\" \"" + dir + "args\"\n");
            // The script must be executable to be launched as the viewer.
            System.Diagnostics.Process.Start("chmod", "+x " + dir + "viewer").WaitForExit();
            string old = Environment.GetEnvironmentVariable("MONO_HELP_VIEWER");
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", dir + "viewer");
            try
            {
                TestUi.Click(form, "tipsToolStripMenuItem_Click");
                DateTime end = DateTime.Now.AddSeconds(10);
                // Pumps messages while waiting, up to 10 s, for the viewer to run.
                while (!File.Exists(dir + "args") && DateTime.Now < end)
                    TestUi.Pump(50);
                // The viewer's whole argument list must be the tips file path.
                Assert.Equal(new string(Module1.getTipsFilePath()), File.ReadAllText(dir + "args").Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", old);
                form.Close();
            }
        }

        [Fact]
        public void VoiceFileHoldsTheVxmlAndOneOggVorbisStreamPerPhraseAndNeedsEveryRecording()
        {
            // Only the recordings are needed here, so the window is closed at once.
            RecordedVoice().Close();
            var files = new ArrayList();
            Module1.LoadVoiceTemplate("V", "English", files, new ArrayList(), new ListBox.ObjectCollection(new ListBox()));
            // A trim edit of the first phrase to its first 0.1 s must be in the encoded stream.
            Module1.AppendVoiceSetting("V", (string)files[0], "<tr;0;0.1>");
            // A null progress bar is accepted; true means the file was built.
            Assert.True(tts_exports.createVoice("V", files, null));

            var entries = Entries(TestUi.VoiceDir("V") + "V.vpm");
            // Order: the VXML, blank and pause, then one stream per phrase in template order.
            Assert.Equal(new[] { "V.vxml", "blank.ogg", "pause.ogg" }.Concat(files.Cast<string>().Select(f => f + ".ogg")), entries.Select(e => e.name));
            Assert.Equal(File.ReadAllBytes(TestUi.VoiceDir("V") + "V.vxml"), entries[0].data);
            for (int i = 3; i < entries.Length; i++)
            {
                // Pages: "OggS", flags at 5 (2 first, 4 last), granule at 6, segment table at 27.
                byte[] ogg = entries[i].data;
                // first and last count pages with the begin- and end-of-stream flags; granule ends
                // as the last page's value.
                int pos = 0, first = 0, last = 0;
                long granule = 0;
                while (pos < ogg.Length)
                {
                    Assert.Equal("OggS", Encoding.ASCII.GetString(ogg, pos, 4));
                    first += (ogg[pos + 5] & 2) / 2;
                    last += (ogg[pos + 5] & 4) / 4;
                    granule = BitConverter.ToInt64(ogg, pos + 6);
                    // Byte 26 is the segment count; the body length is the sum of the segment
                    // table.
                    int segments = ogg[pos + 26], body = 0;
                    for (int s = 0; s < segments; s++)
                        body += ogg[pos + 27 + s];
                    // The page is 27 header bytes, then the table, then the body; pos moves to the
                    // next page.
                    pos += 27 + segments + body;
                }
                // The first packet starts at byte 28 when the first page has a single segment, and
                // a Vorbis identification header begins with type 1 and "vorbis".
                Assert.Equal("\u0001vorbis", Encoding.ASCII.GetString(ogg, 28, 7));
                // Exactly one begin flag and one end flag means one logical stream per entry.
                Assert.Equal((1, 1), (first, last));
                // The final granule is the sample count: i == 3 is the first phrase, trimmed to
                // 0.1 s or about 4410 frames; every other phrase keeps 11025.
                Assert.InRange(granule, i == 3 ? 4400 : 11025, i == 3 ? 4420 : 11025);
            }

            File.Delete(TestUi.VoiceDir("V") + files[1] + ".wav");
            // With one recording missing, the build must report failure.
            Assert.False(tts_exports.createVoice("V", files, null));
        }
    }
}
