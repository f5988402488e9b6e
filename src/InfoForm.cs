namespace EasyVCT
{
    using System.Windows.Forms;

    // TODO(dialogs): placeholder, to be implemented.
    public class InfoForm : Form
    {
        public System.Windows.Forms.RichTextBox mRichTextBoxInfo = new System.Windows.Forms.RichTextBox();
        public InfoForm() { }
    }
}
