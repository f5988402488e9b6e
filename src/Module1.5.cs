using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EasyVCT
{
    partial class Module1
	{
		   /// <summary>
		   /// Builds "<voice>.vpm" in the voice folder: the voice's vxml, then blank, pause and every
		   /// phrase of fileNameList (with its edits) as Ogg Vorbis, each as one entry written by
		   /// WriteVoiceEntry, as CreateInstallerExecutable appends the .vpm. The bar moves one step
		   /// per phrase. False on any failure, a phrase without its recording included.
		   /// </summary>
		   internal unsafe static bool CreateVoiceFile(string voiceName, ArrayList fileNameList, ProgressBar progressBar)
		   {
				string voice_dir = new String(getVoiceDirPath()) + voiceName + "\\";
				byte[] buffer = new byte[1852244];
				BinaryWriter writer = null;
				bool result = true;
				try
				{
					 if (progressBar != null)
					 {
						  progressBar.Minimum = 0;
						  progressBar.Maximum = fileNameList.Count;
						  progressBar.Value = 0;
						  progressBar.Step = 1;
						  progressBar.Show();
						  // The build blocks the message loop: the window's pending paints (its
						  // message, controls just hidden) are done before it starts.
						  Application.DoEvents();
					 }
					 writer = new BinaryWriter(File.Open(voice_dir + voiceName + ".vpm", FileMode.Create));
					 WriteVoiceEntry(writer, voiceName + ".vxml", File.ReadAllBytes(voice_dir + voiceName + ".vxml"));
					 ArrayList entries = new ArrayList();
					 entries.Add("blank");
					 entries.Add("pause");
					 entries.AddRange(fileNameList);
					 for (int i = 0; i < entries.Count && result; i++)
					 {
						  string file_name = (string)entries[i];
						  // blank and pause have no edits, so loading them as phrases reads them as
						  // they are.
						  if (EasyVCT_AudioLoadPhrase(buffer, voiceName, file_name) != AudioRetType.audioRetTypeSuccess)
						  {
							   result = false;
						  }
						  else
						  {
							   WriteVoiceEntry(writer, file_name + ".ogg", EncodeOggVorbis(buffer, i));
							   if (progressBar != null && i >= 2)
							   {
									progressBar.PerformStep();
									progressBar.Refresh();
							   }
						  }
					 }
				}
				catch (Exception)
				{
					 result = false;
				}
				finally
				{
					 if (writer != null)
						  writer.Close();
				}
				return result;
		   }

		   /// <summary>
		   /// One entry of a voice block: name length (int), name in UTF-16, payload length (int),
		   /// payload.
		   /// </summary>
		   internal static void WriteVoiceEntry(BinaryWriter writer, string name, byte[] payload)
		   {
				byte[] name_bytes = new UnicodeEncoding().GetBytes(name);
				writer.Write(name_bytes.Length);
				writer.Write(name_bytes);
				writer.Write(payload.Length);
				writer.Write(payload);
		   }

		   /// <summary>
		   /// Encodes the 16-bit PCM of a WAV image (header read at offsets 22 channels, 24 rate,
		   /// 40 data size) as one Ogg Vorbis stream with the given serial number.
		   /// </summary>
		   internal unsafe static byte[] EncodeOggVorbis(byte[] wav, int serial)
		   {
				vorbis_info vi;
				vorbis_comment vc;
				vorbis_dsp_state vd;
				vorbis_block vb;
				ogg_stream_state os;
				ogg_page og;
				ogg_packet op;
				ogg_packet header;
				ogg_packet header_comm;
				ogg_packet header_code;
				MemoryStream out_stream = new MemoryStream();
				fixed (byte* wav_ptr = wav)
				{
					 int num_channels = *(ushort*)(wav_ptr + 22);
					 int sample_rate = *(int*)(wav_ptr + 24);
					 int num_frames = *(int*)(wav_ptr + 40) / (2 * num_channels);
					 short* samples = (short*)(wav_ptr + 44);
					 vorbis_info_init(&vi);
					 if (vorbis_encode_init_vbr(&vi, num_channels, sample_rate, 0.4f) != 0)
					 {
						  vorbis_info_clear(&vi);
						  throw new InvalidDataException("vorbis_encode_init_vbr");
					 }
					 vorbis_comment_init(&vc);
					 vorbis_analysis_init(&vd, &vi);
					 vorbis_block_init(&vd, &vb);
					 ogg_stream_init(&os, serial);
					 vorbis_analysis_headerout(&vd, &vc, &header, &header_comm, &header_code);
					 ogg_stream_packetin(&os, &header);
					 ogg_stream_packetin(&os, &header_comm);
					 ogg_stream_packetin(&os, &header_code);
					 // The three header packets get pages of their own, so the audio starts on a
					 // fresh page.
					 while (ogg_stream_flush(&os, &og) != 0)
						  WriteOggPage(out_stream, &og);
					 int frame = 0;
					 bool eos = false;
					 while (!eos)
					 {
						  int count = Math.Min(1024, num_frames - frame);
						  if (count > 0)
						  {
							   float** channels = vorbis_analysis_buffer(&vd, count);
							   for (int i = 0; i < count; i++)
									for (int ch = 0; ch < num_channels; ch++)
										 channels[ch][i] = samples[(frame + i) * num_channels + ch] / 32768f;
							   frame += count;
						  }
						  // A count of 0 tells the encoder the input has ended.
						  vorbis_analysis_wrote(&vd, count);
						  while (vorbis_analysis_blockout(&vd, &vb) == 1)
						  {
							   vorbis_analysis(&vb, null);
							   vorbis_bitrate_addblock(&vb);
							   while (vorbis_bitrate_flushpacket(&vd, &op) != 0)
							   {
									ogg_stream_packetin(&os, &op);
									while (!eos && ogg_stream_pageout(&os, &og) != 0)
									{
										 WriteOggPage(out_stream, &og);
										 eos = ogg_page_eos(&og) != 0;
									}
							   }
						  }
					 }
					 ogg_stream_clear(&os);
					 vorbis_block_clear(&vb);
					 vorbis_dsp_clear(&vd);
					 vorbis_comment_clear(&vc);
					 vorbis_info_clear(&vi);
				}
				return out_stream.ToArray();
		   }

		   internal unsafe static void WriteOggPage(MemoryStream out_stream, ogg_page* og)
		   {
				byte[] bytes = new byte[og->header_len + og->body_len];
				Marshal.Copy((IntPtr)og->header, bytes, 0, (int)og->header_len);
				Marshal.Copy((IntPtr)og->body, bytes, (int)og->header_len, (int)og->body_len);
				out_stream.Write(bytes, 0, bytes.Length);
		   }
	}
}
