using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;

namespace EasyVCT
{
	public partial class Form1
	{
		/// <summary>
		/// The layout and the stored window size are in the designer's font units (5 x 13);
		/// Mono measures its substitute font wider and would otherwise widen the window, and
		/// with it the stored width, at every start.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			AutoScale = false;
			base.SetVisibleCore(value);
		}

		/// <summary>
		/// Shows the phrase at index: selects it in the list, loads its recording with its edits
		/// into mAudioBuffer and draws it, or blanks the panel with the record tip when the phrase
		/// has no wav file yet. An index outside the list is ignored.
		/// </summary>
		unsafe private void SetPhrase(int index)
		{
			string fileName;
			string wavFilePath;
			string markers;
			int i;

			if( (index < 0) || (index >= mFileNameList.Count) )
				return;

			mListBoxPhrases.SelectedIndex = index;
			// Repaints the list so a phrase just recorded or imported shows bold.
			mListBoxPhrases.Invalidate();
			fileName = mFileNameList[index].ToString();
			wavFilePath = new string(Module1.getVoiceDirPath()) + mVoiceName + "\\" + fileName + ".wav";
			if( File.Exists(wavFilePath) )
			{
				Module1.EasyVCT_AudioLoadPhrase(mAudioBuffer, mVoiceName, fileName);
				// The header holds the data byte count at offset 40 and the sample rate at 24;
				// the standard format has 2 bytes per sample.
				mNumberOfSamples = BitConverter.ToInt32(mAudioBuffer, 40) / 2;
				mAudioLength = (double)mNumberOfSamples / (double)BitConverter.ToInt32(mAudioBuffer, 24);

				// The slider shows the last volume edit, "<vc;7>" gives 7; 5 when there is none.
				markers = Module1.GetVoiceSetting(mVoiceName, fileName);
				i = markers.LastIndexOf("<vc;");
				if( i >= 0 )
					mTrackBarVolume.Value = int.Parse(markers.Substring(i + 4, markers.IndexOf(">", i) - i - 4));
				else
					mTrackBarVolume.Value = 5;

				drawWavePanel();
			}
			else
			{
				blankWavePanel();
				StringFormat textFormat = new StringFormat();
				textFormat.LineAlignment = StringAlignment.Center;
				textFormat.Alignment = StringAlignment.Center;
				mWaveGraphics.DrawString(Module1.GetString("TXT_RECORD_TIP"), this.Font, Brushes.White,
										new RectangleF(0, 0, mWaveFormBuffer.Width, mWaveFormBuffer.Height), textFormat);
			}
			updateUndoButton();
		}

		/// <summary>
		/// Draws the samples of mAudioBuffer across the whole panel width, one vertical line per
		/// pixel column from the lowest to the highest sample in it, and the markers in red.
		/// </summary>
		private void drawWavePanel()
		{
			int x;
			int i;
			int sample;
			int min;
			int max;
			int width;
			int middle;

			blankWavePanel();
			width = mWaveFormBuffer.Width;
			middle = mWaveFormBuffer.Height / 2;
			for( x = 0; x < width; x++ )
			{
				min = 0;
				max = 0;
				for( i = (int)((long)x * mNumberOfSamples / width); i < (int)((long)(x + 1) * mNumberOfSamples / width); i++ )
				{
					sample = BitConverter.ToInt16(mAudioBuffer, 44 + 2 * i);
					min = Math.Min(min, sample);
					max = Math.Max(max, sample);
				}
				// One pixel longer, so silence still shows as a flat line.
				mWaveGraphics.DrawLine(Pens.LightGreen, x, middle - max * middle / 32768, x, middle - min * middle / 32768 + 1);
			}

			if( mFirstMarkerX != -1 )
				mWaveGraphics.DrawLine(Pens.Red, mFirstMarkerX, 0, mFirstMarkerX, mWaveFormBuffer.Height);
			if( mSecondMarkerX != -1 )
				mWaveGraphics.DrawLine(Pens.Red, mSecondMarkerX, 0, mSecondMarkerX, mWaveFormBuffer.Height);
			mPictureBoxWaveForm.Invalidate();
		}

		/// <summary>
		/// Clears the waveform buffer to black and shows it; the buffer follows the panel's size,
		/// which handleResize changes.
		/// </summary>
		private void blankWavePanel()
		{
			if( (mWaveFormBuffer.Width != mPictureBoxWaveForm.Width) || (mWaveFormBuffer.Height != mPictureBoxWaveForm.Height) )
			{
				mWaveFormBuffer = new Bitmap(mPictureBoxWaveForm.Width, mPictureBoxWaveForm.Height);
				mWaveGraphics = Graphics.FromImage(mWaveFormBuffer);
			}
			mWaveGraphics.Clear(Color.Black);
			mPictureBoxWaveForm.Image = mWaveFormBuffer;
			mPictureBoxWaveForm.Invalidate();
		}

		/// <summary>
		/// Form1_KeyDown takes Space for Record; Mono's buttons click on Space's key-up even
		/// then, so the focused button would stop the recording just started.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if( e.KeyData == Keys.Space )
				e.Handled = true;
			base.OnKeyUp(e);
		}

		unsafe private void buttonRecord_Click(object sender, System.EventArgs e)
		{
			string wavFilePath;
			char* wavFileName;
			int i;
			int peak;

			// Space reaches this handler even while the UI is disabled.
			if( !mButtonRecord.Enabled )
				return;

			if( !mRecording )
			{
				if( mTimerPlaybackProgress.Enabled )
					buttonPlay_Click(mButtonPlay, EventArgs.Empty);
				mRecording = true;
				mButtonRecord.Text = Module1.GetString("TXT_STOP");
				// mTimerRecording stops the recording after 10 seconds.
				Module1.EasyVCT_AudioStartRecording(10);
				mTimerVUMeter.Start();
				mTimerRecording.Start();
			}
			else
			{
				mTimerVUMeter.Stop();
				mTimerRecording.Stop();
				mRecording = false;
				mButtonRecord.Text = Module1.GetString("TXT_RECORD");
				Module1.EasyVCT_AudioStopRecording(mAudioBuffer);

				wavFilePath = new string(Module1.getVoiceDirPath()) + mVoiceName + "\\" + mFileNameList[mIndex].ToString() + ".wav";
				IntPtr wavFileNameBufferPtr = Marshal.StringToHGlobalUni(wavFilePath);
				wavFileName = (char*)wavFileNameBufferPtr.ToPointer();
				Module1.EasyVCT_AudioWrite(mAudioBuffer, wavFileName);
				Marshal.FreeHGlobal(wavFileNameBufferPtr);
				// The edits belonged to the replaced audio.
				Module1.SetVoiceSetting(mVoiceName, mFileNameList[mIndex].ToString(), "");

				SetPhrase(mIndex);

				// A peak below 1% of full scale (-40 dB) counts as nearly silent.
				peak = 0;
				for( i = 0; i < mNumberOfSamples; i++ )
					peak = Math.Max(peak, Math.Abs((int)BitConverter.ToInt16(mAudioBuffer, 44 + 2 * i)));
				if( peak < 328 )
				{
					MessageBox.Show(Module1.GetString("TXT_AUDIO_VOLUME_LOW_WARNING"),
									Module1.GetString("TXT_WARNING"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
				}
			}
		}

		unsafe private void buttonPlay_Click(object sender, System.EventArgs e)
		{
			string wavFilePath;

			// The progress timer runs for as long as playback does.
			if( mTimerPlaybackProgress.Enabled )
			{
				Module1.EasyVCT_AudioStopPlaying();
				mTimerPlaybackProgress.Stop();
				mPictureBoxPlaybackProgress.Visible = false;
				mButtonPlay.Text = Module1.GetString("TXT_PLAY");
				return;
			}

			wavFilePath = new string(Module1.getVoiceDirPath()) + mVoiceName + "\\" + mFileNameList[mIndex].ToString() + ".wav";
			if( !File.Exists(wavFilePath) )
			{
				MessageBox.Show(Module1.GetString("TXT_PHRASE_MUST_BE_RECORDED_FIRST"),
								Module1.GetString("TXT_PLAY"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
				return;
			}

			if( mRecording )
				buttonRecord_Click(mButtonRecord, EventArgs.Empty);
			mBackgroundWorkerPlayAudio.RunWorkerAsync();
			mTimerPlaybackProgress.Start();
			mButtonPlay.Text = Module1.GetString("TXT_STOP");
		}

		private void buttonTrimToMarkers_Click(object sender, System.EventArgs e)
		{
			double left;
			double right;
			string markersString;

			if( (mFirstMarkerX != -1) && (mSecondMarkerX != -1) )
			{
				// Marker x over the panel width is the same fraction of the audio shown.
				left = (double)mFirstMarkerX / (double)mPictureBoxWaveForm.Width * mAudioLength;
				right = (double)mSecondMarkerX / (double)mPictureBoxWaveForm.Width * mAudioLength;
				markersString = "<" + "tr" + ";" + left.ToString(CultureInfo.InvariantCulture) + ";" + right.ToString(CultureInfo.InvariantCulture) + ">";
				Module1.AppendVoiceSetting(mVoiceName, mFileNameList[mIndex].ToString(), markersString);
				mFirstMarkerX = -1;
				mSecondMarkerX = -1;
				SetPhrase(mIndex);
			}
			else
			{
				MessageBox.Show(Module1.GetString("TXT_TRIM_HELP"),
								Module1.GetString("TXT_SELECT_TRIM_BOUNDS"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
			}
		}
	}
}
