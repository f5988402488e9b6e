namespace EasyVCT
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// The managed face of Module1 that the dialogs call: strings, folders, language names and
    /// the voice-file build.
    /// </summary>
    internal class tts_exports
    {
        internal static string getStringResource(string key)
        {
            return Module1.GetString(key);
        }

        internal static unsafe string getVoiceDirPath()
        {
            return new String(Module1.getVoiceDirPath());
        }

        internal static unsafe string getVxmlDirPath()
        {
            return new String(Module1.getVxmlDirPath());
        }

        internal static string getLanguageName(string name)
        {
            return Module1.GetLanguageDisplayName(name);
        }

        internal static bool createVoice(string voiceName, ArrayList fileNameList, ProgressBar progressBar)
        {
            return Module1.CreateVoiceFile(voiceName, fileNameList, progressBar);
        }
    }
}
