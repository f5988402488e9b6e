using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

namespace EasyVCT
{
    partial class Module1
	{
		   // Stored settings (nv_init / nv_save): last voice name, window width, height, x, y and
		   // maximized state.
		   internal unsafe static char* vo;
		   internal static int vm;
		   internal static int vn;
		   internal static int vq;
		   internal static int vl;
		   internal static bool vp;

		   // The open playback device, and the last playback position audioPlaying saw.
		   internal unsafe static HWAVEOUT__* ru;
		   internal static uint rv;

		   private unsafe static char* dataDirPath;
		   private unsafe static char* audioDirPath;
		   private unsafe static char* aboutFilePath;
		   private unsafe static char* locDirPath;
		   private unsafe static char* tipsFilePath;
		   private unsafe static char* vxmlDirPath;
		   private unsafe static char* voiceDirPath;
		   private unsafe static char* tempDirPath;
		   private unsafe static char* nonVolFilePath;

		   private unsafe static char* KeepPath(string path)
		   {
				return (char*)Marshal.StringToHGlobalUni(path).ToPointer();
		   }

		   /// <summary>
		   /// Read-only data lies in the data folder beside the program; voices, temp files and
		   /// settings lie in the user's application-data folder, which is created here. Folder
		   /// paths end with the directory separator.
		   /// </summary>
		   internal unsafe static void initPaths()
		   {
				string sep = Path.DirectorySeparatorChar.ToString();
				string data_dir = Path.Combine(Path.GetDirectoryName(typeof(Module1).Assembly.Location), "data") + sep;
				string user_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Voice Studio") + sep;
				Directory.CreateDirectory(user_dir);
				dataDirPath = KeepPath(data_dir);
				audioDirPath = KeepPath(data_dir + "audio" + sep);
				aboutFilePath = KeepPath(data_dir + "about.rtf");
				locDirPath = KeepPath(data_dir + "loc" + sep);
				tipsFilePath = KeepPath(data_dir + "tips.txt");
				vxmlDirPath = KeepPath(data_dir + "vxml" + sep);
				voiceDirPath = KeepPath(user_dir + "voices" + sep);
				tempDirPath = KeepPath(user_dir + "temp" + sep);
				nonVolFilePath = KeepPath(user_dir + "settings.txt");
		   }

		   internal unsafe static char* getDataDirPath() { return dataDirPath; }
		   internal unsafe static char* getAudioDirPath() { return audioDirPath; }
		   internal unsafe static char* getAboutFilePath() { return aboutFilePath; }
		   internal unsafe static char* getLocDirPath() { return locDirPath; }
		   internal unsafe static char* getTipsFilePath() { return tipsFilePath; }
		   internal unsafe static char* getVxmlDirPath() { return vxmlDirPath; }
		   internal unsafe static char* getVoiceDirPath() { return voiceDirPath; }
		   internal unsafe static char* getTempDirPath() { return tempDirPath; }
		   internal unsafe static char* getNonVolFilePath() { return nonVolFilePath; }

		   /// <summary>
		   /// Clears the stored last voice name when it is this voice, and saves the settings.
		   /// </summary>
		   internal static void RemoveVoiceEntry(string voiceName)
		   {
				if (nv_get_last_name() == voiceName)
				{
					 nv_set_last_name("");
					 nv_save();
				}
		   }

		   /// <summary>
		   /// Fills the file-name, test-sentence and display lists from the voice's vxml, one entry
		   /// per phrase element. False when the file is missing or can't be read.
		   /// </summary>
		   internal unsafe static bool LoadVoiceTemplate(string voiceName, string language, ArrayList fileNameList, ArrayList testPhraseList, ListBox.ObjectCollection items)
		   {
				fileNameList.Clear();
				testPhraseList.Clear();
				items.Clear();
				string vxml_path = new String(getVoiceDirPath()) + voiceName + "\\" + voiceName + ".vxml";
				XmlDocument doc = new XmlDocument();
				try
				{
					 doc.Load(vxml_path);
				}
				catch (Exception)
				{
					 return false;
				}
				foreach (XmlNode phrase in doc.SelectNodes("//phrase"))
				{
					 XmlNode file = phrase.SelectSingleNode("file");
					 XmlNode test = phrase.SelectSingleNode("test");
					 if (file == null || test == null)
						  return false;
					 fileNameList.Add(file.InnerText.Trim());
					 testPhraseList.Add(test.InnerText.Trim());
					 items.Add(PhraseFromFileName(file.InnerText.Trim(), language));
				}
				return fileNameList.Count > 0;
		   }

		   /// <summary>
		   /// Inverse of AsciiLanguageName: the ASCII name of a template gives the name shown.
		   /// </summary>
		   internal static string GetLanguageDisplayName(string languageName)
		   {
				languageName = languageName.Replace("Espanol", "Español");
				languageName = languageName.Replace("Francais", "Français");
				languageName = languageName.Replace("Russian", "Pусский");
				languageName = languageName.Replace("Hindi", "हिन्दी");
				languageName = languageName.Replace("Simplified Chinese", "简体字");
				languageName = languageName.Replace("Thai", "ภาษาไทย");
				languageName = languageName.Replace("Traditional Chinese", "正體字");
				languageName = languageName.Replace("Turkish", "Türkçe");
				return languageName;
		   }

		   /// <summary>
		   /// Command-line build: argv[1] names a voice whose .vpm is built. 0 on success.
		   /// </summary>
		   internal unsafe static int vct_main(int argc, sbyte** argv)
		   {
				if (argc < 2)
					 return 1;
				initPaths();
				InitTextStrings();
				string voice_name = new String(argv[1]);
				ArrayList file_names = new ArrayList();
				ArrayList tests = new ArrayList();
				ListBox.ObjectCollection items = new ListBox.ObjectCollection(new ListBox());
				if (!LoadVoiceTemplate(voice_name, GetVoiceSetting(voice_name, "language"), file_names, tests, items))
					 return 1;
				return tts_exports.createVoice(voice_name, file_names, null) ? 0 : 1;
		   }
	}
}
