namespace EasyVCT
{
    using System.Windows.Forms;

    // TODO(dialogs): placeholder, to be implemented.
    public class CreateVoiceForm : Form
    {

        public CreateVoiceForm(string voiceName, System.Collections.ArrayList fileNameList, string title, string workingText, string successText, string failText) { }
    }
}
