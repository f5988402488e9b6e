/*
 * Shows read-only text in a fixed-size dialog. Its one OK button, also the accept button, closes
 * it, so Enter closes it too.
 */
namespace EasyVCT
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// About box. The caller sets the title and loads the about file into mRichTextBoxInfo
    /// before it shows the dialog.
    /// </summary>
    public class InfoForm : Form
    {
        /// <summary>
        /// Public so the caller can fill it; ReadOnly stops user edits.
        /// </summary>
        public RichTextBox mRichTextBoxInfo;
        private Button mButtonOK;
        private Container components;

        public InfoForm()
        {
            this.InitializeComponent();

            // Only the button text is localized here.
            mButtonOK.Text = tts_exports.getStringResource("TXT_OK");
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

        private void mButtonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.mRichTextBoxInfo = new RichTextBox();
            this.mButtonOK = new Button();
            this.SuspendLayout();
            // mRichTextBoxInfo
            this.mRichTextBoxInfo.BackColor = SystemColors.Window;
            this.mRichTextBoxInfo.Location = new Point(12, 12);
            this.mRichTextBoxInfo.Name = "mRichTextBoxInfo";
            this.mRichTextBoxInfo.ReadOnly = true;
            this.mRichTextBoxInfo.Size = new Size(354, 160);
            this.mRichTextBoxInfo.TabIndex = 1;
            this.mRichTextBoxInfo.Text = "";
            // mButtonOK
            this.mButtonOK.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mButtonOK.Location = new Point(280, 181);
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.Size = new Size(86, 31);
            this.mButtonOK.TabIndex = 0;
            this.mButtonOK.Text = "OK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new EventHandler(this.mButtonOK_Click);
            // InfoForm
            this.AcceptButton = this.mButtonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(378, 224);
            this.Controls.Add(this.mButtonOK);
            this.Controls.Add(this.mRichTextBoxInfo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoForm";
            this.ShowInTaskbar = false;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
