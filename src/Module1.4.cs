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

		   // Recording: the open wave-in device and its queued buffers of 0.1 s each, filled in
		   // order. Playback: the copy of the data and its header, kept until the next start
		   // (audioStopPlaying closes the device `ru`).
		   private unsafe static HWAVEIN__* rec_handle;
		   private unsafe static wavehdr_tag* rec_headers;
		   private unsafe static sbyte* rec_data;
		   private static int rec_num_headers;
		   private const uint REC_BUFFER_BYTES = 8820;
		   private const uint WAVE_MAPPER = 0xFFFFFFFF;
		   private const uint WHDR_DONE = 1;
		   private const uint TIME_SAMPLES = 2;
		   private unsafe static sbyte* play_data;
		   private unsafe static wavehdr_tag* play_header;

		   /// <summary>
		   /// Opens the wave-in device at 44100 Hz, 16-bit mono, queues buffers for max_rec_time
		   /// seconds and starts recording.
		   /// </summary>
		   internal unsafe static AudioRetType audioStartRecording(uint max_rec_time)
		   {
				int i;
				HWAVEIN__* handle;
				tWAVEFORMATEX format;
				if (rec_handle != null)
					 return AudioRetType.audioRetTypeError;

				format.wFormatTag = 1;
				format.nChannels = 1;
				format.nSamplesPerSec = 44100;
				format.nAvgBytesPerSec = 88200;
				format.nBlockAlign = 2;
				format.wBitsPerSample = 16;
				format.cbSize = 0;
				if (waveInOpen(&handle, WAVE_MAPPER, &format, 0, 0, 0) != 0)
					 return AudioRetType.audioRetTypeError;

				rec_num_headers = (int)max_rec_time * 10;
				rec_headers = (wavehdr_tag*)malloc((uint)(rec_num_headers * sizeof(wavehdr_tag)));
				rec_data = (sbyte*)malloc((uint)rec_num_headers * REC_BUFFER_BYTES);
				for (i = 0; i < rec_num_headers; i++)
				{
					 memset(&rec_headers[i], 0, (uint)sizeof(wavehdr_tag));
					 rec_headers[i].lpData = rec_data + i * REC_BUFFER_BYTES;
					 rec_headers[i].dwBufferLength = REC_BUFFER_BYTES;
					 waveInPrepareHeader(handle, &rec_headers[i], (uint)sizeof(wavehdr_tag));
					 waveInAddBuffer(handle, &rec_headers[i], (uint)sizeof(wavehdr_tag));
				}
				waveInStart(handle);
				rec_handle = handle;

				return AudioRetType.audioRetTypeSuccess;
		   }

		   /// <summary>
		   /// Stops and closes the wave-in device and leaves what was recorded, as far as it fits,
		   /// in the buffer as a standard WAV (44-byte header, 44100 Hz, 16-bit mono).
		   /// </summary>
		   internal unsafe static AudioRetType audioStopRecording(sbyte* buffer, int buflen)
		   {
				int i;
				uint num_bytes = 0;
				uint n;
				byte* hdr = (byte*)buffer;
				if (rec_handle == null || buflen < 44)
					 return AudioRetType.audioRetTypeError;

				waveInStop(rec_handle);
				waveInReset(rec_handle);
				waveInClose(rec_handle);
				rec_handle = null;

				for (i = 0; i < rec_num_headers && (rec_headers[i].dwFlags & WHDR_DONE) != 0; i++)
				{
					 n = Math.Min(rec_headers[i].dwBytesRecorded, (uint)buflen - 44 - num_bytes);
					 memcpy(hdr + 44 + num_bytes, rec_headers[i].lpData, n);
					 num_bytes += n;
				}
				free(rec_headers);
				free(rec_data);
				rec_headers = null;
				rec_data = null;
				rec_num_headers = 0;

				hdr[0] = (byte)'R'; hdr[1] = (byte)'I'; hdr[2] = (byte)'F'; hdr[3] = (byte)'F';
				*(int*)(hdr + 4) = (int)num_bytes + 44 - 8;
				hdr[8] = (byte)'W'; hdr[9] = (byte)'A'; hdr[10] = (byte)'V'; hdr[11] = (byte)'E';
				hdr[12] = (byte)'f'; hdr[13] = (byte)'m'; hdr[14] = (byte)'t'; hdr[15] = (byte)' ';
				*(int*)(hdr + 16) = 16;
				*(short*)(hdr + 20) = 1;
				*(short*)(hdr + 22) = 1;
				*(int*)(hdr + 24) = 44100;
				*(int*)(hdr + 28) = 88200;
				*(short*)(hdr + 32) = 2;
				*(short*)(hdr + 34) = 16;
				hdr[36] = (byte)'d'; hdr[37] = (byte)'a'; hdr[38] = (byte)'t'; hdr[39] = (byte)'a';
				*(int*)(hdr + 40) = (int)num_bytes;

				return AudioRetType.audioRetTypeSuccess;
		   }

		   /// <summary>
		   /// The RMS level of the latest recorded buffer in dB of full scale, -96..0; -96 when
		   /// nothing has been recorded yet. Example: a sine of half full scale gives -9.
		   /// </summary>
		   internal unsafe static int audioGetRecordingAmplitude()
		   {
				int i;
				int latest = -1;
				double sum = 0.0;
				if (rec_handle == null)
					 return -96;

				for (i = 0; i < rec_num_headers && (System.Threading.Volatile.Read(ref rec_headers[i].dwFlags) & WHDR_DONE) != 0; i++)
					 latest = i;
				if (latest < 0 || rec_headers[latest].dwBytesRecorded < 2)
					 return -96;

				short* samples = (short*)rec_headers[latest].lpData;
				int num_samples = (int)rec_headers[latest].dwBytesRecorded / 2;
				for (i = 0; i < num_samples; i++)
					 sum += (double)samples[i] * samples[i];
				double db = 20.0 * log(sqrt(sum / num_samples) / 32768.0) / log(10.0);

				return db < -96.0 ? -96 : db > 0.0 ? 0 : (int)db;
		   }

		   /// <summary>
		   /// Opens the wave-out device with the buffer's format and queues a copy of its data;
		   /// returns once queued. The device stays in ru until audioStopPlaying, and the copy
		   /// until the next start.
		   /// </summary>
		   internal unsafe static AudioRetType audioStartPlaying(sbyte* buffer, int buflen)
		   {
				HWAVEOUT__* handle;
				tWAVEFORMATEX format;
				byte* hdr = (byte*)buffer;
				AudioRetType ret_status = audioValidateFile(buffer, buflen, true);
				if (ret_status != AudioRetType.audioRetTypeSuccess)
					 return ret_status;

				audioStopPlaying();
				if (play_data != null)
				{
					 free(play_data);
					 free(play_header);
				}

				uint data_size = (uint)(*(int*)(hdr + 40));
				play_data = (sbyte*)malloc(data_size + 1);
				memcpy(play_data, hdr + 44, data_size);
				play_header = (wavehdr_tag*)malloc((uint)sizeof(wavehdr_tag));
				memset(play_header, 0, (uint)sizeof(wavehdr_tag));
				play_header->lpData = play_data;
				play_header->dwBufferLength = data_size;

				format.wFormatTag = 1;
				format.nChannels = *(ushort*)(hdr + 22);
				format.nSamplesPerSec = *(uint*)(hdr + 24);
				format.wBitsPerSample = *(ushort*)(hdr + 34);
				format.nBlockAlign = (ushort)(format.nChannels * format.wBitsPerSample / 8);
				format.nAvgBytesPerSec = format.nSamplesPerSec * format.nBlockAlign;
				format.cbSize = 0;
				if (waveOutOpen(&handle, WAVE_MAPPER, &format, 0, 0, 0) != 0)
					 return AudioRetType.audioRetTypeError;

				waveOutPrepareHeader(handle, play_header, (uint)sizeof(wavehdr_tag));
				waveOutWrite(handle, play_header, (uint)sizeof(wavehdr_tag));
				ru = handle;

				return AudioRetType.audioRetTypeSuccess;
		   }

		   /// <summary>
		   /// The playback position in samples, 0 when no device is open.
		   /// </summary>
		   internal unsafe static uint audioGetPlaybackPosition()
		   {
				mmtime_tag position;
				HWAVEOUT__* handle = ru;
				if (handle == null)
					 return 0;

				position.wType = TIME_SAMPLES;
				position.u = 0;
				position.u_high = 0;
				waveOutGetPosition(handle, &position, (uint)sizeof(mmtime_tag));

				return position.u;
		   }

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
