using System;
using System.Collections;
using System.Windows.Forms;

namespace EasyVCT
{
    partial class Module1
	{
		   // TODO(voice build): placeholder signature, to be implemented.
		   internal static bool CreateVoiceFile(string voiceName, ArrayList fileNameList, ProgressBar progressBar) { throw new NotImplementedException(); }
	}
}
