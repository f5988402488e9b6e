/*
 * Builds one in-memory WAV image of a test sentence and plays it. The constructor loads each
 * phrase with its edits and reads the voice's pause file. It sizes the buffer from the header data
 * sizes, copies the first phrase with its header, appends pause-then-phrase pairs and derives the
 * frame count. Test, also wired to Shown, restarts playback and the 100 ms timer; the tick ends
 * playback at that frame count, and closing stops both.
 */
namespace EasyVCT
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Plays a phrase inside its test sentence. The sentence is a list of phrase file names
    /// separated by spaces; each is shown by its display text and played with its edits, with the
    /// voice's pause.wav between the phrases. It plays when the dialog opens and on each Test.
    /// </summary>
    public class TestPlaybackForm : Form
    {
        /// <summary>
        /// One 44-byte header, taken from the first phrase, followed by the data of every phrase
        /// and pause.
        /// </summary>
        private byte[] mSentenceBuffer;
        private uint mNumberOfSamples;
        private TextBox mTextBoxPhrase;
        private TextBox mTextBoxTestPhrase;
        private Label mLabelStatus;
        private Button mButtonTest;
        private Button mButtonOK;
        private Timer mTimerPlayback;
        private IContainer components;

        public unsafe TestPlaybackForm(ArrayList fileNameList, ArrayList phraseList, string testPhrase, string phrase, string voiceName, string languageName)
        {
            this.InitializeComponent();

            // Empty entries are dropped, so extra spaces yield no empty file names.
            string[] files = testPhrase.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string text = "";
            byte[][] buffers = new byte[files.Length][];
            int dataBytes = 0;
            for (int i = 0; i < files.Length; i++)
            {
                // Display text is looked up by the file name's position in fileNameList, so the
                // two lists must run in parallel.
                text += (i > 0 ? " " : "") + phraseList[fileNameList.IndexOf(files[i])];
                // A buffer the size of the main window's recording buffer holds any phrase.
                buffers[i] = new byte[1852244];
                Module1.EasyVCT_AudioLoadPhrase(buffers[i], voiceName, files[i]);
                // Offset 40 of the 44-byte header is the data size; only data is summed because
                // the sentence keeps one header.
                dataBytes += BitConverter.ToInt32(buffers[i], 40);
            }
            mTextBoxPhrase.Text = phrase;
            mTextBoxTestPhrase.Text = text;

            byte[] pause = new byte[1852244];
            fixed (char* path = tts_exports.getVoiceDirPath() + voiceName + "\\pause.wav")
            {
                Module1.EasyVCT_AudioRead(pause, path);
            }
            // One pause goes between each pair of neighbours: three phrases take two pauses.
            dataBytes += (files.Length - 1) * BitConverter.ToInt32(pause, 40);

            // The first phrase, header included, starts the sentence; the pause and each further
            // phrase are appended after it.
            mSentenceBuffer = new byte[44 + dataBytes];
            Array.Copy(buffers[0], mSentenceBuffer, 44 + BitConverter.ToInt32(buffers[0], 40));
            fixed (byte* sentence = mSentenceBuffer, pause_ptr = pause)
            {
                for (int i = 1; i < files.Length; i++)
                {
                    Module1.audioAppend((sbyte*)sentence, mSentenceBuffer.Length, (sbyte*)pause_ptr, pause.Length);
                    fixed (byte* append = buffers[i])
                    {
                        Module1.audioAppend((sbyte*)sentence, mSentenceBuffer.Length, (sbyte*)append, buffers[i].Length);
                    }
                }
            }
            // Offsets 22 and 34 are channels and bits per sample; 176400 data bytes of 16-bit mono
            // give 176400 / (1 * 2) = 88200 frames.
            mNumberOfSamples = (uint)(dataBytes / (BitConverter.ToUInt16(mSentenceBuffer, 22) * (BitConverter.ToUInt16(mSentenceBuffer, 34) / 8)));

            mButtonTest.Text = tts_exports.getStringResource("TXT_TEST");
            mButtonOK.Text = tts_exports.getStringResource("TXT_OK");
            this.Text = tts_exports.getStringResource("TXT_TEST");
            this.CenterToParent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void mButtonTest_Click(object sender, EventArgs e)
        {
            // Any running playback is stopped before it is started again.
            Module1.EasyVCT_AudioStopPlaying();
            // The status text and timer start only on success; otherwise the dialog stays idle.
            if (Module1.EasyVCT_AudioStartPlaying(mSentenceBuffer) == AudioRetType.audioRetTypeSuccess)
            {
                mLabelStatus.Text = tts_exports.getStringResource("TXT_TESTING");
                mTimerPlayback.Start();
            }
        }

        /// <summary>
        /// Playback counts as running until the position reaches the sentence's sample count.
        /// </summary>
        private void mTimerPlayback_Tick(object sender, EventArgs e)
        {
            // Compared with the frame count derived in the constructor.
            if (Module1.EasyVCT_AudioGetPlaybackPosition() >= mNumberOfSamples)
            {
                mTimerPlayback.Stop();
                mLabelStatus.Text = "";
                Module1.EasyVCT_AudioStopPlaying();
            }
        }

        private void mButtonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TestPlaybackForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops first so no later tick acts on a closed dialog.
            mTimerPlayback.Stop();
            Module1.EasyVCT_AudioStopPlaying();
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.mTextBoxPhrase = new TextBox();
            this.mTextBoxTestPhrase = new TextBox();
            this.mLabelStatus = new Label();
            this.mButtonTest = new Button();
            this.mButtonOK = new Button();
            this.mTimerPlayback = new Timer(this.components);
            this.SuspendLayout();
            // mTextBoxPhrase
            this.mTextBoxPhrase.BorderStyle = BorderStyle.None;
            this.mTextBoxPhrase.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.mTextBoxPhrase.Location = new Point(12, 12);
            this.mTextBoxPhrase.Name = "mTextBoxPhrase";
            this.mTextBoxPhrase.ReadOnly = true;
            this.mTextBoxPhrase.Size = new Size(354, 20);
            this.mTextBoxPhrase.TabIndex = 2;
            this.mTextBoxPhrase.TabStop = false;
            // mTextBoxTestPhrase
            this.mTextBoxTestPhrase.BorderStyle = BorderStyle.None;
            this.mTextBoxTestPhrase.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mTextBoxTestPhrase.Location = new Point(12, 40);
            this.mTextBoxTestPhrase.Multiline = true;
            this.mTextBoxTestPhrase.Name = "mTextBoxTestPhrase";
            this.mTextBoxTestPhrase.ReadOnly = true;
            this.mTextBoxTestPhrase.Size = new Size(354, 50);
            this.mTextBoxTestPhrase.TabIndex = 3;
            this.mTextBoxTestPhrase.TabStop = false;
            // mLabelStatus
            this.mLabelStatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mLabelStatus.Location = new Point(12, 109);
            this.mLabelStatus.Name = "mLabelStatus";
            this.mLabelStatus.Size = new Size(160, 13);
            // mButtonTest
            this.mButtonTest.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mButtonTest.Location = new Point(178, 100);
            this.mButtonTest.Name = "mButtonTest";
            this.mButtonTest.Size = new Size(86, 31);
            this.mButtonTest.TabIndex = 1;
            this.mButtonTest.Text = "Test";
            this.mButtonTest.UseVisualStyleBackColor = true;
            this.mButtonTest.Click += new EventHandler(this.mButtonTest_Click);
            // mButtonOK
            this.mButtonOK.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mButtonOK.Location = new Point(270, 100);
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.Size = new Size(86, 31);
            this.mButtonOK.TabIndex = 0;
            this.mButtonOK.Text = "OK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new EventHandler(this.mButtonOK_Click);
            // mTimerPlayback
            this.mTimerPlayback.Interval = 100;
            this.mTimerPlayback.Tick += new EventHandler(this.mTimerPlayback_Tick);
            // TestPlaybackForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(378, 147);
            this.Controls.Add(this.mTextBoxPhrase);
            this.Controls.Add(this.mTextBoxTestPhrase);
            this.Controls.Add(this.mLabelStatus);
            this.Controls.Add(this.mButtonTest);
            this.Controls.Add(this.mButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestPlaybackForm";
            this.ShowInTaskbar = false;
            this.Text = "Test";
            this.FormClosing += new FormClosingEventHandler(this.TestPlaybackForm_FormClosing);
            this.Shown += new EventHandler(this.mButtonTest_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
