namespace EasyVCT
{
    using System.Windows.Forms;

    // TODO(dialogs): placeholder, to be implemented.
    public class CopyVoiceForm : Form
    {
        public string GetNewVoiceName() { return null; }
        public CopyVoiceForm(string voiceName, string languageName) { }
    }
}
