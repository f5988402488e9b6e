/*
 * Exercises Module1's audio routines on WAV images built in memory or written to the test home.
 * Wav writes a standard 44-byte PCM header and interleaved frames, InBuffer copies an image into a
 * zero-filled buffer of a chosen length so sizes can exceed or fit it, and Read passes a pinned
 * path to the file reader. Tests check header fields at the standard offsets (4 RIFF size, 22
 * channels, 24 rate, 28 byte rate, 32 block align and bits, 40 data size) and read samples through
 * S.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace EasyVCT.Tests
{
    /// <summary>The rules the audio jobs rest on: validation, import conversion, resampling, edit replay.</summary>
    public unsafe class AudioTests
    {
        const int BufLen = 1852244;   // Form1's mAudioBuffer

        /// <summary>A 44-byte-header PCM WAV image; sample(i, c) is channel c of frame i.</summary>
        static byte[] Wav(int rate, int channels, int bits, int frames, Func<int, int, int> sample, int format = 1)
        {
            // bytes is per sample; size is the data chunk length, e.g. 100 frames of 16-bit stereo
            // give 100 * 2 * 2 = 400.
            int bytes = bits / 8, size = frames * channels * bytes;
            var w = new BinaryWriter(new MemoryStream());
            w.Write("RIFF".ToCharArray()); w.Write(36 + size); w.Write("WAVEfmt ".ToCharArray()); w.Write(16);
            w.Write((short)format); w.Write((short)channels); w.Write(rate); w.Write(rate * channels * bytes);
            w.Write((short)(channels * bytes)); w.Write((short)bits); w.Write("data".ToCharArray()); w.Write(size);
            for (int i = 0; i < frames; i++)
                for (int c = 0; c < channels; c++)
                {
                    int v = sample(i, c);
                    // 8-bit values are written as unsigned bytes; any other width writes a 16-bit
                    // value and, past 16 bits, a zero third byte.
                    if (bits == 8) w.Write((byte)v); else if (bits == 16) w.Write((short)v); else { w.Write((short)v); w.Write((byte)0); }
                }
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        /// <summary>
        /// A buffer shorter than the image keeps only its start, and a longer one is zero-padded.
        /// </summary>
        static byte[] InBuffer(byte[] wav, int buflen = BufLen)
        {
            var b = new byte[buflen];
            Array.Copy(wav, b, Math.Min(wav.Length, buflen));
            return b;
        }

        static AudioRetType Read(byte[] buffer, string path)
        {
            fixed (char* p = path)
                return Module1.EasyVCT_AudioRead(buffer, p);
        }

        /// <summary>
        /// Sample i of 16-bit data begins at byte 44 + 2i.
        /// </summary>
        static short S(byte[] b, int i) { return BitConverter.ToInt16(b, 44 + 2 * i); }
        static int I(byte[] b, int offset) { return BitConverter.ToInt32(b, offset); }

        [Fact]
        public void ValidationAcceptsPcm8And16MonoStereoOnlyAndReportsOverflow()
        {
            foreach (int ch in new[] { 1, 2 })
                foreach (int bits in new[] { 8, 16 })
                    Assert.Equal(AudioRetType.WAV_FILE_ERROR_OK, Module1.EasyVCT_AudioValidateFile(InBuffer(Wav(8000, ch, bits, 100, (i, c) => 0)), true));
            var unsupported = new[] {
                InBuffer(System.Text.Encoding.ASCII.GetBytes("just some text, not a wave file at all, padded out to length")),
                InBuffer(Wav(44100, 1, 24, 100, (i, c) => 0)),
                InBuffer(Wav(44100, 1, 16, 100, (i, c) => 0, format: 3)),
                InBuffer(Wav(44100, 3, 16, 100, (i, c) => 0)) };
            foreach (var b in unsupported)
                Assert.Equal(AudioRetType.WAV_FILE_ERROR_FORMAT_NOT_SUPPORTED, Module1.EasyVCT_AudioValidateFile(b, true));

            // A declared size past the buffer is an overflow only when the size is checked.
            var small = InBuffer(Wav(44100, 1, 16, 500, (i, c) => 0), 44 + 999);
            // 500 frames of 16-bit mono declare 1000 data bytes, but only 999 fit after the
            // header.
            Assert.Equal(AudioRetType.WAV_FILE_ERROR_DATA_OVERFLOW, Module1.EasyVCT_AudioValidateFile(small, true));
            Assert.Equal(AudioRetType.WAV_FILE_ERROR_OK, Module1.EasyVCT_AudioValidateFile(small, false));
            // With exactly 44 + 1000 bytes the declared data fits.
            Assert.Equal(AudioRetType.WAV_FILE_ERROR_OK, Module1.EasyVCT_AudioValidateFile(InBuffer(Wav(44100, 1, 16, 500, (i, c) => 0), 44 + 1000), true));
        }

        [Fact]
        public void ImportReadsAndConvertsToStandardFormatOrReportsOverflow()
        {
            TestUi.FreshHome();
            string path = Path.Combine(TestUi.Home, "in.wav");
            var buffer = new byte[BufLen];

            // 16-bit stereo at 22050 Hz: a 441 Hz sine on the left, its negation halved on the right.
            Func<double, double> sine = i => 16000 * Math.Sin(2 * Math.PI * 441 * i / 22050.0);
            File.WriteAllBytes(path, Wav(22050, 2, 16, 22050, (i, c) => (int)(c == 0 ? sine(i) : -sine(i) / 2)));
            Assert.Equal(AudioRetType.audioRetTypeSuccess, Read(buffer, path));
            Assert.Equal(AudioRetType.WAV_FILE_ERROR_OK, Module1.EasyVCT_AudioValidateFile(buffer, true));
            Assert.Equal(AudioRetType.audioRetTypeSuccess, Module1.EasyVCT_AudioConvertToStandardFormat(buffer));
            // The rate doubles from 22050 to 44100, and mono 16-bit gives a byte rate of 44100 * 2
            // = 88200.
            Assert.Equal(new[] { 44100, 88200 }, new[] { I(buffer, 24), I(buffer, 28) });
            Assert.Equal(0x00100002, I(buffer, 32));                        // block align 2, 16 bits
            Assert.Equal(1, BitConverter.ToInt16(buffer, 22));
            Assert.Equal(88200, I(buffer, 40));                             // 1 s at 44100 Hz mono
            Assert.Equal(I(buffer, 40) + 36, I(buffer, 4));
            // Output frame k sits at input time k / 2, which is where the sine is evaluated; (L +
            // R) / 2 = (s - s / 2) / 2 = s / 4.
            for (int k = 2000; k < 40000; k += 997)                         // (L + R) / 2 = sine / 4, in step
                Assert.InRange(S(buffer, k) - sine(k / 2.0) / 4, -100, 100);
            // Written back as header + data only.
            string saved = Path.Combine(TestUi.Home, "out.wav");
            fixed (char* p = saved)
                Module1.EasyVCT_AudioWrite(buffer, p);
            // The file holds exactly the header and the 88200 data bytes, none of the buffer's
            // unused tail.
            Assert.Equal(buffer.Take(44 + 88200), File.ReadAllBytes(saved));

            // 8-bit stereo (unsigned, 128 is 0): 200 and 100 give ((72 << 8) + (-28 << 8)) / 2.
            File.WriteAllBytes(path, Wav(44100, 2, 8, 1000, (i, c) => c == 0 ? 200 : 100));
            Read(buffer, path);
            Module1.EasyVCT_AudioConvertToStandardFormat(buffer);
            // 1000 stereo 8-bit frames become 1000 mono 16-bit frames: 2000 data bytes.
            Assert.Equal(new[] { 44100, 2000 }, new[] { I(buffer, 24), I(buffer, 40) });
            Assert.Equal(5632, S(buffer, 500));

            // 8-bit mono: each byte b becomes (b - 128) << 8, in order.
            File.WriteAllBytes(path, Wav(44100, 1, 8, 1000, (i, c) => i % 256));
            Read(buffer, path);
            Module1.EasyVCT_AudioConvertToStandardFormat(buffer);
            Assert.Equal(2000, I(buffer, 40));
            // Byte 0 becomes -32768, byte 255 becomes 32512, and frame 300 holds byte 44, giving
            // -84 << 8 = -21504.
            foreach (int k in new[] { 0, 1, 2, 255, 300, 999 })
                Assert.Equal((k % 256 - 128) << 8, S(buffer, k));

            // A file longer than the buffer is read as far as it fits, then reported as overflow.
            File.WriteAllBytes(path, Wav(44100, 1, 16, BufLen / 2, (i, c) => 0));
            Read(buffer, path);
            Assert.Equal(AudioRetType.WAV_FILE_ERROR_DATA_OVERFLOW, Module1.EasyVCT_AudioValidateFile(buffer, true));
        }

        [Fact]
        public void ResampleRefusesWhatWouldNotFitAndLeavesTheBuffer()
        {
            var wav = Wav(22050, 1, 16, 1000, (i, c) => i);
            var buffer = InBuffer(wav, wav.Length + 1000);   // 2000 bytes of data would grow to 4000
            var before = (byte[])buffer.Clone();
            fixed (byte* p = buffer)
                Assert.Equal(AudioRetType.audioRetTypeError, Module1.audioResample((sbyte*)p, buffer.Length, 44100));
            // A refused resample must not have written anything.
            Assert.Equal(before, buffer);
        }

        [Fact]
        public void RecordingLevelIsTheLatestRmsInDbAndStopLeavesAStandardWav()
        {
            TestUi.FreshHome();
            string mic = Path.Combine(TestUi.Home, "mic.wav");
            var tone = Wav(44100, 1, 16, 3 * 44100, (i, c) => (int)(16384 * Math.Sin(2 * Math.PI * 441 * i / 44100.0)));
            File.WriteAllBytes(mic, tone);
            Environment.SetEnvironmentVariable("VS_STUB_MIC_WAV", mic);
            var buffer = new byte[BufLen];
            try
            {
                // -96 is the level reported while nothing records; the loop below waits for it to
                // change.
                Assert.Equal(-96, Module1.EasyVCT_AudioGetRecordingAmplitude());     // not recording
                Assert.Equal(AudioRetType.audioRetTypeSuccess, Module1.EasyVCT_AudioStartRecording(10));
                int level = -96;
                // Polls every 10 ms, for up to 5 s, until the recorder reports a level.
                for (var end = DateTime.Now.AddSeconds(5); level == -96 && DateTime.Now < end; Thread.Sleep(10))
                    level = Module1.EasyVCT_AudioGetRecordingAmplitude();
                Assert.Equal(-9, level);                                          // half scale sine: 20 log10(0.5 / sqrt 2)
            }
            finally
            {
                // Stopping in finally ends recording and clears the mic variable even when an
                // assertion fails, and it fills buffer with the take.
                Module1.EasyVCT_AudioStopRecording(buffer);
                Environment.SetEnvironmentVariable("VS_STUB_MIC_WAV", null);
            }
            int size = I(buffer, 40);
            // At least 8820 bytes (0.1 s at 88200 bytes per second) and at most the whole 3 s
            // tone.
            Assert.InRange(size, 8820, 3 * 88200);
            var header = buffer.Take(44).ToArray();                               // the mic's header but the sizes
            // Patching the two size fields from the tone lets the rest of the header be compared
            // byte for byte.
            Array.Copy(tone, 4, header, 4, 4);
            Array.Copy(tone, 40, header, 40, 4);
            Assert.Equal(tone.Take(44), header);
            Assert.Equal(size + 36, I(buffer, 4));
            // The recorded data is the start of the tone, unchanged.
            Assert.Equal(tone.Skip(44).Take(size), buffer.Skip(44).Take(size));
        }

        [Fact]
        public void LoadPhraseReplaysTrimsInOrderThenTheLastVolume()
        {
            TestUi.FreshHome();
            Module1.CreateVoice("V", "English");
            var buffer = new byte[BufLen];
            // Loading fails while the phrase has no recording.
            Assert.Equal(AudioRetType.audioRetTypeError, Module1.EasyVCT_AudioLoadPhrase(buffer, "V", "turn_left"));

            File.WriteAllBytes(TestUi.VoiceDir("V") + "turn_left.wav", Wav(44100, 1, 16, 88200, (i, c) => i / 10));
            // The trims compose in order; of the two volume edits only <vc;7> takes effect, as the
            // assertions show.
            foreach (string edit in new[] { "<tr;0.5;2>", "<vc;3>", "<tr;0.25;1>", "<vc;7>" })
                Module1.AppendVoiceSetting("V", "turn_left", edit);
            Assert.Equal(AudioRetType.audioRetTypeSuccess, Module1.EasyVCT_AudioLoadPhrase(buffer, "V", "turn_left"));

            // 0.5..2 s, then 0.25..1 s of that: 0.75..1.5 s of the recording, at gain 7/5.
            Assert.Equal(33075 * 2, I(buffer, 40));
            foreach (int k in new[] { 1000, 20000, 32000 })
                Assert.InRange(S(buffer, k) - (33075 + k) / 10 * 1.4, -2, 2);
            // The file itself is untouched.
            Assert.Equal(88200 * 2 + 44, new FileInfo(TestUi.VoiceDir("V") + "turn_left.wav").Length);

            // A right bound of 0 keeps to the end: 1.5..2 s.
            File.Copy(TestUi.VoiceDir("V") + "turn_left.wav", TestUi.VoiceDir("V") + "then.wav");
            Module1.AppendVoiceSetting("V", "then", "<tr;1.5;0>");
            Assert.Equal(AudioRetType.audioRetTypeSuccess, Module1.EasyVCT_AudioLoadPhrase(buffer, "V", "then"));
            // 0.5 s remains: 22050 frames, 44100 bytes.
            Assert.Equal(22050 * 2, I(buffer, 40));
        }
    }
}
