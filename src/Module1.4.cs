using System;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;

namespace EasyVCT
{
    partial class Module1
	{
		   /// <summary>
		   /// Checks the 44-byte header of a PCM WAV image: "RIFF", "WAVE", "fmt " and "data" at
		   /// their fixed offsets, format tag 1, 1 or 2 channels, 8 or 16 bits. With checkSize
		   /// the data size (offset 40) must also fit in the buffer after the header.
		   /// </summary>
		   internal unsafe static AudioRetType audioValidateFile(sbyte* buffer, int buflen, bool checkSize)
		   {
				byte* hdr = (byte*)buffer;
				if (buflen < 44
					 || hdr[0] != 'R' || hdr[1] != 'I' || hdr[2] != 'F' || hdr[3] != 'F'
					 || hdr[8] != 'W' || hdr[9] != 'A' || hdr[10] != 'V' || hdr[11] != 'E'
					 || hdr[12] != 'f' || hdr[13] != 'm' || hdr[14] != 't' || hdr[15] != ' '
					 || hdr[36] != 'd' || hdr[37] != 'a' || hdr[38] != 't' || hdr[39] != 'a')
					 return AudioRetType.WAV_FILE_ERROR_FORMAT_NOT_SUPPORTED;

				int format_tag = *(ushort*)(hdr + 20);
				int num_channels = *(ushort*)(hdr + 22);
				int num_bits = *(ushort*)(hdr + 34);
				if (format_tag != 1 || (num_channels != 1 && num_channels != 2) || (num_bits != 8 && num_bits != 16))
					 return AudioRetType.WAV_FILE_ERROR_FORMAT_NOT_SUPPORTED;

				if (checkSize && !audioDataFits((long)(uint)(*(int*)(hdr + 40)), buflen))
					 return AudioRetType.WAV_FILE_ERROR_DATA_OVERFLOW;

				return AudioRetType.WAV_FILE_ERROR_OK;
		   }

		   [DllImport("libspeexdsp.dll", EntryPoint = "speex_resampler_destroy", CallingConvention = CallingConvention.Cdecl)]
		   internal static extern unsafe void speex_resampler_destroy([In] SpeexResamplerState_* p0);

		   [DllImport("libspeexdsp.dll", EntryPoint = "speex_resampler_skip_zeros", CallingConvention = CallingConvention.Cdecl)]
		   internal static extern unsafe int speex_resampler_skip_zeros([In] SpeexResamplerState_* p0);

		   [DllImport("libspeexdsp.dll", EntryPoint = "speex_resampler_get_input_latency", CallingConvention = CallingConvention.Cdecl)]
		   internal static extern unsafe int speex_resampler_get_input_latency([In] SpeexResamplerState_* p0);

		   /// <summary>
		   /// Resamples 16-bit mono data to rate and updates the header (rate at 24, byte rate at
		   /// 28, data size at 40, RIFF size at 4). Refuses, leaving the buffer as it was, data
		   /// that would not fit in buflen. Example: 1 s at 22050 Hz (44100 bytes) becomes 1 s at
		   /// 44100 Hz (88200 bytes).
		   /// </summary>
		   internal unsafe static AudioRetType audioResample(sbyte* buffer, int buflen, uint rate)
		   {
				int err;
				AudioRetType ret_status = audioValidateFile(buffer, buflen, true);
				if (ret_status != AudioRetType.audioRetTypeSuccess)
					 return ret_status;

				byte* hdr = (byte*)buffer;
				if (*(ushort*)(hdr + 22) != 1 || *(ushort*)(hdr + 34) != 16 || rate == 0)
					 return AudioRetType.audioRetTypeError;

				uint old_rate = (uint)(*(int*)(hdr + 24));
				uint in_len = (uint)(*(int*)(hdr + 40)) / 2;
				uint out_len = (uint)((ulong)in_len * rate / old_rate);
				if (old_rate == 0 || !audioDataFits((long)out_len * 2, buflen))
					 return AudioRetType.audioRetTypeError;

				SpeexResamplerState_* st = speex_resampler_init(1, old_rate, rate, 4, &err);
				if (st == null)
					 return AudioRetType.audioRetTypeError;

				// The filter's delay is skipped at the start and flushed out with zeros at the end,
				// so the output lines up with the input and keeps its full length.
				speex_resampler_skip_zeros(st);
				uint latency = (uint)speex_resampler_get_input_latency(st);
				short* in_samples = (short*)malloc((in_len + latency) * 2);
				short* out_samples = (short*)malloc(out_len * 2 + 2);
				memcpy(in_samples, hdr + 44, in_len * 2);
				memset(in_samples + in_len, 0, latency * 2);
				in_len += latency;
				speex_resampler_process_int(st, 0, in_samples, &in_len, out_samples, &out_len);
				speex_resampler_destroy(st);
				memcpy(hdr + 44, out_samples, out_len * 2);
				free(in_samples);
				free(out_samples);

				*(int*)(hdr + 24) = (int)rate;
				*(int*)(hdr + 28) = (int)rate * 2;
				*(int*)(hdr + 40) = (int)out_len * 2;
				*(int*)(hdr + 4) = (int)out_len * 2 + 44 - 8;
				return ret_status;
		   }

		   internal unsafe static AudioRetType audioStartRecording(uint max_rec_time) { throw new NotImplementedException(); }
		   internal unsafe static AudioRetType audioStopRecording(sbyte* buffer, int buflen) { throw new NotImplementedException(); }
		   internal unsafe static int audioGetRecordingAmplitude() { throw new NotImplementedException(); }
		   internal unsafe static AudioRetType audioStartPlaying(sbyte* buffer, int buflen) { throw new NotImplementedException(); }
		   internal unsafe static uint audioGetPlaybackPosition() { throw new NotImplementedException(); }

		   /// <summary>
		   /// Reads the file into the buffer, as much of it as fits; the rest of the buffer is
		   /// cleared. A file longer than the buffer is then reported by the validation as
		   /// WAV_FILE_ERROR_DATA_OVERFLOW.
		   /// </summary>
		   internal unsafe static AudioRetType EasyVCT_AudioRead(byte[] buffer, char* path)
		   {
				int num_read = 0;
				int n;
				System.Array.Clear(buffer, 0, buffer.Length);
				try
				{
					 using (FileStream fs = new FileStream(new string(path), FileMode.Open, FileAccess.Read, FileShare.Read))
					 {
						  while (num_read < buffer.Length && (n = fs.Read(buffer, num_read, buffer.Length - num_read)) > 0)
								num_read += n;
					 }
				}
				catch (IOException)
				{
					 return AudioRetType.audioRetTypeError;
				}
				catch (UnauthorizedAccessException)
				{
					 return AudioRetType.audioRetTypeError;
				}

				return AudioRetType.audioRetTypeSuccess;
		   }

		   /// <summary>
		   /// Writes the header and the data (44 + data size bytes) to the file.
		   /// </summary>
		   internal unsafe static AudioRetType EasyVCT_AudioWrite(byte[] buffer, char* path)
		   {
				int data_size = BitConverter.ToInt32(buffer, 40);
				if (!audioDataFits((long)(uint)data_size, buffer.Length))
					 return AudioRetType.audioRetTypeError;

				using (FileStream fs = new FileStream(new string(path), FileMode.Create, FileAccess.Write))
				{
					 fs.Write(buffer, 0, 44 + data_size);
				}

				return AudioRetType.audioRetTypeSuccess;
		   }

		   internal unsafe static AudioRetType EasyVCT_AudioValidateFile(byte[] buffer, bool checkSize)
		   {
				AudioRetType ret_val;
				fixed (byte* buffer_ptr = buffer)
				{
					 ret_val = audioValidateFile((sbyte*)buffer_ptr, buffer.Length, checkSize);
				}
				return ret_val;
		   }

		   internal unsafe static AudioRetType EasyVCT_AudioConvertToStandardFormat(byte[] buffer)
		   {
				AudioRetType ret_val;
				fixed (byte* buffer_ptr = buffer)
				{
					 ret_val = audioConvertToStandardFormat((sbyte*)buffer_ptr, buffer.Length);
				}
				return ret_val;
		   }

		   internal unsafe static AudioRetType EasyVCT_AudioStartPlaying(byte[] buffer)
		   {
				AudioRetType ret_val;
				fixed (byte* buffer_ptr = buffer)
				{
					 ret_val = audioStartPlaying((sbyte*)buffer_ptr, buffer.Length);
				}
				return ret_val;
		   }

		   internal unsafe static AudioRetType EasyVCT_AudioStopRecording(byte[] buffer)
		   {
				AudioRetType ret_val;
				fixed (byte* buffer_ptr = buffer)
				{
					 ret_val = audioStopRecording((sbyte*)buffer_ptr, buffer.Length);
				}
				return ret_val;
		   }

		   /// <summary>
		   /// Reads the phrase's recording (&lt;voiceDir&gt;&lt;voice&gt;/&lt;file&gt;.wav) into the
		   /// buffer and replays its edits from the info file: each &lt;tr;left;right&gt; in order
		   /// with audioTrim (seconds, as the audio stood before that trim), then the last
		   /// &lt;vc;N&gt; with audioVolumeAdjust at gain N/5 (5 = as recorded). Example:
		   /// "&lt;tr;0.5;2&gt;&lt;vc;7&gt;&lt;tr;0.25;1&gt;" keeps 0.75..1.5 s of the recording at
		   /// gain 1.4. Error when the wav is missing or invalid, or when an edit fails.
		   /// </summary>
		   internal unsafe static AudioRetType EasyVCT_AudioLoadPhrase(byte[] buffer, string voiceName, string fileName)
		   {
				AudioRetType ret_val;
				string wav_path = new string(getVoiceDirPath()) + voiceName + "\\" + fileName + ".wav";
				string volume = null;
				if (!File.Exists(wav_path))
					 return AudioRetType.audioRetTypeError;

				fixed (char* path_ptr = wav_path)
				{
					 ret_val = EasyVCT_AudioRead(buffer, path_ptr);
				}
				if (ret_val == AudioRetType.audioRetTypeSuccess)
					 ret_val = EasyVCT_AudioValidateFile(buffer, true);

				string[] edits = GetVoiceSetting(voiceName, fileName).Split("<>".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				fixed (byte* buffer_ptr = buffer)
				{
					 foreach (string edit in edits)
					 {
						  string[] fields = edit.Split(';');
						  if (ret_val != AudioRetType.audioRetTypeSuccess)
								break;
						  if (fields[0] == "tr" && fields.Length == 3)
								ret_val = audioTrim((sbyte*)buffer_ptr, buffer.Length,
									 double.Parse(fields[1], CultureInfo.InvariantCulture), double.Parse(fields[2], CultureInfo.InvariantCulture));
						  else if (fields[0] == "vc" && fields.Length == 2)
								volume = fields[1];
					 }
					 if (ret_val == AudioRetType.audioRetTypeSuccess && volume != null)
						  ret_val = audioVolumeAdjust((sbyte*)buffer_ptr, buffer.Length, double.Parse(volume, CultureInfo.InvariantCulture) / 5.0);
				}

				return ret_val;
		   }
	}
}
