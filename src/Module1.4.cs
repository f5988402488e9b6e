using System;
using System.Runtime.InteropServices;

namespace EasyVCT
{
    partial class Module1
	{
		   // TODO(audio): placeholder signatures, to be implemented.
		   internal unsafe static AudioRetType audioValidateFile(sbyte* buffer, int buflen, bool checkSize) { throw new NotImplementedException(); }
		   internal unsafe static AudioRetType audioResample(sbyte* buffer, int buflen, uint rate) { throw new NotImplementedException(); }
		   internal unsafe static AudioRetType audioStartRecording(uint max_rec_time) { throw new NotImplementedException(); }
		   internal unsafe static AudioRetType audioStopRecording(sbyte* buffer, int buflen) { throw new NotImplementedException(); }
		   internal unsafe static int audioGetRecordingAmplitude() { throw new NotImplementedException(); }
		   internal unsafe static AudioRetType audioStartPlaying(sbyte* buffer, int buflen) { throw new NotImplementedException(); }
		   internal unsafe static uint audioGetPlaybackPosition() { throw new NotImplementedException(); }
		   internal unsafe static AudioRetType EasyVCT_AudioRead(byte[] buffer, char* path) { throw new NotImplementedException(); }
		   internal unsafe static AudioRetType EasyVCT_AudioWrite(byte[] buffer, char* path) { throw new NotImplementedException(); }
		   internal static AudioRetType EasyVCT_AudioValidateFile(byte[] buffer, bool checkSize) { throw new NotImplementedException(); }
		   internal static AudioRetType EasyVCT_AudioConvertToStandardFormat(byte[] buffer) { throw new NotImplementedException(); }
		   internal static AudioRetType EasyVCT_AudioStartPlaying(byte[] buffer) { throw new NotImplementedException(); }
		   internal static AudioRetType EasyVCT_AudioStopRecording(byte[] buffer) { throw new NotImplementedException(); }
		   internal static AudioRetType EasyVCT_AudioLoadPhrase(byte[] buffer, string voiceName, string fileName) { throw new NotImplementedException(); }
	}
}
