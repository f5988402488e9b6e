using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EasyVCT.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartAsksForANewVoiceAndOpensIt()
        {
            TestUi.FreshHome();
            Form1 form = null;
            var seen = TestUi.Answering(f =>
            {
                if (!(f is NewVoiceForm))
                    return false;
                TestUi.All(f).OfType<TextBox>().First(t => !t.ReadOnly).Text = "Anna";
                return TestUi.Press(f, "OK");
            }, () => form = new Form1());
            Assert.Single(seen);
            Assert.True(File.Exists(TestUi.VoiceDir("Anna") + "Anna.vxml"));
            Assert.Equal(5, ((ListBox)TestUi.Get(form, "mListBoxPhrases")).Items.Count);
            Assert.Equal("Anna", ((ComboBox)TestUi.Get(form, "mComboBoxVoiceName")).Text);
            form.Close();
        }
    }
}
