namespace EasyVCT
{
    using System.Windows.Forms;

    // TODO(dialogs): placeholder, to be implemented.
    public class DeleteVoiceForm : Form
    {

        public DeleteVoiceForm(string voiceName) { }
    }
}
