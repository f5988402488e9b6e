/*
 * Dialog that asks for a new voice name and a language. The constructor fills the language list
 * from the .vxml files in the directory that tts_exports reports, turning each file name into a
 * language name, and replaces the designer texts with localized ones. Pressing Start, or Enter,
 * checks the name for forbidden characters and for an existing voice folder, then stores both
 * values and closes. FormClosing turns the stored outcome into DialogResult OK or Cancel. Callers
 * read GetVoiceName and GetLanguageName once the dialog has returned OK.
 */
namespace EasyVCT
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    
    public class NewVoiceForm : Form
    {
        /// <summary>
        /// Set only by a Start that passes every check; any other way of closing the form leaves it
        /// false, which FormClosing reports as Cancel.
        /// </summary>
        private bool mSuccess;
        private string mVoiceName;
        private string mLanguageName;
        private TextBox mTextBoxName;
        private Button mButtonStart;
        private ComboBox mComboBoxLanguage;
        private Label mLabelLanguage;
        private Label mLabel1;
        private Button mButtonCancel;
        private TextBox mTextBoxInfo;
        private Container components;

        public NewVoiceForm()
        {
            this.mSuccess = false;
            
            this.InitializeComponent();
            
            foreach (String file in System.IO.Directory.GetFiles(tts_exports.getVxmlDirPath(), "*.vxml"))
            {
                // Each path becomes a lookup key: a path ending in "Foo_Bar.vxml" turns into "Foo
                // Bar" before getLanguageName maps it to the text shown in the list.
                string languageCode = file;
                languageCode = System.IO.Path.GetFileNameWithoutExtension(languageCode);
                languageCode = languageCode.Replace("_", " ");
                languageCode = tts_exports.getLanguageName(languageCode);
                mComboBoxLanguage.Items.Add(languageCode);
            }

            // With no .vxml files in the folder the list stays empty and nothing is selected.
            if (mComboBoxLanguage.Items.Count > 0)
                mComboBoxLanguage.SelectedIndex = 0;
            // DropDownList stops typing, so the Text later saved as the language is always one of
            // the listed names.
            mComboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;

            // These run after InitializeComponent, because the controls only exist once it has
            // run.
            mTextBoxInfo.Text = tts_exports.getStringResource("TXT_GIVE_VOICE_A_NAME");
            mButtonStart.Text = tts_exports.getStringResource("TXT_OK");
            mLabelLanguage.Text = tts_exports.getStringResource("TXT_LANGUAGE");
            mLabel1.Text = tts_exports.getStringResource("TXT_NAME");
            this.Text = tts_exports.getStringResource("TXT_CREATE_NEW_VOICE");
            mButtonCancel.Text = tts_exports.getStringResource("TXT_CANCEL");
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
        


        private void buttonStart_Click(object sender, System.EventArgs e)
        {
            // An empty name, or no language to choose, does nothing, and the dialog stays open
            // without a message.
            if (this.mTextBoxName.Text.Length > 0 && mComboBoxLanguage.SelectedIndex >= 0)
            {
                bool legalName = true;
                string destDir = tts_exports.getVoiceDirPath() + this.mTextBoxName.Text;
                string voiceName = this.mTextBoxName.Text;
                char[] invalidPathChars = Path.GetInvalidFileNameChars();
                char[] invalidFileNameChars = Path.GetInvalidPathChars();
                // The explicit characters are tested on every pass, so a name containing any of
                // them fails on the first pass; the loop shows one message and stops at the first
                // hit.
                foreach (char ch1 in invalidPathChars)
                {
                    if (this.mTextBoxName.Text.Contains(ch1.ToString()) || 
                        this.mTextBoxName.Text.Contains("\\") || 
                        this.mTextBoxName.Text.Contains("/") || 
                        this.mTextBoxName.Text.Contains(":") ||                         
                        this.mTextBoxName.Text.Contains("*") || 
                        this.mTextBoxName.Text.Contains("?") || 
                        this.mTextBoxName.Text.Contains("\"") || 
                        this.mTextBoxName.Text.Contains("<") || 
                        this.mTextBoxName.Text.Contains(">") || 
                        this.mTextBoxName.Text.Contains("|"))
                    {
                        String message = tts_exports.getStringResource("TXT_ILLEGAL_VOICE_NAME");
                        // The %1 placeholder in the localized message is replaced with the
                        // characters the user must avoid.
                        message = message.Replace("%1", "\\ / : * ? \" < > | ");

                        System.Windows.Forms.MessageBox.Show(message, tts_exports.getStringResource("TXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        legalName = false;
                        break;
                    }
                }
                if (legalName)
                {
                    // The folder is only tested here, not created; an existing voice of that name
                    // keeps the dialog open.
                    if (Directory.Exists(destDir))
                    {
                        String message = tts_exports.getStringResource("TXT_VOICE_ALREADY_EXISTS");
                        System.Windows.Forms.MessageBox.Show(message, tts_exports.getStringResource("TXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        legalName = false;
                    }
                }

                if (legalName)
                {
                    // mSuccess must be set before Close, because the FormClosing handler reads it
                    // to pick the DialogResult.
                    this.mSuccess = true;
                    mVoiceName = mTextBoxName.Text;
                    mLanguageName = mComboBoxLanguage.Text;
                    this.Close();
                }
            }
        }

       
        private void NewVoiceForm_KeyDown(object sender, KeyEventArgs e)
        {
            
            // KeyPreview lets the form see Enter while a text box has focus; KeyData includes
            // modifiers, so Shift+Enter does not match.
            if (e.KeyData == Keys.Return)
            {
                this.buttonStart_Click(this.mButtonStart, EventArgs.Empty);
                e.Handled = true;
            }
        }

        private void mButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void NewVoiceForm_FormClosing(object sender, FormClosingEventArgs e)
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

        /// <summary>
        /// Both getters return null until a Start click has passed the checks.
        /// </summary>
        public string GetVoiceName()
        {
            return this.mVoiceName;
        }

        public string GetLanguageName()
        {
            return this.mLanguageName;
        }

        /// <summary>
        /// Min and Max sizes being equal fixes the window size, KeyPreview feeds the Enter handler,
        /// and the Start, Cancel, FormClosing and KeyDown handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewVoiceForm));
            this.mTextBoxName = new TextBox();
            this.mButtonStart = new Button();
            this.mComboBoxLanguage = new ComboBox();
            this.mLabelLanguage = new Label();
            this.mLabel1 = new Label();
            this.mButtonCancel = new Button();
            this.mTextBoxInfo = new TextBox();
            this.SuspendLayout();
            // mTextBoxName
            this.mTextBoxName.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mTextBoxName.Location = new Point(125, 58);
            this.mTextBoxName.Name = "mTextBoxName";
            this.mTextBoxName.Size = new Size(231, 20);
            this.mTextBoxName.TabIndex = 0;
            // mButtonStart
            this.mButtonStart.BackgroundImageLayout = ImageLayout.Stretch;
            this.mButtonStart.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mButtonStart.Location = new Point(178, 141);
            this.mButtonStart.Name = "mButtonStart";
            this.mButtonStart.Size = new Size(86, 31);
            this.mButtonStart.TabIndex = 2;
            this.mButtonStart.Text = "OK";
            this.mButtonStart.UseVisualStyleBackColor = true;
            this.mButtonStart.Click += new EventHandler(this.buttonStart_Click);
            // mComboBoxLanguage
            this.mComboBoxLanguage.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mComboBoxLanguage.FormattingEnabled = true;
            this.mComboBoxLanguage.Location = new Point(125, 90);
            this.mComboBoxLanguage.Name = "mComboBoxLanguage";
            this.mComboBoxLanguage.Size = new Size(231, 22);
            this.mComboBoxLanguage.TabIndex = 35;
            // mLabelLanguage
            this.mLabelLanguage.AutoSize = true;
            this.mLabelLanguage.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mLabelLanguage.ForeColor = SystemColors.ControlText;
            this.mLabelLanguage.Location = new Point(44, 93);
            this.mLabelLanguage.Name = "mLabelLanguage";
            this.mLabelLanguage.Size = new Size(58, 13);
            this.mLabelLanguage.TabIndex = 34;
            this.mLabelLanguage.Text = "Language:";
            this.mLabelLanguage.TextAlign = ContentAlignment.MiddleLeft;
            // mLabel1
            this.mLabel1.AutoSize = true;
            this.mLabel1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mLabel1.Location = new Point(44, 61);
            this.mLabel1.Name = "mLabel1";
            this.mLabel1.Size = new Size(38, 13);
            this.mLabel1.TabIndex = 36;
            this.mLabel1.Text = "Name:";
            this.mLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // mButtonCancel
            this.mButtonCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.mButtonCancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mButtonCancel.Location = new Point(270, 141);
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.Size = new Size(86, 31);
            this.mButtonCancel.TabIndex = 37;
            this.mButtonCancel.Text = "Cancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            this.mButtonCancel.Click += new EventHandler(this.mButtonCancel_Click);
            // mTextBoxInfo
            this.mTextBoxInfo.BorderStyle = BorderStyle.None;
            this.mTextBoxInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mTextBoxInfo.Location = new Point(12, 12);
            this.mTextBoxInfo.Multiline = true;
            this.mTextBoxInfo.Name = "mTextBoxInfo";
            this.mTextBoxInfo.ReadOnly = true;
            this.mTextBoxInfo.Size = new Size(354, 37);
            this.mTextBoxInfo.TabIndex = 38;
            this.mTextBoxInfo.Text = "Enter a voice name, and select a language.";
            // NewVoiceForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(378, 191);
            this.Controls.Add(this.mTextBoxInfo);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mLabel1);
            this.Controls.Add(this.mComboBoxLanguage);
            this.Controls.Add(this.mLabelLanguage);
            this.Controls.Add(this.mButtonStart);
            this.Controls.Add(this.mTextBoxName);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));            
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(386, 222);
            this.MinimumSize = new Size(386, 222);
            this.Name = "NewVoiceForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Create New Voice";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.NewVoiceForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NewVoiceForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        
    }
}
