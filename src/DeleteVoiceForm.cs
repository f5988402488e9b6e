/*
 * Confirms and carries out the deletion of one voice. The constructor fills the prompt, with %1
 * replaced by the voice name, and fills the button and title texts from string resources. Delete
 * calls Module1.DeleteVoice and then closes, while Cancel or Escape only close.
 */
namespace EasyVCT
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks before a voice is deleted. Delete removes the voice folder and closes; Cancel closes
    /// and keeps it. The caller refreshes the voice list afterwards either way.
    /// </summary>
    public class DeleteVoiceForm : Form
    {
        private string mVoiceName;
        private TextBox mTextBoxInfo;
        private Button mButtonDelete;
        private Button mButtonCancel;
        private Container components;

        public DeleteVoiceForm(string voiceName)
        {
            // Kept for the Delete click.
            this.mVoiceName = voiceName;

            this.InitializeComponent();

            mTextBoxInfo.Text = tts_exports.getStringResource("TXT_CONFIRM_DELETE").Replace("%1", voiceName);
            mButtonDelete.Text = tts_exports.getStringResource("TXT_DELETE");
            mButtonCancel.Text = tts_exports.getStringResource("TXT_CANCEL");
            this.Text = tts_exports.getStringResource("TXT_DELETE_VOICE").Replace("...", "");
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

        private void mButtonDelete_Click(object sender, EventArgs e)
        {
            // Deletion finishes before Close, so the folder is gone by the time the dialog returns
            // to its caller.
            Module1.DeleteVoice(this.mVoiceName);
            this.Close();
        }

        private void mButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.mTextBoxInfo = new TextBox();
            this.mButtonDelete = new Button();
            this.mButtonCancel = new Button();
            this.SuspendLayout();
            // mTextBoxInfo
            this.mTextBoxInfo.BorderStyle = BorderStyle.None;
            this.mTextBoxInfo.Location = new Point(12, 12);
            this.mTextBoxInfo.Multiline = true;
            this.mTextBoxInfo.Name = "mTextBoxInfo";
            this.mTextBoxInfo.ReadOnly = true;
            this.mTextBoxInfo.Size = new Size(354, 37);
            this.mTextBoxInfo.TabIndex = 2;
            this.mTextBoxInfo.TabStop = false;
            // mButtonDelete
            this.mButtonDelete.Location = new Point(178, 60);
            this.mButtonDelete.Name = "mButtonDelete";
            this.mButtonDelete.Size = new Size(86, 31);
            this.mButtonDelete.TabIndex = 1;
            this.mButtonDelete.Text = "Delete";
            this.mButtonDelete.UseVisualStyleBackColor = true;
            this.mButtonDelete.Click += new EventHandler(this.mButtonDelete_Click);
            // mButtonCancel
            this.mButtonCancel.Location = new Point(270, 60);
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.Size = new Size(86, 31);
            this.mButtonCancel.TabIndex = 0;
            this.mButtonCancel.Text = "Cancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            this.mButtonCancel.Click += new EventHandler(this.mButtonCancel_Click);
            // DeleteVoiceForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.mButtonCancel;
            this.ClientSize = new Size(378, 107);
            this.Controls.Add(this.mTextBoxInfo);
            this.Controls.Add(this.mButtonDelete);
            this.Controls.Add(this.mButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteVoiceForm";
            this.ShowInTaskbar = false;
            this.Text = "Delete Voice";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
