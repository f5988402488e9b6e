/*
 * Runs the voice build and reports its outcome. The constructor stores the voice name, the phrase
 * file list and both result texts, then hides OK. When the form is first shown, the Shown handler
 * calls tts_exports.createVoice on the UI thread, passing it the progress bar. The handler then
 * swaps the bar for OK and shows the matching text. mSuccess, set from the build's result, decides
 * the DialogResult when the form closes.
 */
namespace EasyVCT
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Builds the voice file when shown: workingText and a progress bar while it works, then
    /// successText or failText and an OK button. Only a successful build yields DialogResult.OK.
    /// </summary>
    public class CreateVoiceForm : Form
    {
        /// <summary>
        /// False until createVoice returns true; it is also false if the form closes before the
        /// build has run.
        /// </summary>
        private bool mSuccess;
        private string mVoiceName;
        /// <summary>
        /// Handed unchanged to createVoice as the phrase files to build from.
        /// </summary>
        private ArrayList mFileNameList;
        private string mSuccessText;
        private string mFailText;
        private Label mLabelMessage;
        private ProgressBar mProgressBarBuilding;
        private Button mButtonOK;
        private Container components;

        public CreateVoiceForm(string voiceName, ArrayList fileNameList, string title, string workingText, string successText, string failText)
        {
            this.mSuccess = false;
            this.mVoiceName = voiceName;
            this.mFileNameList = fileNameList;
            this.mSuccessText = successText;
            this.mFailText = failText;

            this.InitializeComponent();

            this.Text = title;
            this.mLabelMessage.Text = workingText;
            this.mButtonOK.Text = tts_exports.getStringResource("TXT_OK");
            // OK overlaps the progress bar's area, so only one of them is visible at a time; Shown
            // reveals OK once the build ends.
            this.mButtonOK.Hide();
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

        /// <summary>
        /// The build blocks the window; createVoice paints it when it shows the progress bar.
        /// </summary>
        private void CreateVoiceForm_Shown(object sender, EventArgs e)
        {
            // The progress bar is passed in so that createVoice can advance it while the build
            // runs.
            this.mSuccess = tts_exports.createVoice(this.mVoiceName, this.mFileNameList, this.mProgressBarBuilding);
            this.mProgressBarBuilding.Hide();
            // The label switches from workingText to the result text.
            this.mLabelMessage.Text = this.mSuccess ? this.mSuccessText : this.mFailText;
            this.mButtonOK.Show();
        }

        private void mButtonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every way of closing comes through here, so only a successful build yields OK.
        /// </summary>
        private void CreateVoiceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.mSuccess)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void InitializeComponent()
        {
            this.mLabelMessage = new Label();
            this.mProgressBarBuilding = new ProgressBar();
            this.mButtonOK = new Button();
            this.SuspendLayout();
            // mLabelMessage
            this.mLabelMessage.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mLabelMessage.Location = new Point(22, 11);
            this.mLabelMessage.Name = "mLabelMessage";
            this.mLabelMessage.Size = new Size(269, 62);
            this.mLabelMessage.TabIndex = 0;
            this.mLabelMessage.Text = "Building voice.";
            this.mLabelMessage.TextAlign = ContentAlignment.MiddleCenter;
            // mProgressBarBuilding
            this.mProgressBarBuilding.Location = new Point(50, 82);
            this.mProgressBarBuilding.Name = "mProgressBarBuilding";
            this.mProgressBarBuilding.Size = new Size(213, 33);
            this.mProgressBarBuilding.TabIndex = 1;
            // mButtonOK
            this.mButtonOK.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mButtonOK.Location = new Point(110, 81);
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.Size = new Size(93, 34);
            this.mButtonOK.TabIndex = 2;
            this.mButtonOK.Text = "OK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new EventHandler(this.mButtonOK_Click);
            // CreateVoiceForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(313, 126);
            this.Controls.Add(this.mButtonOK);
            this.Controls.Add(this.mProgressBarBuilding);
            this.Controls.Add(this.mLabelMessage);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MaximumSize = new Size(321, 160);
            this.MinimumSize = new Size(321, 160);
            this.Name = "CreateVoiceForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "CreateVoiceForm";
            this.FormClosing += new FormClosingEventHandler(this.CreateVoiceForm_FormClosing);
            this.Shown += new EventHandler(this.CreateVoiceForm_Shown);
            this.ResumeLayout(false);

        }
    }
}
