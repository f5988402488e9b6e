namespace EasyVCT
{
    using System.Windows.Forms;

    // TODO(dialogs): placeholder, to be implemented.
    public class TestPlaybackForm : Form
    {

        public TestPlaybackForm(System.Collections.ArrayList fileNameList, System.Collections.ArrayList phraseList, string testPhrase, string phrase, string voiceName, string languageName) { }
    }
}
