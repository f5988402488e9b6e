/*
 * Collects and checks the name for a copy of a voice. The constructor fills every visible text
 * from string resources once InitializeComponent has created the controls. OK checks the typed
 * name against file-name characters and existing voice folders, then stores it and sets mSuccess
 * before closing. The FormClosing handler turns mSuccess into the DialogResult, so Cancel, Escape
 * and the close box all end with Cancel.
 */
namespace EasyVCT
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the name of a copy of a voice. Callers read GetNewVoiceName only after it closes
    /// with DialogResult.OK.
    /// </summary>
    public class CopyVoiceForm : Form
    {
        /// <summary>
        /// Set only when a name has passed every check; FormClosing reads it to choose OK or
        /// Cancel.
        /// </summary>
        private bool mSuccess;
        /// <summary>
        /// Stays null unless OK succeeds.
        /// </summary>
        private string mNewVoiceName;
        private TextBox mTextBoxInfo;
        private Label mLabelName;
        private TextBox mTextBoxName;
        private Button mButtonOK;
        private Button mButtonCancel;
        private Container components;

        public CopyVoiceForm(string voiceName, string languageName)
        {
            this.mSuccess = false;

            // Must run first: the control fields are null until it creates them.
            this.InitializeComponent();

            // "%1" in the instruction resource is replaced by the source voice's name.
            mTextBoxInfo.Text = tts_exports.getStringResource("TXT_COPY_VOICE_INSTRUCTION").Replace("%1", voiceName);
            mLabelName.Text = tts_exports.getStringResource("TXT_NAME");
            mButtonOK.Text = tts_exports.getStringResource("TXT_OK");
            mButtonCancel.Text = tts_exports.getStringResource("TXT_CANCEL");
            this.Text = tts_exports.getStringResource("TXT_COPY_VOICE").Replace("...", "");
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
        /// The same checks and messages as the new-voice dialog: an empty name does nothing, a
        /// name with a character not allowed in file names, or one whose folder exists, is refused.
        /// </summary>
        private void mButtonOK_Click(object sender, EventArgs e)
        {
            string name = this.mTextBoxName.Text;
            // An empty name is ignored, and the dialog stays open.
            if (name.Length > 0)
            {
                string message = null;
                // The explicit list is checked as well, so those characters are refused even where
                // the platform's invalid set is smaller.
                if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOfAny("\\/:*?\"<>|".ToCharArray()) >= 0)
                {
                    message = tts_exports.getStringResource("TXT_ILLEGAL_VOICE_NAME").Replace("%1", "\\ / : * ? \" < > | ");
                }
                else if (Directory.Exists(tts_exports.getVoiceDirPath() + name))
                {
                    message = tts_exports.getStringResource("TXT_VOICE_ALREADY_EXISTS");
                }

                if (message != null)
                {
                    // The dialog stays open after the message, so the name can be corrected.
                    MessageBox.Show(message, tts_exports.getStringResource("TXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.mSuccess = true;
                    this.mNewVoiceName = name;
                    this.Close();
                }
            }
        }

        private void mButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CopyVoiceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.DialogResult = this.mSuccess ? DialogResult.OK : DialogResult.Cancel;
        }

        public string GetNewVoiceName()
        {
            return this.mNewVoiceName;
        }

        private void InitializeComponent()
        {
            this.mTextBoxInfo = new TextBox();
            this.mLabelName = new Label();
            this.mTextBoxName = new TextBox();
            this.mButtonOK = new Button();
            this.mButtonCancel = new Button();
            this.SuspendLayout();
            // mTextBoxInfo
            this.mTextBoxInfo.BorderStyle = BorderStyle.None;
            this.mTextBoxInfo.Location = new Point(12, 12);
            this.mTextBoxInfo.Multiline = true;
            this.mTextBoxInfo.Name = "mTextBoxInfo";
            this.mTextBoxInfo.ReadOnly = true;
            this.mTextBoxInfo.Size = new Size(354, 37);
            this.mTextBoxInfo.TabIndex = 3;
            this.mTextBoxInfo.TabStop = false;
            // mLabelName
            this.mLabelName.AutoSize = true;
            this.mLabelName.Location = new Point(44, 61);
            this.mLabelName.Name = "mLabelName";
            this.mLabelName.Size = new Size(38, 13);
            this.mLabelName.Text = "Name:";
            // mTextBoxName
            this.mTextBoxName.Location = new Point(125, 58);
            this.mTextBoxName.Name = "mTextBoxName";
            this.mTextBoxName.Size = new Size(231, 20);
            this.mTextBoxName.TabIndex = 0;
            // mButtonOK
            this.mButtonOK.Location = new Point(178, 100);
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.Size = new Size(86, 31);
            this.mButtonOK.TabIndex = 1;
            this.mButtonOK.Text = "OK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new EventHandler(this.mButtonOK_Click);
            // mButtonCancel
            this.mButtonCancel.Location = new Point(270, 100);
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.Size = new Size(86, 31);
            this.mButtonCancel.TabIndex = 2;
            this.mButtonCancel.Text = "Cancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            this.mButtonCancel.Click += new EventHandler(this.mButtonCancel_Click);
            // CopyVoiceForm
            this.AcceptButton = this.mButtonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.mButtonCancel;
            this.ClientSize = new Size(378, 147);
            this.Controls.Add(this.mTextBoxInfo);
            this.Controls.Add(this.mLabelName);
            this.Controls.Add(this.mTextBoxName);
            this.Controls.Add(this.mButtonOK);
            this.Controls.Add(this.mButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyVoiceForm";
            this.ShowInTaskbar = false;
            this.Text = "Copy Voice";
            this.FormClosing += new FormClosingEventHandler(this.CopyVoiceForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
