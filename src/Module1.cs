/*
 * Implements the managed side of the program, built on the native imports. It edits WAVE audio
 * buffers in place, wraps playback status, loads the UI text table with per-culture overrides, and
 * manages voice folders and each voice's tag-style info file. It also packages installers,
 * enforces a single running instance, and keeps window settings between runs. The audio editors
 * each call audioValidateFile, read header fields at fixed offsets of the 44-byte header, and
 * check sizes with audioDataFits before touching sample words after byte 44. Those that change
 * length also rewrite the data size at offset 40 and the RIFF size at offset 4. Voice settings
 * follow a ReadVoiceInfo, string edit and WriteVoiceInfo cycle, so each Set or Append rewrites the
 * whole file.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Globalization;
using Microsoft.Win32;
using EasyVCT_Util;

namespace EasyVCT
{
    partial class Module1
	{
		   /// <summary>
		   /// The double overload sits beside the imported int abs, so the argument type picks
		   /// which one a call uses.
		   /// </summary>
		   internal static double abs(double _X)
		   {
				double result = fabs(_X);

				return result;
		   }

		   /// <summary>
		   /// Checks that dataBytes of sample data after the 44-byte header fit inside buflen. The
		   /// sum is done in long, so adding two 32-bit sizes cannot wrap. For example, with buflen
		   /// 1044, 1000 fits, while 1001 and any negative value do not.
		   /// </summary>
		   private static bool audioDataFits(long dataBytes, int buflen)
		   {
				return dataBytes >= 0 && 44 + dataBytes <= (long)buflen;
		   }

		   /// <summary>
		   /// Multiplies every sample by gain in 16.16 fixed point and saturates to the 16-bit
		   /// range. The header is left untouched because the length does not change.
		   /// </summary>
		   internal unsafe static AudioRetType audioVolumeAdjust(sbyte* buffer, int buflen, double gain)
		   {
				int sample;
				int new_sample;
				WaveHdrType* wavhdr_ptr;
				int num_samples_oct16;
				AudioRetType ret_status = audioValidateFile(buffer, buflen, true);
				if (ret_status != AudioRetType.audioRetTypeSuccess)
					 return ret_status;

				short* samples;
				uint bits_per_sample;
				uint MAX_SAMPLE;
				long new_sample_l;

				bits_per_sample = 16;
				wavhdr_ptr = (WaveHdrType*)buffer;
				// These offsets read the channel count, bits per sample and data byte count from
				// the standard 44-byte RIFF/WAVE header.
				int num_channels = *(ushort*)((byte*)wavhdr_ptr + 22);
				int num_bits = *(ushort*)((byte*)wavhdr_ptr + 34);
				int NumBytes = *(int*)((byte*)wavhdr_ptr + 40);
				// Frames equal data bytes divided by bytes per frame. For example, 88200 bytes of
				// 16-bit mono give 44100.
				num_samples_oct16 = unchecked((int)((uint)NumBytes / (uint)(num_channels * ((uint)num_bits / 8u))));
				// Both the declared byte count and the span of 16-bit words the loop will touch
				// must fit in buflen. The loop walks words by frame count whatever the channel or
				// bit layout.
				if (!audioDataFits((long)(uint)NumBytes, buflen) || !audioDataFits((long)(uint)num_samples_oct16 * 2, buflen))
					 return AudioRetType.audioRetTypeError;

				samples = (short*)((buffer + 44));
				MAX_SAMPLE = (uint)(int)(1 << (int)bits_per_sample);
				// Turns gain into a 16.16 fixed-point factor. For example, gain 0.5 becomes 32768,
				// and 1.0 becomes 65536.
				gain *= unchecked((int)MAX_SAMPLE);
				for (sample = 0; sample < num_samples_oct16; sample++)
				{
					 // The factor is cut to a whole number before the multiply, which is done in
					 // long so it cannot overflow. For example, sample 1000 times 32768 shifted
					 // right 16 gives 500.
					 new_sample_l = (long)samples[sample] * (long)gain;
					 new_sample = unchecked((int)(new_sample_l >> (int)bits_per_sample));

					 // Results beyond the 16-bit range are clipped rather than wrapped. For
					 // example, gain 2.0 on sample 20000 gives 40000, which is stored as 32767.
					 if (new_sample > (int)32767)
					 {
						  new_sample = 32767;
					 }
					 else if (new_sample < (int)-32768)
					 {
						  new_sample = -32768;
					 }

					 samples[sample] = (short)new_sample;
				}

				return ret_status;
		   }

		   /// <summary>
		   /// Keeps the span from left to right seconds, shifts it to the start of the data, and
		   /// fades 1000 samples in at the start and out at the end to avoid clicks.
		   /// </summary>
		   internal unsafe static AudioRetType audioTrim(sbyte* buffer, int buflen, double left, double right)
		   {
				int i;
				WaveHdrType* wavehdr_ptr;
				int new_num_samples_oct16;
				int num_samples_oct16;
				double fraction;
				AudioRetType ret_status = audioValidateFile(buffer, buflen, true);
				if (ret_status != AudioRetType.audioRetTypeSuccess)
					 return ret_status;

				int num_samples_to_cut_off_left = 0;
				int num_samples_to_cut_off_right = 0;
				const int num_samples_to_faderamp = 1000;
				wavehdr_ptr = (WaveHdrType*)buffer;
				int num_channels = *(ushort*)((byte*)wavehdr_ptr + 22);
				int num_bits = *(ushort*)((byte*)wavehdr_ptr + 34);
				num_samples_oct16 = unchecked((int)((uint)(*(int*)((byte*)wavehdr_ptr + 40)) / (uint)(num_channels * (num_bits / 8))));
				if (!audioDataFits((long)(uint)(*(int*)((byte*)wavehdr_ptr + 40)), buflen) || !audioDataFits((long)(uint)num_samples_oct16 * 2, buflen))
					 return AudioRetType.audioRetTypeError;

				// The recording length in seconds is frames divided by the sample rate at offset
				// 24. For example, 88200 frames at 44100 give 2.0.
				double arec_len = (double)num_samples_oct16 / (double)(*(int*)((byte*)wavehdr_ptr + 24));
				// A right bound past the end is clamped rather than rejected; a left bound at or
				// past the end, or an empty or inverted range, is an error (a right of 0 keeps to
				// the end).
				if (right > (double)arec_len)
					 right = (double)arec_len;

				if ((double)left >= arec_len || right > (double)arec_len || (right != 0.0 && right <= (double)left))
					 return AudioRetType.audioRetTypeError;

				// With 88200 frames, 2.0 seconds, left 0.5 and right 1.5, 22050 frames are cut
				// from the front. The back cut is 88200 - 66150 = 22050, which leaves 44100.
				num_samples_to_cut_off_left = (int)((double)left / (double)arec_len * (double)num_samples_oct16);
				if (right != 0.0)
				{
					 num_samples_to_cut_off_right = (int)((double)num_samples_oct16 - (double)right / (double)arec_len * (double)num_samples_oct16);
				}

				new_num_samples_oct16 = num_samples_oct16 - num_samples_to_cut_off_left - num_samples_to_cut_off_right;
				// If the cuts would leave nothing, the whole recording is kept with no cut. The
				// header's data size is then set to the kept frames times bytes per frame, and the
				// RIFF size to data plus 36.
				if (new_num_samples_oct16 <= 0)
				{
					 new_num_samples_oct16 = num_samples_oct16;
					 num_samples_to_cut_off_left = 0;
					 num_samples_to_cut_off_right = 0;
				}

				*(int*)((byte*)wavehdr_ptr + 40) = new_num_samples_oct16 * ((num_channels) * (num_bits / 8));
				*(int*)((byte*)wavehdr_ptr + 4) = (int)(*(int*)((byte*)wavehdr_ptr + 40)) + 44 - 8;
				short* samples_ptr = (short*)((buffer + 44));
				for (i = 0; i < new_num_samples_oct16; i++)
				{
					 // Reads ahead of the write position, or at it, so the forward in-place copy
					 // never overwrites a sample before it is moved.
					 short sample_value = *(short*)((byte*)samples_ptr + 2 * (i + num_samples_to_cut_off_left));

					 // Fade-in: frame i is scaled by i/1000, so frame 0 becomes silent and frame
					 // 500 is halved.
					 if (i < num_samples_to_faderamp)
					 {
						  fraction = i;

						  fraction /= num_samples_to_faderamp;

						  sample_value = (short)(int)(sample_value * fraction);
					 }
					 // Fade-out over the last 999 frames. For example, 100 frames from the end
					 // scales by 0.1. With fewer than 2000 frames kept, both ramps apply to the
					 // middle frames.
					 if (new_num_samples_oct16 - i < num_samples_to_faderamp)
					 {
						  fraction = new_num_samples_oct16 - i;

						  fraction /= num_samples_to_faderamp;

						  sample_value = (short)(int)(sample_value * fraction);
					 }

					 samples_ptr[i] = sample_value;
				}

				return ret_status;
		   }

		   /// <summary>
		   /// Inserts time seconds of silence before the existing samples, growing the data in
		   /// place inside buflen.
		   /// </summary>
		   internal unsafe static AudioRetType audioPadStart(sbyte* buffer, int buflen, double time)
		   {
				int i;
				WaveHdrType* wavehdr_ptr;
				int num_samples_to_pad;
				short* samples;
				AudioRetType ret_status = audioValidateFile(buffer, buflen, true);
				if (ret_status != AudioRetType.audioRetTypeSuccess)
					 return ret_status;

				wavehdr_ptr = (WaveHdrType*)buffer;
				int num_channels = *(ushort*)((byte*)wavehdr_ptr + 22);
				int num_bits = *(ushort*)((byte*)wavehdr_ptr + 34);
				int num_samples_oct16 = unchecked((int)((uint)(*(int*)((byte*)wavehdr_ptr + 40)) / (uint)(num_channels * (num_bits / 8))));
				// Pad frames are the seconds times the sample rate, cut to a whole number. For
				// example, 0.25 s at 44100 gives 11025.
				num_samples_to_pad = (int)(time * (uint)(*(int*)((byte*)wavehdr_ptr + 24)));
				// Rejects negative padding and any result whose byte size or word span would
				// exceed buflen, before the header is changed.
				if (num_samples_to_pad < 0 || num_samples_oct16 < 0
					 || !audioDataFits((long)(uint)(*(int*)((byte*)wavehdr_ptr + 40)) + (long)num_samples_to_pad * (num_channels * (num_bits / 8)), buflen)
					 || !audioDataFits(((long)num_samples_oct16 + num_samples_to_pad) * 2, buflen))
					 return AudioRetType.audioRetTypeError;

				*(int*)((byte*)wavehdr_ptr + 40) = *(int*)((byte*)wavehdr_ptr + 40) + num_samples_to_pad * (num_channels * (num_bits / 8));
				*(int*)((byte*)wavehdr_ptr + 4) = (int)(*(int*)((byte*)wavehdr_ptr + 40)) + 44 - 8;
				samples = (short*)((buffer + 44));
				// Moves words from the last one backward. The destination lies after the source in
				// the same buffer, so going forward would overwrite words not yet moved.
				for (i = num_samples_oct16 + num_samples_to_pad - 1; i >= num_samples_to_pad; i--)
				{
					 samples[i] = samples[i - num_samples_to_pad];
				}
				for (i = 0; i < num_samples_to_pad; i++)
				{
					 samples[i] = 0;
				}

				return ret_status;
		   }

		   /// <summary>
		   /// Adds time seconds of silence after the existing samples, growing the header the same
		   /// way as audioPadStart.
		   /// </summary>
		   internal unsafe static AudioRetType audioPadEnd(sbyte* buffer, int buflen, double time)
		   {
				int i;
				WaveHdrType* wavehdr_ptr;
				int num_samples_to_pad;
				short* samples;
				AudioRetType ret_status = audioValidateFile(buffer, buflen, true);
				if (ret_status != AudioRetType.audioRetTypeSuccess)
					 return ret_status;

				wavehdr_ptr = (WaveHdrType*)buffer;
				int num_channels = *(ushort*)((byte*)wavehdr_ptr + 22);
				int num_bits = *(ushort*)((byte*)wavehdr_ptr + 34);
				int num_samples_oct16 = unchecked((int)((uint)(*(int*)((byte*)wavehdr_ptr + 40)) / (uint)(num_channels * (num_bits / 8))));
				num_samples_to_pad = (int)(time * (uint)(*(int*)((byte*)wavehdr_ptr + 24)));
				if (num_samples_to_pad < 0 || num_samples_oct16 < 0
					 || !audioDataFits((long)(uint)(*(int*)((byte*)wavehdr_ptr + 40)) + (long)num_samples_to_pad * (num_channels * (num_bits / 8)), buflen)
					 || !audioDataFits(((long)num_samples_oct16 + num_samples_to_pad) * 2, buflen))
					 return AudioRetType.audioRetTypeError;

				*(int*)((byte*)wavehdr_ptr + 40) = *(int*)((byte*)wavehdr_ptr + 40) + num_samples_to_pad * (num_channels * (num_bits / 8));
				*(int*)((byte*)wavehdr_ptr + 4) = (int)(*(int*)((byte*)wavehdr_ptr + 40)) + 44 - 8;
				samples = (short*)((buffer + 44));
				// Only the new tail is zeroed, and the existing samples stay where they are.
				for (i = num_samples_oct16; i < num_samples_oct16 + num_samples_to_pad; i++)
				{
					 samples[i] = 0;
				}

				return ret_status;
		   }

		   /// <summary>
		   /// Rewrites the buffer in place as 16-bit mono PCM. Stereo is averaged to mono and 8-bit
		   /// is widened. Anything not at 44100 Hz is then passed to audioResample.
		   /// </summary>
		   internal unsafe static AudioRetType audioConvertToStandardFormat(sbyte* buffer, int buflen)
		   {
				int i;
				byte* uint8_ptr;
				WaveHdrType* wavehdr_ptr;
				short sample_s_1;
				short sample_s_2;
				AudioRetType ret_status = audioValidateFile(buffer, buflen, true);
				if (ret_status != AudioRetType.audioRetTypeSuccess)
					 return ret_status;

				short* samples_ptr;
				uint sample_rate;
				short new_sample_16;
				byte new_sample_8;
				int num_samples_oct16;
				wavehdr_ptr = (WaveHdrType*)buffer;
				int num_channels = *(ushort*)((byte*)wavehdr_ptr + 22);
				int num_bits = *(ushort*)((byte*)wavehdr_ptr + 34);
				// Frames equal data bytes divided by bytes per sample, then by channels. For
				// example, 1000 bytes of 8-bit stereo give 500 frames.
				num_samples_oct16 = unchecked((int)((uint)(*(int*)((byte*)wavehdr_ptr + 40)) / (uint)(num_bits / 8) / (uint)num_channels));
				sample_rate = (uint)(*(int*)((byte*)wavehdr_ptr + 24));
				if (!audioDataFits((long)(uint)(*(int*)((byte*)wavehdr_ptr + 40)), buflen) || !audioDataFits((long)(uint)num_samples_oct16 * 2, buflen))
					 return AudioRetType.audioRetTypeError;

				// The new data size follows from halving for stereo and doubling for 8-bit. For
				// example, 1000 bytes of 8-bit stereo become 500 and then 1000, which is 500
				// frames of 2 bytes.
				if (num_channels == (int)2)
				{
					 // stereo in, mono out
					 *(int*)((byte*)wavehdr_ptr + 40) = unchecked((int)((uint)(*(int*)((byte*)wavehdr_ptr + 40)) / (uint)2));
				}
				if (num_bits == (int)8)
				{
					 // change 8 bit to 16 bits
					 *(int*)((byte*)wavehdr_ptr + 40) = *(int*)((byte*)wavehdr_ptr + 40) * (int)2;
				}
				*(short*)((byte*)wavehdr_ptr + 20) = (short)(int)1;
				*(short*)((byte*)wavehdr_ptr + 32) = (short)2;
				*(short*)((byte*)wavehdr_ptr + 34) = (short)16;
				*(int*)((byte*)wavehdr_ptr + 4) = (int)(*(int*)((byte*)wavehdr_ptr + 40)) + 44 - 8;
				*(short*)((byte*)wavehdr_ptr + 22) = (short)(int)1;
				// By here the header says format 1, one channel, 16 bits and block align 2, with
				// the RIFF size matching the new data size. The original layout survives only in
				// num_channels and num_bits, which steer the loop below.
				short sample_s = 0;
				// A byte cursor reads the source while samples_ptr writes the output over the same
				// memory; output never gets ahead of input for stereo input, since every output
				// frame of 2 bytes consumes at least 2 input bytes. 8-bit mono input doubles, so it
				// is first moved to the back half of the output, where it is read ahead of the writes.
				uint8_ptr = (byte*)((byte*)buffer + 44);
				samples_ptr = (short*)((buffer + 44));
				if (num_bits == (int)8 && num_channels == (int)1)
				{
					 // Copies from the last byte backward because the destination lies after the
					 // source and the two overlap.
					 for (i = num_samples_oct16 - 1; i >= 0; i--)
						  uint8_ptr[num_samples_oct16 + i] = uint8_ptr[i];
					 uint8_ptr += num_samples_oct16;
				}
				for (i = 0; i < num_samples_oct16; i++)
				{
					 if (num_bits == (int)8)
					 {
						  if (num_channels == (int)1)
						  {
								new_sample_8 = *uint8_ptr;

								uint8_ptr++;

								// Unsigned 8-bit is centred and scaled. Byte 200 becomes 18432,
								// 128 becomes 0, and 0 becomes -32768.
								sample_s = (short)((new_sample_8 - 128) << 8);
						  }
						  else
						  {
								// have to stereo in, mono out conversion
								new_sample_8 = *uint8_ptr;

								uint8_ptr++;

								// 8-bit samples are unsigned, so the midpoint 128 is taken off
								// before shifting left 8 bits to scale into the 16-bit range.
								new_sample_16 = (short)(new_sample_8 - 128);

								sample_s_1 = (short)(new_sample_16 << 8);

								new_sample_8 = *uint8_ptr;

								uint8_ptr++;

								new_sample_16 = (short)(new_sample_8 - 128);

								sample_s_2 = (short)(new_sample_16 << 8);

								// Halving each channel before adding keeps the sum inside a short.
								// For example, 32767 and 32767 give 16383 + 16383 = 32766.
								sample_s = (short)(sample_s_1 / 2 + sample_s_2 / 2);
						  }
					 }
					 else
					 {
						  if (num_channels == (int)1)
						  {
								// The word is read and later written back at the same offset, so
								// 16-bit mono data is unchanged apart from the header.
								sample_s = *(short*)uint8_ptr;
								uint8_ptr++;

								uint8_ptr++;
						  }
						  else
						  {
								// Each stereo frame uses 4 input bytes to make one 2-byte output
								// word. Input 1000 and 3000 averages to 500 + 1500 = 2000.
								sample_s_1 = *(short*)uint8_ptr;
								uint8_ptr++;
								uint8_ptr++;
								sample_s_2 = *(short*)uint8_ptr;
								uint8_ptr++;
								uint8_ptr++;
								sample_s = (short)(sample_s_1 / 2 + sample_s_2 / 2);
						  }
					 }
					 samples_ptr[i] = sample_s;
				}
				// Resampling runs after the channel and bit conversion, so audioResample always
				// receives 16-bit mono data.
				if (sample_rate != (int)44100)
				{
					 audioResample(buffer, buflen, 44100);
				}

				return ret_status;
		   }

		   /// <summary>
		   /// Adds the appended buffer's data after the end of the destination's data. Both headers
		   /// are given a 44100 rate first, without any resampling.
		   /// </summary>
		   internal unsafe static AudioRetType audioAppend(sbyte* buffer, int buflen, sbyte* append_buffer, int append_buflen)
		   {
				int i;
				WaveHdrType* wavehdr_ptr;
				WaveHdrType* append_wavehdr_ptr;
				AudioRetType ret_status = audioValidateFile(buffer, buflen, false);
				if (ret_status != AudioRetType.audioRetTypeSuccess)
					 return ret_status;

				ret_status = audioValidateFile(append_buffer, append_buflen, true);
				if (ret_status != AudioRetType.audioRetTypeSuccess)
					 return ret_status;

				wavehdr_ptr = (WaveHdrType*)buffer;
				append_wavehdr_ptr = (WaveHdrType*)append_buffer;
				int num_channels = *(ushort*)((byte*)wavehdr_ptr + 22);
				int num_bits = *(ushort*)((byte*)wavehdr_ptr + 34);
				*(int*)((byte*)wavehdr_ptr + 24) = 44100;
				// From here the rate at offset 24 of both headers reads 44100, whatever it was
				// before. Both inputs should therefore already be at that rate.
				int num_samples_oct16 = unchecked((int)((uint)(*(int*)((byte*)wavehdr_ptr + 40)) / (uint)(num_channels * (num_bits / 8))));
				int append_num_channels = *(ushort*)((byte*)append_wavehdr_ptr + 22);
				int append_num_bits = *(ushort*)((byte*)append_wavehdr_ptr + 34);
				*(int*)((byte*)append_wavehdr_ptr + 24) = 44100;
				int append_num_samples_oct16 = unchecked((int)((uint)(*(int*)((byte*)append_wavehdr_ptr + 40)) / (uint)(append_num_channels * (append_num_bits / 8))));
				// Both buffers' declared sizes must fit their own lengths, and the combined size
				// must fit the destination's buflen, before anything is written.
				if (num_samples_oct16 < 0 || append_num_samples_oct16 < 0
					 || !audioDataFits((long)(uint)(*(int*)((byte*)append_wavehdr_ptr + 40)), append_buflen)
					 || !audioDataFits((long)append_num_samples_oct16 * 2, append_buflen)
					 || !audioDataFits((long)(uint)(*(int*)((byte*)wavehdr_ptr + 40)) + (long)(uint)(*(int*)((byte*)append_wavehdr_ptr + 40)), buflen)
					 || !audioDataFits(((long)num_samples_oct16 + append_num_samples_oct16) * 2, buflen))
					 return AudioRetType.audioRetTypeError;

				*(int*)((byte*)wavehdr_ptr + 40) = *(int*)((byte*)wavehdr_ptr + 40) + *(int*)((byte*)append_wavehdr_ptr + 40);
				*(int*)((byte*)wavehdr_ptr + 4) = (int)(*(int*)((byte*)wavehdr_ptr + 40)) + 44 - 8;
				// The header now holds the summed byte count. The loop copies the appended frames
				// as 16-bit words after the existing ones, which covers that byte count exactly
				// when both buffers are 16-bit mono.
				short* samples = (short*)((buffer + 44));
				short* append_samples = (short*)((append_buffer + 44));
				for (i = 0; i < append_num_samples_oct16; i++)
				{
					 samples[num_samples_oct16 + i] = append_samples[i];
				}

				return ret_status;
		   }

		   /// <summary>
		   /// Reset returns queued buffers before the close. Clearing ru afterwards means a second
		   /// call only returns success.
		   /// </summary>
		   internal unsafe static AudioRetType audioStopPlaying()
		   {
				if (ru != null)
				{
					 waveOutReset(ru);
					 waveOutClose(ru);
					 ru = null;
				}

				return AudioRetType.audioRetTypeSuccess;
		   }

		   /// <summary>
		   /// Reports playing only when the position is nonzero and has changed since the last
		   /// call, and ru is set. It stores that position in rv, and any other case resets rv to
		   /// 0. Positions 1000, 1000, 1000 on three calls give true, false, true.
		   /// </summary>
		   [return: MarshalAs(UnmanagedType.U1)]
		   internal unsafe static bool audioPlaying()
		   {
				uint _playing_pos;
				bool ret_val = false;
				_playing_pos = audioGetPlaybackPosition();
				if (_playing_pos > 0 && _playing_pos != rv && ru != null)
				{
					 ret_val = true;
					 rv = _playing_pos;
				}
				else
				{
					 ret_val = false;
					 rv = 0;
				}

				return ret_val;
		   }

		   /// <summary>
		   /// This and the following EasyVCT_ wrappers call one audio function each and return its
		   /// result unchanged.
		   /// </summary>
		   internal static AudioRetType EasyVCT_AudioStartRecording(uint max_rec_time)
		   {
				AudioRetType ret_val = audioStartRecording(max_rec_time);
				return ret_val;
		   }

		   internal static AudioRetType EasyVCT_AudioStopPlaying()
		   {
				AudioRetType ret_val = audioStopPlaying();
				return ret_val;
		   }

		   internal static uint EasyVCT_AudioGetPlaybackPosition()
		   {
				uint ret_val;
				uint pos = audioGetPlaybackPosition();

				ret_val = pos;
				return ret_val;
		   }

		   internal static int EasyVCT_AudioGetRecordingAmplitude()
		   {
				int amp;
				int ret_val;

				amp = audioGetRecordingAmplitude();

				ret_val = amp;
				return ret_val;
		   }

		   [return: MarshalAs(UnmanagedType.U1)]
		   internal static bool EasyVCT_AudioPlaying()
		   {
				bool ret_val = audioPlaying();

				return ret_val;
		   }

		   /// <summary>
		   /// Zeroes every byte of the array and always returns success. A null array throws before
		   /// anything is cleared.
		   /// </summary>
		   internal static AudioRetType EasyVCT_AudioClear(byte[] buffer)
		   {
				AudioRetType ret_val;

				ret_val = AudioRetType.audioRetTypeSuccess;

				System.Array.Clear(buffer, 0, buffer.Length);

				return ret_val;
		   }

		   /// <summary>
		   /// Builds the English text table, then overlays translations from a file named after the
		   /// UI culture, if one exists.
		   /// </summary>
		   internal unsafe static void InitTextStrings()
		   {
				string locale;
				System.Globalization.CultureInfo tn = null;

				locale = (string)null;

				bool invalidLocale = false;

				string text = null;
				invalidLocale = false;

				// A new table replaces any earlier one. Hashtable.Add throws on a repeated key, so
				// every key in this list must be distinct.
				TextHandle.strings = new Hashtable();

				TextHandle.strings.Add("TXT_ABOUT_DORLEREN_VOICE_STUDIO", "About Voice Studio");
				TextHandle.strings.Add("TXT_ALL_PHRASES_MUST_BE_RECORDED_TO_CREATE_INSTALLER", "All phrases must be recorded before installer can be created.");
				TextHandle.strings.Add("TXT_ALL_PHRASES_MUST_BE_RECORDED_TO_MAIL", "All phrases must be recorded before voice can be mailed.");
				TextHandle.strings.Add("TXT_ALL_PHRASES_MUST_BE_RECORDED_TO_SAVE", "All phrases must be recorded before voice can be saved.");
				TextHandle.strings.Add("TXT_ALL_PHRASES_MUST_BE_RECORDED_TO_SEND", "All phrases must be recorded before voice can be sent to GPS.");
				TextHandle.strings.Add("TXT_ALL_PHRASES_MUST_BE_RECORDED_TO_TEST", "All phrases must be recorded before they can be tested.");
				TextHandle.strings.Add("TXT_AUDIO", "Audio");
				TextHandle.strings.Add("TXT_AUDIO_EXCEEDS_MAXIMUM_LENGTH", "The audio file exceeds the maximum length.");
				TextHandle.strings.Add("TXT_AUDIO_FORMAT_NOT_SUPPORTED", "The audio file format is not supported.");
				TextHandle.strings.Add("TXT_AUDIO_VOLUME_LOW_WARNING", "The audio volume is extremely low.  Ensure the microphone is properly connected or increase the microphone volume.");
				TextHandle.strings.Add("TXT_CANCEL", "Cancel");
				TextHandle.strings.Add("TXT_CLEANING_UP", "Cleaning up the files");
				TextHandle.strings.Add("TXT_CONFIRM_DELETE", "Delete the '%1' voice?");
				TextHandle.strings.Add("TXT_COPY_VOICE", "Copy Voice...");
				TextHandle.strings.Add("TXT_COPY_VOICE_INSTRUCTION", "Rename the copy of the '%1' voice.");
				TextHandle.strings.Add("TXT_COULD_NOT_DELETE_DIRECTORY_ERROR", "Can not delete directory %1.");
				TextHandle.strings.Add("TXT_COULD_NOT_DELETE_FILE_ERROR", "Can not delete file %1.");
				TextHandle.strings.Add("TXT_CREATE_INSTALLER", "Create Installer...");
				TextHandle.strings.Add("TXT_CREATING_INSTALLER", "Creating installer.");
				TextHandle.strings.Add("TXT_CREATE_NEW_VOICE", "Create New Voice");
				TextHandle.strings.Add("TXT_DATA_FILE_MISSING", "Data File Missing. \n\nUninstall the Voice Studio application. Then reinstall the Voice Studio application.");
				TextHandle.strings.Add("TXT_DELETE", "Delete");
				TextHandle.strings.Add("TXT_DELETE_VOICE", "Delete Voice...");
				TextHandle.strings.Add("TXT_DEVICE_DOES_NOT_SUPPORT_VCT_VOICES", "This GPS unit does not support Voice Studio voices.");
				TextHandle.strings.Add("TXT_DONE", "Done");
				TextHandle.strings.Add("TXT_ERROR", "Error");
				TextHandle.strings.Add("TXT_EXIT", "Exit");
				TextHandle.strings.Add("TXT_FAIL_CREATE_INSTALLER", "Failed to create installer.");
				TextHandle.strings.Add("TXT_FAIL_CREATE_VOICE_FILE", "Failed to create voice file.");
				TextHandle.strings.Add("TXT_FAIL_MAIL_VOICE", "Failed to attach installer.");
				TextHandle.strings.Add("TXT_FAIL_SAVE_VOICE", "Failed to save voice.");
				TextHandle.strings.Add("TXT_FILE", "File");
				TextHandle.strings.Add("TXT_GIVE_VOICE_A_NAME", "Enter a voice name, and select a language.");
				TextHandle.strings.Add("TXT_HELP", "Help");
				TextHandle.strings.Add("TXT_ILLEGAL_VOICE_NAME", "The voice name can not contain the following characters.\n\n%1");
				TextHandle.strings.Add("TXT_IMPORT_AUDIO_FILE", "Import Audio File...");
				TextHandle.strings.Add("TXT_LANGUAGE", "Language:");
				TextHandle.strings.Add("TXT_MAIL_VOICE", "Mail Voice...");
				TextHandle.strings.Add("TXT_MAILING_VOICE", "Attaching installer to email.");
				TextHandle.strings.Add("TXT_NAME", "Name:");
				TextHandle.strings.Add("TXT_NEW_VOICE", "New Voice...");
				TextHandle.strings.Add("TXT_NO_DEVICES_FOUND", "No GPS unit was found. Ensure that your GPS unit is properly connected, and try again.");
				TextHandle.strings.Add("TXT_NOT_ENOUGH_ROOM_ON_DEVICE_ERROR", "Insufficient memory.");
				TextHandle.strings.Add("TXT_NOTHING_TO_UNDO", "Nothing more to undo.");
				TextHandle.strings.Add("TXT_OK", "OK");
				TextHandle.strings.Add("TXT_OVERWRITE", "Overwrite?");
				TextHandle.strings.Add("TXT_PHRASE_ALREADY_RECORDED", "The '%1' phrase was already recorded. Overwrite?");
				TextHandle.strings.Add("TXT_PHRASE_MUST_BE_RECORDED_FIRST", "This phrase must first be recorded.");
				TextHandle.strings.Add("TXT_PHRASES", "Phrases");
				TextHandle.strings.Add("TXT_PLAY", "Play");
				TextHandle.strings.Add("TXT_RECORD", "Record");
				TextHandle.strings.Add("TXT_RECORD_TIP", "This phrase is not recorded.\n\nClick Record, and speak the highlighted text.");
				TextHandle.strings.Add("TXT_RECORDING", "Recording...");
				TextHandle.strings.Add("TXT_SAVE_VOICE", "Save Voice...");
				TextHandle.strings.Add("TXT_SAVING_VOICE", "Saving voice.");
				TextHandle.strings.Add("TXT_SELECT_DEVICE", "Select Device:");
				TextHandle.strings.Add("TXT_SELECT_TRIM_BOUNDS", "Select Trim Bounds");
				TextHandle.strings.Add("TXT_SEND", "Send");
				TextHandle.strings.Add("TXT_SEND_TO_GPS", "Send to GPS");
				TextHandle.strings.Add("TXT_SEND_VOICE_TO_DEVICE", "Sending voice to the unit. Do not unplug or disconnect your GPS unit.");
				TextHandle.strings.Add("TXT_STOP", "Stop");
				TextHandle.strings.Add("TXT_SUCCESS", "Successfully sent.");
				TextHandle.strings.Add("TXT_SUCCESS_CREATE_INSTALLER", "Successfully created installer.");
				TextHandle.strings.Add("TXT_SUCCESS_MAIL_VOICE", "Successfully attached installer.");
				TextHandle.strings.Add("TXT_SUCCESS_SAVE_VOICE", "Successfully saved voice.");
				TextHandle.strings.Add("TXT_TEST", "Test");
				TextHandle.strings.Add("TXT_TESTING", "Testing...");
				TextHandle.strings.Add("TXT_TIPS", "Contents...");
				TextHandle.strings.Add("TXT_TRIM_HELP", "Select a portion of the recording in the audio waveform box that you want to keep. The remaining sections will be trimmed.");
				TextHandle.strings.Add("TXT_TRIM_TO_MARKERS", "Trim");
				TextHandle.strings.Add("TXT_TRY_AGAIN", "Try Again");
				TextHandle.strings.Add("TXT_UNDO", "Undo");
				TextHandle.strings.Add("TXT_VOICE", "Voice");
				TextHandle.strings.Add("TXT_VOICE_ALREADY_EXISTS", "This voice name already exists. Enter a different name.");
				TextHandle.strings.Add("TXT_VOICE_ALREADY_EXISTS_OVERWRITE", "The voice '%1' already exists. Overwrite?");
				TextHandle.strings.Add("TXT_VOICE_INFO_FILE_IS_CORRUPT", "Voice file '%1' is corrupt.");
				TextHandle.strings.Add("TXT_VOICE_INSTALLER", "VoiceInstaller");
				TextHandle.strings.Add("TXT_VOICE_NAME", "Name:");
				TextHandle.strings.Add("TXT_VOICE_STUDIO_TITLE", "%1 Voice Studio");
				TextHandle.strings.Add("TXT_VOLUME", "Volume");
				TextHandle.strings.Add("TXT_VXML_FILE_IS_CORRUPT_ERROR", "Application installation corrupted.  Uninstall the Voice Studio application. Then reinstall the Voice Studio application.");
				TextHandle.strings.Add("TXT_WARNING", "Warning");

				// Tries the full culture name first, then the two-letter language. For de-AT, that
				// means de-AT.txt and then de.txt in the localisation directory.
				tn = System.Threading.Thread.CurrentThread.CurrentUICulture;
				locale = new String(getLocDirPath()) + tn.Name + ".txt";
				if (File.Exists(locale) == false)
				{
					 locale = new String(getLocDirPath()) + tn.TwoLetterISOLanguageName + ".txt";
					 if (File.Exists(locale) == false)
					 {
						  invalidLocale = true;
					 }
				}
				// Translations are parsed only when a file was found. Otherwise the English
				// defaults stay in force.
				if (invalidLocale == false)
				{
					 text = ParseTextString(locale);
				}
		   }

		   /// <summary>
		   /// Overlays translations onto TextHandle.strings from a tab-separated file. The table is
		   /// the result, and the returned string is always empty.
		   /// </summary>
		   internal static string ParseTextString(string filename)
		   {
				string textResult;
				string temp;
				string msg;
				StreamReader lines_file_stream = null;
				int i;
				string s_ret = null;
				temp = null;
				msg = null;
				s_ret = null;
				lines_file_stream = null;
				lines_file_stream = new StreamReader(File.OpenRead(filename));
				s_ret = "";
				i = 0;
				using (lines_file_stream)
				while (true)
				{
					 temp = lines_file_stream.ReadLine();
					 if (temp == null)
						  break;

					 // Turns the two-character sequences \n and \r into real line breaks. The trim
					 // after this removes any break at either end of a value.
					 temp = temp.Replace("\\n", "\n");
					 temp = temp.Replace("\\r", "\r");
					 temp = temp.Trim();
					 if (temp.Length > 0)
					 {
						  // Each non-empty line needs a tab between key and text, since a line
						  // without one makes Substring throw. For example, TXT_OK, a tab and Ja
						  // sets TXT_OK to Ja.
						  msg = temp.Substring(0, temp.IndexOf("\t")).Trim();
						  textResult = temp.Substring(temp.IndexOf("\t") + 1).Trim();
						  // Keys not already in the table are ignored, so a translation file can
						  // replace texts but never add new ones.
						  if (TextHandle.strings.Contains(msg))
						  {
								TextHandle.strings[msg] = textResult;
								i++;
						  }
					 }
				}

				string ret_val = s_ret;
				return ret_val;
		   }

		   /// <summary>
		   /// Returns the text for a key, or an empty string when the key is unknown.
		   /// </summary>
		   internal static string GetString(string hndl)
		   {
				string textResult;
				if (TextHandle.strings.Contains(hndl))
				{
					 textResult = (string)TextHandle.strings[hndl];
				}
				else
				{
					 textResult = "";
				}

				return textResult;
		   }

		   /// <summary>
		   /// Turns a phrase file name back into display text. For example, turn_left becomes Turn
		   /// left, and a single letter is simply capitalised.
		   /// </summary>
		   internal static string PhraseFromFileName(string filename, string language)
		   {
				string temp = null;
				if (filename.Length == 0)
				{
					 temp = "";
				}
				else if (filename.Length == 1)
				{
					 temp = "" + Char.ToUpper(filename[0]);
				}
				else
				{
					 temp = filename.Replace("_", " ");
					 temp = Char.ToUpper(temp[0]) + temp.Substring(1);
					 // For German, the underscore form loses noun capitals, so the listed words
					 // are capitalised again after a space. For example, bitte_wenden_sie becomes
					 // Bitte wenden Sie.
					 if (language.Equals("Deutsch"))
					 {
						  temp = temp.Replace(" sie", " Sie");
						  temp = temp.Replace(" route", " Route");
						  temp = temp.Replace(" ziel", " Ziel");
						  temp = temp.Replace(" zwischenziel", " Zwischenziel");
						  temp = temp.Replace(" fähre", " Fähre");
						  temp = temp.Replace(" kreisverkehr", " Kreisverkehr");
						  temp = temp.Replace(" ausfahrt", " Ausfahrt");
						  temp = temp.Replace(" einfahrt", " Einfahrt");
						  temp = temp.Replace(" seite", " Seite");
						  temp = temp.Replace(" kreisverkehr", " Kreisverkehr");
						  temp = temp.Replace(" straße", " Straße");
					 }
				}

				string ret = temp;

				return ret;
		   }

		   /// <summary>
		   /// Does the reverse of PhraseFromFileName: spaces become underscores and everything is
		   /// lowercased. For example, Turn left becomes turn_left.
		   /// </summary>
		   internal static string FileNameFromPhrase(string phrase)
		   {
				string temp;
				temp = null;

				temp = phrase.Replace(" ", "_");
				temp = temp.ToLower();

				string result = temp;

				return result;
		   }

		   /// <summary>
		   /// A language-group enumeration callback. lParam carries the address of an int holding
		   /// the wanted group. On a match with dwFlags 1, it writes 0 there and returns 0, which
		   /// stops the enumeration. The caller detects a match by seeing the int become 0.
		   /// </summary>
		   internal unsafe static int JapaneseEnumLanguageGroupsProc(uint LanguageGroup, sbyte* lpLanguageGroupString, sbyte* lpLanguageGroupNameString, uint dwFlags, int lParam)
		   {
				int result;
				int* group_ptr = (int*)lParam;
				if (*group_ptr == (int)LanguageGroup && dwFlags == 1u)
				{
					 *group_ptr = 0;
					 result = 0;
				}
				else
				{
					 result = 1;
				}

				return result;
		   }

		   /// <summary>
		   /// Maps native language names to ASCII names, which CreateVoiceVxml uses to build
		   /// template file names. For example, Français becomes Francais.
		   /// </summary>
		   internal static string AsciiLanguageName(string languageName)
		   {
				languageName = languageName.Replace("Español", "Espanol");
				languageName = languageName.Replace("Français", "Francais");
				languageName = languageName.Replace("Pусский", "Russian");
				languageName = languageName.Replace("हिन्दी", "Hindi");
				languageName = languageName.Replace("简体字", "Simplified Chinese");
				languageName = languageName.Replace("ภาษาไทย", "Thai");
				languageName = languageName.Replace("正體字", "Traditional Chinese");
				languageName = languageName.Replace("Türkçe", "Turkish");
				string result = languageName;
				return result;
		   }

		   /// <summary>
		   /// Creates a new archive at outFilePath holding one entry named only by the input's file
		   /// name, so no directory part is stored. The archive is closed even if adding fails.
		   /// </summary>
		   internal static void ZipSingleFile(string inFilePath, string outFilePath)
		   {
				ICSharpCode.SharpZipLib.Zip.ZipFile zip_file = null;
				zip_file = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(outFilePath);
				try
				{
					 zip_file.BeginUpdate();
					 zip_file.Add(inFilePath, Path.GetFileName(inFilePath));
					 zip_file.CommitUpdate();
				}
				finally
				{
					 zip_file.Close();
				}
		   }

		   /// <summary>
		   /// GetBytes never emits a byte order mark, whatever the constructor flag, so each call
		   /// writes plain UTF-8 bytes at the stream's position.
		   /// </summary>
		   internal static void WriteUtf8(FileStream fs, string value)
		   {
				byte[] bytes;
				UTF8Encoding encoding = null;
				bytes = null;
				encoding = new UTF8Encoding(true);
				bytes = encoding.GetBytes(value);
				fs.Write(bytes, 0, bytes.Length);
		   }

		   /// <summary>
		   /// Copies the language's vxml template into the voice folder, filling in the empty voice
		   /// name and creator elements.
		   /// </summary>
		   internal unsafe static void CreateVoiceVxml(string voiceName, string languageName)
		   {
				string text = null;
				FileStream out_stream = null;
				StreamReader in_stream = null;
				string creator_tag;
				string name_tag;
				string ascii_language = AsciiLanguageName(languageName);
				// For example, Simplified Chinese maps to Simplified_Chinese.vxml in the vxml
				// directory.
				string template_path = new String(getVxmlDirPath()) + ascii_language.Replace(" ", "_") + ".vxml";
				string voice_path = new String(getVoiceDirPath()) + voiceName + "\\" + voiceName + ".vxml";
				try
				{
					 in_stream = new StreamReader(File.OpenRead(template_path));
					 text = in_stream.ReadToEnd();
				}
				finally
				{
					 if (in_stream != null)
					 {
						  in_stream.Close();
					 }
				}
				name_tag = "<voice_name>" + voiceName + "</voice_name>";
				creator_tag = "<voice_creator>Dorleren Voice Studio v" + "2.40" + "</voice_creator>";
				// These replacements only work if the template contains the exact empty elements.
				// Otherwise the text is written out unchanged.
				text = text.Replace("<voice_name></voice_name>", name_tag);
				text = text.Replace("<voice_creator></voice_creator>", creator_tag);
				try
				{
					 out_stream = File.Create(voice_path);
					 WriteUtf8(out_stream, text);
				}
				finally
				{
					 if (out_stream != null)
					 {
						  out_stream.Close();
					 }
				}
		   }

		   /// <summary>
		   /// Writes the info file: name, language, then one empty element per phrase file name.
		   /// </summary>
		   internal unsafe static void CreateVoiceInfo(string voiceName, string languageName, ArrayList fileNameList)
		   {
				FileStream info_stream = null;
				// Each voice's info file is voiceName_info.txt inside a folder of the same name.
				// File.Create below overwrites any existing one.
				string info_path = new String(getVoiceDirPath()) + voiceName + "\\" + voiceName + "_info.txt";
				try
				{
					 info_stream = File.Create(info_path);
					 WriteUtf8(info_stream, "<name>" + voiceName + "</name>\n");
					 WriteUtf8(info_stream, "<language>" + languageName + "</language>\n");
					 foreach (string file_name in fileNameList)
					 {
						  WriteUtf8(info_stream, "<" + file_name + "></" + file_name + ">\n");
					 }
				}
				finally
				{
					 info_stream.Close();
				}
		   }

		   /// <summary>
		   /// Returns the whole info file as text, or an empty string when the file does not exist.
		   /// </summary>
		   internal unsafe static string ReadVoiceInfo(string voiceName)
		   {
				StreamReader reader = null;
				string text = null;
				string info_path = new String(getVoiceDirPath()) + voiceName + "\\" + voiceName + "_info.txt";
				text = "";
				if (File.Exists(info_path))
				{
					 try
					 {
						  reader = new StreamReader(File.OpenRead(info_path));
						  text = reader.ReadToEnd();
					 }
					 finally
					 {
						  if (reader != null)
						  {
								reader.Close();
						  }
					 }
				}

				string result = text;
				return result;
		   }

		   /// <summary>
		   /// Replaces the info file's contents with voiceInfoText, opened with no sharing.
		   /// </summary>
		   internal unsafe static void WriteVoiceInfo(string voiceName, string voiceInfoText)
		   {
				FileStream info_stream = null;
				string msg = null;
				string info_path = new String(getVoiceDirPath()) + voiceName + "\\" + voiceName + "_info.txt";
				try
				{
					 try
					 {
						  info_stream = new FileStream(info_path, FileMode.Create, FileAccess.Write, FileShare.None);
						  WriteUtf8(info_stream, voiceInfoText);
					 }
					 catch (Exception ex)
					 {
						  // On failure it shows the error and asks the application to exit. The
						  // method still returns normally, because Application.Exit only closes
						  // the message loops.
						  msg = GetString("TXT_COULD_NOT_DELETE_FILE_ERROR");
						  msg = msg.Replace("%1", info_path);
						  MessageBox.Show(msg + "\n\n" + ex.ToString(), GetString("TXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						  Application.Exit();
					 }
				}
				finally
				{
					 if (info_stream != null)
					 {
						  info_stream.Close();
					 }
				}
		   }

		   /// <summary>
		   /// Returns the text between the first opening tag and the first closing tag. For
		   /// example, name in a file with Bob between name tags gives Bob. The result is empty
		   /// when the file or tag is missing.
		   /// </summary>
		   internal static string GetVoiceSetting(string voiceName, string tagName)
		   {
				string tag_data = "";
				string start_tag = "<" + tagName + ">";
				string stop_tag = "</" + tagName + ">";
				string info_text = ReadVoiceInfo(voiceName);
				if (info_text.Length > 0 && info_text.Contains(start_tag))
				{
					 int start = info_text.IndexOf(start_tag) + start_tag.Length;
					 // The closing tag is searched from the start of the text, so it must exist
					 // and follow the opening tag, or Substring throws.
					 int stop = info_text.IndexOf(stop_tag);
					 tag_data = info_text.Substring(start, stop - start);
				}

				string result = tag_data;
				return result;
		   }

		   /// <summary>
		   /// Splits the setting on angle brackets and returns the last entry. For example, the
		   /// data e1 and e2, each in brackets, gives e2, which is the value AppendVoiceSetting
		   /// added last.
		   /// </summary>
		   internal static string GetEditHistory(string voiceName, string tagName)
		   {
				string last_entry = "";
				string tag_data = null;
				string[] entries = null;
				string separators = null;
				tag_data = GetVoiceSetting(voiceName, tagName);
				if (tag_data.Length > 0)
				{
					 separators = "><";
					 entries = tag_data.Split(separators.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
					 last_entry = entries.GetValue(entries.Length - 1).ToString();
				}

				string result = last_entry;
				return result;
		   }

		   /// <summary>
		   /// Replaces the whole element holding the old value. Every identical element in the file
		   /// changes, and the file is then rewritten.
		   /// </summary>
		   internal static void SetVoiceSetting(string voiceName, string tagName, string tagData)
		   {
				string info_text = ReadVoiceInfo(voiceName);
				string old_data = GetVoiceSetting(voiceName, tagName);
				string start_tag = "<" + tagName + ">";
				string stop_tag = "</" + tagName + ">";
				info_text = info_text.Replace(start_tag + old_data + stop_tag, start_tag + tagData + stop_tag);
				WriteVoiceInfo(voiceName, info_text);
		   }

		   /// <summary>
		   /// Adds tagData after the existing value. For example, old data e1 in brackets plus e2
		   /// in brackets gives both, so GetEditHistory then returns e2.
		   /// </summary>
		   internal static void AppendVoiceSetting(string voiceName, string tagName, string tagData)
		   {
				string info_text = ReadVoiceInfo(voiceName);
				string old_data = GetVoiceSetting(voiceName, tagName);
				string start_tag = "<" + tagName + ">";
				string stop_tag = "</" + tagName + ">";
				info_text = info_text.Replace(start_tag + old_data + stop_tag, start_tag + old_data + tagData + stop_tag);
				WriteVoiceInfo(voiceName, info_text);
		   }

		   /// <summary>
		   /// Deletes every file in the temp directory and then the directory itself. Any failure
		   /// is shown and the application is asked to exit.
		   /// </summary>
		   internal unsafe static void DeleteTempDirectory()
		   {
				string dir_path = new String(getTempDirPath());
				string msg;
				if (Directory.Exists(dir_path))
				{
					 string[] files = Directory.GetFiles(dir_path);
					 for (int i = 0; i < files.Length; i++)
					 {
						  string file_path = files[i];
						  try
						  {
								// Resetting attributes to Normal lets read-only or hidden files be
								// deleted.
								File.SetAttributes(file_path, FileAttributes.Normal);
								File.Delete(file_path);
						  }
						  catch (Exception ex)
						  {
								msg = GetString("TXT_COULD_NOT_DELETE_FILE_ERROR");
								msg = msg.Replace("%1", file_path);
								MessageBox.Show(msg + "\n\n" + ex.ToString(), GetString("TXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								Application.Exit();
						  }
					 }
					 try
					 {
						  DirectoryInfo dir_info = new DirectoryInfo(dir_path);
						  dir_info.Attributes = dir_info.Attributes | FileAttributes.Normal;
						  // Directory.Delete without recursion fails if anything remains,
						  // including subdirectories, which this method never removes.
						  Directory.Delete(dir_path);
					 }
					 catch (Exception ex)
					 {
						  msg = GetString("TXT_COULD_NOT_DELETE_DIRECTORY_ERROR");
						  msg = msg.Replace("%1", dir_path);
						  MessageBox.Show(msg + "\n\n" + ex.ToString(), GetString("TXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						  Application.Exit();
					 }
				}
		   }

		   /// <summary>
		   /// Works like DeleteTempDirectory but only reports failures. It keeps deleting the other
		   /// files and does not exit.
		   /// </summary>
		   internal unsafe static void DeleteVoice(string voiceName)
		   {
				string dir_path = new String(getVoiceDirPath()) + voiceName;
				string msg;
				if (Directory.Exists(dir_path))
				{
					 string[] files = Directory.GetFiles(dir_path);
					 for (int i = 0; i < files.Length; i++)
					 {
						  string file_path = files[i];
						  try
						  {
								File.SetAttributes(file_path, FileAttributes.Normal);
								File.Delete(file_path);
						  }
						  catch (Exception ex)
						  {
								msg = GetString("TXT_COULD_NOT_DELETE_FILE_ERROR");
								msg = msg.Replace("%1", file_path);
								MessageBox.Show(msg + "\n\n" + ex.ToString(), GetString("TXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						  }
					 }
					 try
					 {
						  DirectoryInfo dir_info = new DirectoryInfo(dir_path);
						  dir_info.Attributes = dir_info.Attributes | FileAttributes.Normal;
						  Directory.Delete(dir_path);
					 }
					 catch (Exception ex)
					 {
						  msg = GetString("TXT_COULD_NOT_DELETE_DIRECTORY_ERROR");
						  msg = msg.Replace("%1", dir_path);
						  MessageBox.Show(msg + "\n\n" + ex.ToString(), GetString("TXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					 }
				}
		   }

		   /// <summary>
		   /// Creates the voice folder and its vxml, then loads the language template. The info
		   /// file and the blank.wav and pause.wav files are written only if that load succeeds.
		   /// </summary>
		   internal unsafe static void CreateVoice(string voiceName, string languageName)
		   {
				string dest_path;
				string source_path;
				string voice_dir = new String(getVoiceDirPath()) + voiceName;
				if (!Directory.Exists(voice_dir))
				{
					 Directory.CreateDirectory(voice_dir);
				}
				CreateVoiceVxml(voiceName, languageName);
				ArrayList file_names = new ArrayList();
				ArrayList phrases = new ArrayList();
				// A collection tied to a new, unshown ListBox exists only to satisfy
				// LoadVoiceTemplate's parameter.
				ListBox.ObjectCollection items = new ListBox.ObjectCollection(new ListBox());
				bool loaded = LoadVoiceTemplate(voiceName, languageName, file_names, phrases, items);
				if (loaded)
				{
					 CreateVoiceInfo(voiceName, languageName, file_names);
					 dest_path = new String(getVoiceDirPath()) + voiceName + "\\blank.wav";
					 source_path = new String(getAudioDirPath()) + "blank.wav";
					 // Overwrite is on, so recreating a voice replaces these two files.
					 File.Copy(source_path, dest_path, true);
					 dest_path = new String(getVoiceDirPath()) + voiceName + "\\pause.wav";
					 source_path = new String(getAudioDirPath()) + "pause.wav";
					 File.Copy(source_path, dest_path, true);
				}
		   }

		   /// <summary>
		   /// Copies a voice folder under a new name, renaming text content and file names along
		   /// the way.
		   /// </summary>
		   internal unsafe static void CopyVoice(string voiceNameFrom, string voiceNameTo)
		   {
				string from_dir = new String(getVoiceDirPath()) + voiceNameFrom;
				string to_dir = new String(getVoiceDirPath()) + voiceNameTo;
				if (!Directory.Exists(to_dir))
				{
					 Directory.CreateDirectory(to_dir);
				}
				string[] files = Directory.GetFiles(from_dir);
				for (int i = 0; i < files.Length; i++)
				{
					 string file_path = files[i];
					 // .vpm files are skipped and are not copied.
					 if (Path.GetExtension(file_path) == ".vpm")
					 {
						  continue;
					 }
					 // In .txt and .vxml files, every occurrence of the old name changes, in the
					 // contents and in the file name. For example, Bob_info.txt becomes
					 // Alice_info.txt.
					 if (Path.GetExtension(file_path) == ".txt" || Path.GetExtension(file_path) == ".vxml")
					 {
						  string text = File.ReadAllText(file_path);
						  text = text.Replace(voiceNameFrom, voiceNameTo);
						  string text_dest = Path.Combine(to_dir, Path.GetFileName(file_path).Replace(voiceNameFrom, voiceNameTo));
						  File.WriteAllText(text_dest, text);
					 }
					 else
					 {
						  string copy_dest = Path.Combine(to_dir, Path.GetFileName(file_path));
						  // File.Copy without overwrite throws if the target already has a file of
						  // that name.
						  File.Copy(file_path, copy_dest);
					 }
				}
		   }

		   /// <summary>
		   /// Writes the input executable's bytes, then the voice entry, then the executable's
		   /// length as an 8-byte value.
		   /// </summary>
		   internal static void CreateInstallerExecutable(string outputExecutableFilePath, string inputExecutableFilePath, string vpmFilePath)
		   {
				FileInfo input_info = new FileInfo(inputExecutableFilePath);
				BinaryWriter writer = new BinaryWriter(File.Open(outputExecutableFilePath, FileMode.Create));
				try
				{
					 writer.Write(File.ReadAllBytes(inputExecutableFilePath));
					 WriteVoiceEntry(writer, Path.GetFileName(vpmFilePath), File.ReadAllBytes(vpmFilePath));
					 // The trailing 8 bytes equal the offset where the appended entry starts, so a
					 // reader can find it from the end of the file.
					 writer.Write(input_info.Length);
				}
				finally
				{
					 writer.Close();
				}
		   }

		   /// <summary>
		   /// Runs the main form on an STA thread, allowing only one running instance through a
		   /// named mutex. It returns 1 when another instance holds the mutex, and 0 after the form
		   /// closes.
		   /// </summary>
		   internal unsafe static int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
		   {
				Mutex mutex = null;
				int result;
				if (System.Threading.Thread.CurrentThread.GetApartmentState() != ApartmentState.STA) System.Threading.Thread.CurrentThread.ApartmentState = ApartmentState.STA;
				string mutex_name = "Voice Studio " + "2.40";
				try
				{
					 bool created_new;
					 // Requests initial ownership. created_new is false when the named mutex
					 // already exists in another process.
					 mutex = new Mutex(true, mutex_name, out created_new);
					 if (!created_new)
					 {
						  MessageBox.Show("An instance of Voice Studio is alreay running", "Voice Studio " + "2.40", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						  result = 1;
					 }
					 else
					 {
						  Application.Run(new Form1());
						  // Keeps the mutex object reachable until the form's message loop has
						  // ended.
						  GC.KeepAlive(mutex);
						  result = 0;
					 }
				}
				finally
				{
					 mutex.Close();
				}

				return result;
		   }

		   /// <summary>
		   /// Returns the text between the first start tag and the first stop tag, or an empty
		   /// string. The stop tag must occur after the start tag, or Substring throws.
		   /// </summary>
		   internal static string ExtractTagText(string text, string start_tag, string stop_tag)
		   {
				string tag_text = "";
				if (text.Length > 0 && text.Contains(start_tag))
				{
					 int start = text.IndexOf(start_tag) + start_tag.Length;
					 int stop = text.IndexOf(stop_tag);
					 tag_text = text.Substring(start, stop - start);
				}

				string result = tag_text;
				return result;
		   }

		   /// <summary>
		   /// Sets vm, vn, vq, vl and vp to built-in values, then replaces each one whose tag
		   /// appears in the settings file.
		   /// </summary>
		   internal unsafe static void nv_init()
		   {
				string text;
				FileStream file_stream;
				StreamReader reader;
				string path;
				string last_name, width, height, loc_x, loc_y, maximized;

				vm = 794;
				vn = 444;
				vq = 10;
				vl = 10;
				vp = false;
				path = new String(getNonVolFilePath());
				if (File.Exists(path))
				{
					 file_stream = File.OpenRead(path);
					 reader = new StreamReader(file_stream);
					 text = reader.ReadToEnd();
					 file_stream.Close();
					 // The stop tags leave out the closing >, which still matches because IndexOf
					 // finds the prefix.
					 last_name = ExtractTagText(text, "<last_name>", "</last_name");
					 if (last_name.Length > 0)
					 {
						  // The name is copied to unmanaged memory owned through vo.
						  // nv_set_last_name frees that buffer before replacing it.
						  IntPtr name_ptr = Marshal.StringToHGlobalUni(last_name);
						  vo = (char*)name_ptr.ToPointer();
					 }
					 width = ExtractTagText(text, "<width>", "</width");
					 if (width.Length > 0)
					 {
						  // Convert.ToInt32 throws on non-numeric tag text, so a damaged settings
						  // file stops the load here.
						  vm = Convert.ToInt32(width);
					 }
					 height = ExtractTagText(text, "<height>", "</height");
					 if (height.Length > 0)
					 {
						  vn = Convert.ToInt32(height);
					 }
					 loc_x = ExtractTagText(text, "<loc_x>", "</loc_x");
					 if (loc_x.Length > 0)
					 {
						  vq = Convert.ToInt32(loc_x);
					 }
					 loc_y = ExtractTagText(text, "<loc_y>", "</loc_y");
					 if (loc_y.Length > 0)
					 {
						  vl = Convert.ToInt32(loc_y);
					 }
					 maximized = ExtractTagText(text, "<maximized>", "</maximized");
					 if (maximized.Length > 0)
					 {
						  // Only the exact text true counts. Any other text sets vp to false.
						  vp = maximized == "true";
					 }
				}
		   }

		   /// <summary>
		   /// Writes the settings in the tag format read at startup, replacing the file. vo must be
		   /// set before this call.
		   /// </summary>
		   internal unsafe static void nv_save()
		   {
				string path = new String(getNonVolFilePath());
				// File.Create overwrites the previous settings. The tag order does not matter,
				// because nv_init looks up each tag by name.
				FileStream file_stream = File.Create(path);
				StreamWriter writer = new StreamWriter(file_stream);
				writer.WriteLine("<width>" + vm + "</width>");
				writer.WriteLine("<height>" + vn + "</height>");
				writer.WriteLine("<loc_x>" + vq + "</loc_x>");
				writer.WriteLine("<loc_y>" + vl + "</loc_y>");
				writer.WriteLine("<last_name>" + new String(vo) + "</last_name>");
				if (vp)
				{
					 writer.WriteLine("<maximized>true</maximized>");
				}
				else
				{
					 writer.WriteLine("<maximized>false</maximized>");
				}
				// Closing the writer flushes the buffered text. It must come before the file is
				// closed, or the tags may not reach the disk.
				writer.Close();
				file_stream.Close();
		   }

		   internal static int nv_get_width()
		   {
				int result = vm;
				return result;
		   }

		   internal static void nv_set_width(int _width)
		   {
				vm = _width;
		   }

		   internal static int nv_get_height()
		   {
				int result = vn;
				return result;
		   }

		   internal static void nv_set_height(int _height)
		   {
				vn = _height;
		   }

		   internal static void nv_set_maximized([MarshalAs(UnmanagedType.U1)] bool _max)
		   {
				vp = _max;
		   }

		   [return: MarshalAs(UnmanagedType.U1)]
		   internal static bool nv_get_maximized()
		   {
				bool result = vp;
				return result;
		   }

		   internal unsafe static string nv_get_last_name()
		   {
				string result = new String(vo);
				return result;
		   }

		   /// <summary>
		   /// Frees the previous unmanaged copy before storing a new one, so vo always owns exactly
		   /// one buffer once set.
		   /// </summary>
		   internal unsafe static void nv_set_last_name(string name)
		   {
				if (vo != null)
				{
					 Marshal.FreeHGlobal((IntPtr)(void*)vo);
				}
				IntPtr name_ptr = Marshal.StringToHGlobalUni(name);
				vo = (char*)name_ptr.ToPointer();
		   }

		   internal static int nv_get_loc_y()
		   {
				int result = vl;
				return result;
		   }

		   internal static void nv_set_loc_y(int _y)
		   {
				vl = _y;
		   }

		   internal static int nv_get_loc_x()
		   {
				int result = vq;
				return result;
		   }

		   internal static void nv_set_loc_x(int _x)
		   {
				vq = _x;
		   }

		   /// <summary>
		   /// Compares the 16 bytes of two GUIDs and returns 1 when equal and 0 otherwise.
		   /// </summary>
		   internal unsafe static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
		   {
				int result;
				if (memcmp((void*)rguid1, (void*)rguid2, 16u) == 0)
				{
					 result = 1;
				}
				else
				{
					 result = 0;
				}

				return result;
		   }

		   /// <summary>
		   /// Zeroes 16 bytes at pvar, which leaves its type tag at 0, the empty variant.
		   /// PropVariantClear then accepts it.
		   /// </summary>
		   internal unsafe static void PropVariantInit(tagPROPVARIANT* pvar)
		   {
				memset((void*)pvar, 0, 16u);
		   }

		   /// <summary>
		   /// Reads the wave at offset 0, the frontend at 4 and the utterance at 8 of the state as
		   /// 32-bit addresses. It zeroes the word at ws+16, unconfigures the frontend and wave,
		   /// and only then frees utterance, frontend and wave.
		   /// </summary>
		   internal unsafe static void VadDestroy(vad_ws* ws)
		   {
				vad_ws_int* state = (vad_ws_int*)ws;
				*(int*)((byte*)ws + 16) = 0;
				CA_UnconfigureFrontend((CA_Frontend*)(*(int*)((byte*)state + 4)));
				CA_UnconfigureWave((CA_Wave*)(*(int*)state));
				CA_FreeUtterance((CA_Utterance*)(*(int*)((byte*)state + 8)));
				CA_FreeFrontend((CA_Frontend*)(*(int*)((byte*)state + 4)));
				CA_FreeWave((CA_Wave*)(*(int*)state));
		   }

		   /// <summary>
		   /// Takes counters at offset 344 of the wave. Each sum is the low word plus the high word
		   /// times 1.073741824e9, divided by the count in stats[0]. The result is the integer
		   /// square root of the variance, which is the mean of squares minus the squared mean.
		   /// </summary>
		   internal unsafe static int VadGetRMS(vad_ws* ws)
		   {
				vad_ws_int* state = (vad_ws_int*)ws;
				int* stats = (int*)(*(int*)state + 344);
				// For example, count 4, sum 400 and sum of squares 50000, with high words 0, give
				// mean 100 and variance 12500 - 10000 = 2500, so the result is 50.
				float mean = (float)(((float)stats[1] + (float)stats[2] * 1.073741824e+09) / (float)stats[0]);
				float variance = (float)(((float)stats[3] + (float)stats[4] * 1.073741824e+09) / (float)stats[0] - (double)mean * (double)mean);
				int rms = integer_square_root((int)(double)variance);
				return rms;
		   }

		   /// <summary>
		   /// Bitwise integer square root that rounds down, returning 0 for zero or negative input.
		   /// </summary>
		   internal static int integer_square_root(int operand)
		   {
				int result;
				if (operand <= 0)
				{
					 result = 0;
				}
				else
				{
					 int probe = 2;
					 int shift = 0;
					 // Finds the smallest power of two above the operand; half its exponent sets the
					 // starting power of four, from which one result bit is decided per step.
					 while (probe <= operand)
					 {
						  shift++;
						  probe <<= 1;
					 }
					 shift >>= 1;
					 // For example, with 10 the first loop ends with shift 3, which halves to 1,
					 // so probe, base_value and root start at 4 and step at 1. The single step
					 // tests 9, which is at most 10, so root becomes 2 + 1 = 3, the floor of the
					 // root of 10.
					 probe = 1 << shift * 2;
					 int base_value = probe;
					 int root = probe;
					 int step = probe >> 2;
					 probe = base_value + root + step;
					 for (int i = 0; i < shift; i++)
					 {
						  root >>= 1;
						  if (probe <= operand)
						  {
								base_value = probe;
								root += step;
						  }
						  step >>= 2;
						  probe = base_value + root + step;
					 }
					 result = root;
				}

				return result;
		   }

		   /// <summary>
		   /// These four string helpers forward unchanged to the native_ imports and return their
		   /// pointers.
		   /// </summary>
		   internal unsafe static sbyte* strpbrk(sbyte* _Str, sbyte* _Control)
		   {
				sbyte* result = native_strpbrk(_Str, _Control);
				return result;
		   }

		   internal unsafe static sbyte* strrchr(sbyte* _Str, int _Ch)
		   {
				sbyte* result = native_strrchr(_Str, _Ch);
				return result;
		   }

		   internal unsafe static sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
		   {
				sbyte* result = native_strstr(_Str, _SubStr);
				return result;
		   }

		   internal unsafe static char* wcsstr(char* _Str, char* _SubStr)
		   {
				char* result = native_wcsstr(_Str, _SubStr);
				return result;
		   }

		   /// <summary>
		   /// Forwards to the ANSI FormatMessageA with all arguments unchanged.
		   /// </summary>
		   internal unsafe static uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, sbyte* lpBuffer, uint nSize, sbyte** Arguments)
		   {
				uint result = FormatMessageA(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
				return result;
		   }

		   /// <summary>
		   /// Returns whatever vct_main returns for the same arguments.
		   /// </summary>
		   internal unsafe static int main(int argc, sbyte** argv)
		   {
				int result = 0;
				result = vct_main(argc, argv);
				return result;
		   }

		   /// <summary>
		   /// Writes an uppercase copy including the terminator. upper_str needs strlen(in_str) + 1
		   /// bytes and may be the same buffer as in_str, because each byte is read before it is
		   /// written.
		   /// </summary>
		   internal unsafe static void ToUpperString(sbyte* upper_str, sbyte* in_str)
		   {
				int i;
				for (i = 0; in_str[i] != 0; i++)
				{
					 upper_str[i] = (sbyte)toupper(in_str[i]);
				}
				upper_str[i] = 0;
		   }

		   /// <summary>
		   /// Unmaps the view stored at offset 8 and closes the handle at offset 4, but only while
		   /// that handle is not -1. It marks both as cleared and always resets the cached size at
		   /// offset 12 to -1, so the next GetOggFileSize reads the file again.
		   /// </summary>
		   internal unsafe static void CloseOggFile(vct_ogg* ogg)
		   {
				byte* ogg_ptr = (byte*)ogg;
				if (-1 != *(int*)(ogg_ptr + 4))
				{
					 if (0 != *(int*)(ogg_ptr + 8))
					 {
						  UnmapViewOfFile((void*)(*(int*)(ogg_ptr + 8)));
						  *(int*)(ogg_ptr + 8) = 0;
					 }
					 CloseHandle((void*)(*(int*)(ogg_ptr + 4)));
					 *(int*)(ogg_ptr + 4) = -1;
				}
				*(int*)(ogg_ptr + 12) = -1;
		   }

		   /// <summary>
		   /// Returns the size cached at offset 12 when it is set. Otherwise it opens aFileName,
		   /// stores the low 32 bits of its size, and closes the file. The cache belongs to the ogg
		   /// struct and not to the file name, so a later call with another name returns the first
		   /// size.
		   /// </summary>
		   internal unsafe static uint GetOggFileSize(vct_ogg* ogg, char* aFileName)
		   {
				byte* ogg_ptr = (byte*)ogg;
				uint result;
				if (*(int*)(ogg_ptr + 12) != -1)
				{
					 result = (uint)(*(int*)(ogg_ptr + 12));
				}
				else
				{
					 void* file_handle = CreateFileW(aFileName, 2147483648u, 1u, null, 3u, 128u, null);
					 // CreateFileW reports failure as -1. In that case -1 is cached and the caller
					 // sees 0xFFFFFFFF.
					 if (new IntPtr(file_handle) != new IntPtr(-1))
					 {
						  *(int*)(ogg_ptr + 12) = (int)GetFileSize(file_handle, null);
						  CloseHandle(file_handle);
					 }
					 else
					 {
						  *(int*)(ogg_ptr + 12) = -1;
					 }
					 result = (uint)(*(int*)(ogg_ptr + 12));
				}

				return result;
		   }

		   /// <summary>
		   /// Returns the current time from _time64 and also writes it through _Time when that
		   /// pointer is not null.
		   /// </summary>
		   internal unsafe static long time(long* _Time)
		   {
				long result = _time64(_Time);
				return result;
		   }
	}
}
