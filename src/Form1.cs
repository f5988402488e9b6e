/*
 * Main window of a voice-recording studio. It keeps named voices as folders under the voice
 * directory, lists the phrases of the selected voice, and handles recording, import, volume, undo,
 * playback and testing per phrase, plus saving, mailing, packaging or sending a finished voice.
 * SetVoice and TrySetVoice load a voice template into the parallel lists mFileNameList,
 * mTestPhraseList and the list box items, and SetPhrase(mIndex) then refreshes the audio panel for
 * that phrase. Most handlers first stop any recording or playback by re-invoking the record and
 * play handlers. Per-phrase edits are stored through Module1 as strings of '<...>' entries, and
 * undo removes the last entry.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace EasyVCT
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Test phrases for the loaded voice, read at mIndex when the test dialog opens; it is
		/// filled by the same template load as mFileNameList.
		/// </summary>
		private ArrayList		mTestPhraseList;
		/// <summary>
		/// File base names, one per phrase and parallel to mListBoxPhrases.Items. Entry i maps to
		/// &lt;voice dir&gt;&lt;voice&gt;\&lt;name&gt;.wav, and that file's presence is what counts
		/// as the phrase being recorded.
		/// </summary>
		private ArrayList		mFileNameList;
		/// <summary>
		/// Name of the active voice, which is also its folder name. It is empty when no voice could
		/// be loaded.
		/// </summary>
		private string			mVoiceName;
		/// <summary>
		/// Language display name (not the stored key) shown in mLabelVoiceLanguage and passed to
		/// the test, send and copy dialogs.
		/// </summary>
		private string			mLanguageName;
		/// <summary>
		/// Index of the current phrase in both the list box and mFileNameList. DisableUI sets it to
		/// -1 while no voice is active.
		/// </summary>
		private int				mIndex;
        private double          mBeginOfSpeech;
        private double          mEndOfSpeech;
        private double          mRawBeginOfSpeech;
        private double          mRawEndOfSpeech;
        private double          mAudioLength;
		/// <summary>
		/// Marker positions in wave-box pixels, with -1 meaning unset. When both are set, the mouse
		/// handlers keep mFirstMarkerX &lt;= mSecondMarkerX.
		/// </summary>
		private int				mFirstMarkerX;
		private int				mSecondMarkerX;
		/// <summary>
		/// Off-screen bitmap sized to the wave box at construction, with mWaveGraphics drawing into
		/// it. updateVUMeter never disposes it when it replaces the picture box image.
		/// </summary>
		private Bitmap			mWaveFormBuffer;
		private Graphics		mWaveGraphics;
		private bool			mRecording;
		/// <summary>
		/// Set by EnableUI and cleared by DisableUI. It gates marker dragging and volume changes,
		/// so it follows whether a voice is active rather than any single recording.
		/// </summary>
		private int				mVuBlankHeight;
		private int				mVuBlankWidth;
		private int				mNumberOfSamples;
		private bool			mAudioRecorded;
		/// <summary>
		/// Client X of the last press on the wave box. Zero doubles as "no press", so a press
		/// exactly at x 0 never starts a drag.
		/// </summary>
		private int				mDownX;
        /// <summary>
        /// Set once the mouse moves during a press, so that MouseUp treats the gesture as a drag
        /// and not as a marker click.
        /// </summary>
        private bool            mMovedX;
        /// <summary>
        /// Fixed-size audio buffer shared by file import and the playback worker thread. Import
        /// overwrites its contents, so whatever plays next is the last audio loaded into it.
        /// </summary>
        private byte[]			mAudioBuffer;
        private System.Windows.Forms.FormWindowState mPrevWindowsState;
        private System.Windows.Forms.Button mButtonRecord;
        private System.Windows.Forms.Button mButtonPlay;
        private System.Windows.Forms.Button mButtonTrimToMarkers;
        private System.Windows.Forms.PictureBox mPictureBoxWaveForm;
        private System.Windows.Forms.PictureBox mPictureBoxPlaybackProgress;
        private System.Windows.Forms.Label mLabel1;
        private System.Windows.Forms.ComboBox mComboBoxVoiceName;
        private System.Windows.Forms.Label mLabelLanguage;
        private System.Windows.Forms.Button mButtonUndo;
        private System.Windows.Forms.Timer mTimerVUMeter;
        private System.Windows.Forms.Timer mTimerPlaybackProgress;
        private System.Windows.Forms.MenuStrip mMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mNewVoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mTipsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAboutToolStripMenuItem;
        private System.Windows.Forms.ToolTip mToolTip1;
        private System.Windows.Forms.GroupBox mGroupBox2;
        private System.Windows.Forms.GroupBox mGroupBox3;
        private System.Windows.Forms.Label mLabelVoiceLanguage;
        private System.Windows.Forms.Timer mTimerRecording;
        private System.Windows.Forms.Button mButtonCreateVoice;
        private System.Windows.Forms.ToolStripMenuItem mExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDeleteVoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mToolStripMenuItemImportFile;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator2;
        private System.Windows.Forms.TrackBar mTrackBarVolume;
        private System.Windows.Forms.Label mLabelVolume;
        private System.Windows.Forms.ListBox mListBoxPhrases;
        private System.Windows.Forms.Button mButtonTest;
        private System.ComponentModel.BackgroundWorker mBackgroundWorkerPlayAudio;
        private System.Windows.Forms.GroupBox mGroupBox1;
        private System.Windows.Forms.ToolStripMenuItem mCopyVoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripMenuItem mSaveVoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mMailVoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCreateInstallerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		
		
		/// <summary>
		/// Order matters here. Controls must exist before Module1 paths, settings and strings are
		/// initialised, and strings must be loaded before SetStrings and the resource check message
		/// use them.
		/// </summary>
		public unsafe Form1()
		{
			mTestPhraseList = new ArrayList();
			mFileNameList = new ArrayList();
			mVoiceName = "";
			mLanguageName = "";
			mIndex = 0;
			mFirstMarkerX = -1;
			mSecondMarkerX = -1;
			mRecording = false;
			mAudioRecorded = false;
			mDownX = 0;
            mMovedX = false;
            mBeginOfSpeech = 0;
            mEndOfSpeech = 0;
            mRawBeginOfSpeech = 0;
            mRawEndOfSpeech = 0;
            mAudioLength = 0;
            // Allocated once and reused for every import and playback, never resized.
            mAudioBuffer = new byte[1852244];
			
			NewVoiceForm form = null;

			string errorMessage = "";
			form = null;
			bool showNewVoiceForm;
			string newVoiceName;
			string voiceLanguage;
			// Stays false unless every step below completes, so the finally block can tell a
			// failed construction from a good one.
			bool constructed = false;
			try
			{
				InitializeComponent();
				Module1.initPaths();
				Module1.nv_init();
				Module1.InitTextStrings();
				// The list box is owner-drawn (DrawMode OwnerDrawFixed in the designer), so
				// without this handler its items would not be painted.
				mListBoxPhrases.DrawItem += new DrawItemEventHandler(ListBoxPhrases_DrawItem);
				mListBoxPhrases.MeasureItem += new MeasureItemEventHandler(ListBoxPhrases_MeasureItem);
				mComboBoxVoiceName.DropDownStyle = ComboBoxStyle.DropDownList;
				
				mVoiceName = Module1.nv_get_last_name();
				// Restores the saved window size before position and maximized state are applied.
				Size = new Size(Module1.nv_get_width(),Module1.nv_get_height());
				
				// A negative saved coordinate on either axis puts the window at 0,0 instead of the
				// saved spot.
				if( (Module1.nv_get_loc_x() < 0) || (Module1.nv_get_loc_y() < 0) )
				{
					Left = 0;
					Top = 0;
				}
				else
				{
					Left = Module1.nv_get_loc_x();
					Top = Module1.nv_get_loc_y();
				}
				if( Module1.nv_get_maximized() )
				{
					this.WindowState = FormWindowState.Maximized;
				}
				else
				{
					this.WindowState = FormWindowState.Normal;
				}
				
				// Stops startup when the about file, blank.wav or pause.wav is missing, and
				// reports the data directory in place of %1.
				if( !checkForResources() )
				{
                    errorMessage = Module1.GetString("TXT_DATA_FILE_MISSING");
                    errorMessage = errorMessage.Replace("%1", new string(Module1.getDataDirPath()));
					MessageBox.Show(	errorMessage,
										Module1.GetString("TXT_ERROR"),
										MessageBoxButtons.OK,
										MessageBoxIcon.Warning);
					Module1.exit(1);
				}
					
				SetStrings();
				
				// The buffer takes the wave box size at this moment. handleResize does not
				// recreate it, so it keeps its construction size.
				mWaveFormBuffer = new Bitmap(mPictureBoxWaveForm.Width, mPictureBoxWaveForm.Height);
				mWaveGraphics = Graphics.FromImage(mWaveFormBuffer);
				
				mPictureBoxPlaybackProgress.Visible = false;
				mPictureBoxPlaybackProgress.Height = mPictureBoxWaveForm.Height;
				
				// Draws an empty meter (level 0) so the wave box shows the meter frame before any
				// timer tick.
				updateVUMeter(0);
				blankWavePanel();
				UpdateVoices();
				
				showNewVoiceForm = false;
				// Both conditions need an empty voice list, and with an empty list Contains is
				// always false. So the new-voice dialog appears exactly when no voice folder was
				// found, whatever the saved name.
				if( (mVoiceName == "") && (mComboBoxVoiceName.Items.Count == 0) )
					showNewVoiceForm = true;
				else if( !mComboBoxVoiceName.Items.Contains(mVoiceName) && (mComboBoxVoiceName.Items.Count == 0) )
					showNewVoiceForm = true;
				
				if(showNewVoiceForm)
				{
					form = new NewVoiceForm();
					DialogResult result = form.ShowDialog();
					if( result == DialogResult.OK )
					{
						newVoiceName = form.GetVoiceName();
						voiceLanguage = form.GetLanguageName();
						// Creates the voice on disk first; SetVoice then finds it through the
						// rebuilt combo list.
						Module1.CreateVoice(newVoiceName, voiceLanguage );
						SetVoice(newVoiceName);
					}
					else
					{
						// A cancelled dialog leaves the form open with every voice control
						// disabled until a voice is created from the menu.
						DisableUI();
					}
				}
				else
				{
					SetVoice(mVoiceName);
				}

                this.Show();
                constructed = true;
			}
            finally
            {
                // If any step above throws, constructed is still false and the form is disposed
                // before the exception propagates.
                if( !constructed )
                    Dispose(true);
            }
            
		}

		/// <summary>
		/// Stops any recording or playback, refuses while a phrase lacks its .wav, and otherwise
		/// opens the modal send dialog with the voice name, language and file list.
		/// </summary>
		unsafe private void buttonCreateVoice_Click(object sender, System.EventArgs e)
		{
			SendVoiceForm form = null;
				
			// Calling the record handler again acts as a toggle, so this stops an active recording
			// before the voice is sent.
			if( mRecording )
				buttonRecord_Click(mButtonRecord, EventArgs.Empty);
            if (Module1.EasyVCT_AudioPlaying())
				buttonPlay_Click(mButtonRecord, EventArgs.Empty);
			
			if( !allFilesRecorded() )
			{
				MessageBox.Show(Module1.GetString("TXT_ALL_PHRASES_MUST_BE_RECORDED_TO_SEND"),
								Module1.GetString("TXT_SEND"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
				return;
			}
				
			form = new SendVoiceForm(mVoiceName, mLanguageName, mFileNameList);
			form.ShowDialog(this);
		}

		/// <summary>
		/// Undo works on the per-phrase settings string. It removes the last '&lt;...&gt;' entry
		/// and then redraws the phrase from what remains.
		/// </summary>
		private void buttonUndo_Click(object sender, System.EventArgs e)
		{
			string		markers = null;
			string		oldmarkers;
            int index;

			if( mRecording )
				buttonRecord_Click(mButtonRecord, EventArgs.Empty);
            if (Module1.EasyVCT_AudioPlaying())
                buttonPlay_Click(mButtonRecord, EventArgs.Empty); 

            // The edit history only decides whether there is anything to undo; an empty result
            // shows the "nothing to undo" message.
            string wavFilePath = Module1.GetEditHistory(mVoiceName, mFileNameList[mIndex].ToString());

            if( wavFilePath.Length <= 0 )
            {
                MessageBox.Show(Module1.GetString("TXT_NOTHING_TO_UNDO"),
                                    Module1.GetString("TXT_UNDO"), MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information);
            }
            else
            {
                string file = mFileNameList[mIndex].ToString();

                markers = Module1.GetVoiceSetting(mVoiceName, mFileNameList[mIndex].ToString());
                oldmarkers = "";
                if( markers.Length > 0 )
                {
                    // Cuts from the last '<' to the end. For example, "<vc;5><vc;7>" has its last
                    // '<' at index 6, leaving "<vc;5>".
                    index = markers.LastIndexOf("<");
                    oldmarkers = markers.Remove(index, (markers.Length-index));
                }

                Module1.SetVoiceSetting(mVoiceName, mFileNameList[mIndex].ToString(), oldmarkers);
                SetPhrase(mIndex);
            }
		}

		/// <summary>
		/// Enables Undo only when the current phrase has edit history. The range check on mIndex
		/// keeps a disabled UI (mIndex -1) or an empty list from reaching the lookup.
		/// </summary>
		private void updateUndoButton()
		{
			string markers = null;
			
			if((mFileNameList != null) && ((mIndex>=0) && (mIndex<mListBoxPhrases.Items.Count)) )
			{
				markers = Module1.GetEditHistory(mVoiceName, mFileNameList[mIndex].ToString());
				
				if( markers.Length > 0 )
					mButtonUndo.Enabled =true;
				else
					mButtonUndo.Enabled =false;
			}
		}

		/// <summary>
		/// Runs only on a user choice, not on programmatic SelectedIndex changes. It converts the
		/// voice's stored language to its display name, writes that name back as the voice's
		/// language setting, and then loads the voice.
		/// </summary>
		private void comboBoxVoiceName_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			string languageName;
			mVoiceName = mComboBoxVoiceName.SelectedItem.ToString();
			languageName = Module1.GetVoiceSetting(mVoiceName, "language");
			mLanguageName = Module1.GetLanguageDisplayName(languageName);
			Module1.SetVoiceSetting(mVoiceName, "language", mLanguageName);
			SetVoice(mVoiceName);
		}

		/// <summary>
		/// Draws the level meter into a new bitmap the size of the wave box and shows it as that
		/// box's image; value is a 0–100 level. Nothing is drawn while the window is minimized.
		/// </summary>
		private void updateVUMeter(int value)
		{
			int height;
			Bitmap bmp = null;
			Graphics g = null;
			Graphics vuGraphics=null;
			Brush whiteSmokeBrush=null;
			Brush lightGreenBrush=null;
			Brush redBrush=null;
			Brush yellowBrush=null;
			Brush greyBrush=null;
			Brush darkGreyBrush=null;
			int x;
			int width;
			int v;
			int h;

			// Don't try to update VU meter if the application is minimized.
			if( WindowState != FormWindowState.Minimized )
			{
				
				bmp = new Bitmap(mPictureBoxWaveForm.Width,mPictureBoxWaveForm.Height);
				g = Graphics.FromImage(bmp);
				
				vuGraphics = g;
				// Brush names and colours differ, so the colours set here are what the drawing
				// below actually uses.
				whiteSmokeBrush = new SolidBrush(Color.White);
				lightGreenBrush = new SolidBrush(Color.LightGray);
				redBrush = new SolidBrush(Color.LightGreen);
				yellowBrush = new SolidBrush(Color.Red);
				greyBrush = new SolidBrush(Color.Yellow);
				darkGreyBrush = new SolidBrush(Color.Gray);
				Brush blackBrush = new SolidBrush(Color.DarkGray);

				// The meter has two thresholds in percent of its height: 85 for the upper band and
				// 25 for the lower band.
				h = 85;
				v = 25;
				
				

				height = (int)( (float)(bmp.Height) *0.75);
				width = 20;
				x = (bmp.Width/2)-(width/2);

				height = (int)( (float)(bmp.Height) *0.75);
				width = 20;
				x = (bmp.Width/2)-(width/2);
				// y is the meter's bottom edge, centring the bar vertically. For a 264-pixel box:
				// height = 198 and y = 264 - (264-198)/2 = 231.
				int y = bmp.Height - ((bmp.Height - height) / 2);
				// Three nested rectangles, light gray, white and light gray, each one pixel inside
				// the last, form the meter border.
				Rectangle outsideBorderRect = new Rectangle(x-3, y-height-3, width+6, height+6);
				vuGraphics.FillRectangle(lightGreenBrush, outsideBorderRect);

				Rectangle middleBorderRect = new Rectangle(x-2, y-height-2,width+4, height+4);
				vuGraphics.FillRectangle(whiteSmokeBrush, middleBorderRect);

				Rectangle insideBorderRect = new Rectangle(x-1, y-height-1, width+2, height+2);
				vuGraphics.FillRectangle(lightGreenBrush, insideBorderRect);

				
				int greyHeight = height;
				int greenHeight = height * v / 100;
				int redHeight = height * h / 100;
				// Unlit background: a gray column at full height, a dark gray band up to 85%, and
				// gray again up to 25%.
				Rectangle greyRect = new Rectangle(x, y-greyHeight, width, greyHeight);
				vuGraphics.FillRectangle(darkGreyBrush, greyRect);
				
				Rectangle redRect = new Rectangle(x, y-redHeight, width, redHeight);
				vuGraphics.FillRectangle(blackBrush, redRect);
				
				Rectangle greenRect = new Rectangle(x, y-greenHeight, width, greenHeight);
				vuGraphics.FillRectangle(darkGreyBrush, greenRect);


				// Lit level, drawn tallest first so shorter bars cover it: red up to value, light
				// green up to min(85, value), yellow up to min(25, value). With height 198 and
				// value 90 that gives red 178, green 168 and yellow 49 pixels, so the top 10
				// pixels show red.
				greyHeight = height * value / 100;
				int tempv;
				if( v < value )
					tempv = v;
				else
					tempv = value;
				greenHeight = height * tempv / 100;

				int temph;
				if( h < value )
					temph = h;
				else
					temph = value;
 

				redHeight = height * temph / 100;
 
				Rectangle greyRect2 = new Rectangle(x, y-greyHeight, width, greyHeight);
				vuGraphics.FillRectangle(yellowBrush, greyRect2);
				
				Rectangle redRect2 = new Rectangle(x, y-redHeight, width, redHeight);
				vuGraphics.FillRectangle(redBrush, redRect2);
				
				Rectangle greenRect2 = new Rectangle(x, y-greenHeight, width, greenHeight);
				vuGraphics.FillRectangle(greyBrush, greenRect2);
				
				
				StringFormat TextFormat = new StringFormat(StringFormatFlags.NoClip);
				TextFormat.LineAlignment = StringAlignment.Center;
				TextFormat.Alignment = StringAlignment.Center;
				
				string text = "";
				if( mRecording )
					text = Module1.GetString("TXT_RECORDING");

				// Text area runs from the meter bottom to the box bottom; the white "recording"
				// caption is centred there and stays empty when not recording.
				Rectangle r1 = new Rectangle(0,y, mPictureBoxWaveForm.Width, mPictureBoxWaveForm.Height-y);
				RectangleF r2 = r1;
				vuGraphics.DrawString(text, this.Font, whiteSmokeBrush, r2, TextFormat );

				// The previous meter bitmap and this tick's drawing objects are freed; the waveform
				// buffer stays.
				Image previous = mPictureBoxWaveForm.Image;
				mPictureBoxWaveForm.Image = bmp;
				if( (previous != null) && (previous != mWaveFormBuffer) )
					previous.Dispose();
				foreach( IDisposable drawn in new IDisposable[] { g, TextFormat, whiteSmokeBrush, lightGreenBrush, redBrush, yellowBrush, greyBrush, darkGreyBrush, blackBrush } )
					drawn.Dispose();
			}
		}

		/// <summary>
		/// Polls the recording level on every tick. When idle it draws level 0, so the meter falls
		/// back to empty.
		/// </summary>
		private void timerVUMeter_Tick(object sender, System.EventArgs e)
		{
			int amp;
	
			if( mRecording )
			{
				amp = Module1.EasyVCT_AudioGetRecordingAmplitude();
                // The amplitude range -96..0 maps linearly to 0..100. For example, -48 gives
                // (48*100)/96 = 50 and 0 gives 100; integer division truncates.
                amp = ((amp +96)*100)/96; //convert to a 1-100 scale;
				updateVUMeter(amp);
			}
			else
			{
				updateVUMeter(0);
			}
		}

		/// <summary>
		/// Moves the one-pixel playback cursor across the wave box in proportion to the playback
		/// position. Once the worker is idle and the position has reached the sample count, it
		/// stops the timer, hides the cursor, restores the Play caption and stops audio.
		/// </summary>
		private void timerPlaybackProgress_Tick(object sender, System.EventArgs e)
		{
			int playbackPosition = (int)( Module1.EasyVCT_AudioGetPlaybackPosition() );
			Point spot;
			int x;
			int width = mPictureBoxWaveForm.Width;
			
			bool playing = (mBackgroundWorkerPlayAudio.IsBusy || (playbackPosition < mNumberOfSamples));
			if (playing)
			{
				mPictureBoxPlaybackProgress.Visible = true;
				Point p = mPictureBoxWaveForm.Location;

				// Position as a fraction of all samples, scaled to the box width. For example,
				// 11025 of 22050 samples in a 316-pixel box puts the cursor at x 158.
				x = (int)(((double)playbackPosition / (double)mNumberOfSamples) * width);
				spot = new Point(p.X + x, p.Y);
				mPictureBoxPlaybackProgress.Location = spot;
				mPictureBoxWaveForm.Invalidate();
				mPictureBoxWaveForm.Refresh();
			}
			else
			{
				mTimerPlaybackProgress.Stop();
				mPictureBoxPlaybackProgress.Visible = false;
				mButtonPlay.Text = Module1.GetString("TXT_PLAY");
                Module1.EasyVCT_AudioStopPlaying();
			}
		}

		/// <summary>
		/// Creates the named voice through Module1 only when the dialog returns OK, then makes it
		/// the active voice.
		/// </summary>
		private void newVoiceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			NewVoiceForm		form = null;
			string				voiceName=null;
			string				languageName=null;
			
			form = new NewVoiceForm();
			DialogResult result = form.ShowDialog(this);
			if( result == DialogResult.OK )
			{
				voiceName = form.GetVoiceName();
				languageName = form.GetLanguageName();
				Module1.CreateVoice(voiceName,languageName);
				SetVoice(voiceName);
			}
		}

		/// <summary>
		/// Starts a possible drag by remembering where the press happened, using the screen cursor
		/// converted to wave-box client coordinates. Presses are ignored while no voice is active.
		/// </summary>
		private void pictureBoxWaveForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Cursor curTemp = null;
			
			if( mAudioRecorded )
			{
				curTemp = mPictureBoxWaveForm.Cursor;
                Point p = new Point(Cursor.Position.X, Cursor.Position.Y);
                Point loc = mPictureBoxWaveForm.PointToClient(p);
				mDownX = loc.X;
			}
		}

		/// <summary>
		/// While a press is held (mDownX non-zero), it turns the span between the press point and
		/// the pointer into the marker pair and redraws.
		/// </summary>
		private void pictureBoxWaveForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int		x;
			Cursor	curTemp = null;

			if( mDownX != 0 )
			{
				mMovedX = true;
				curTemp = mPictureBoxWaveForm.Cursor;
                Point p = new Point(Cursor.Position.X, Cursor.Position.Y);
                Point loc = mPictureBoxWaveForm.PointToClient(p);
				x = loc.X;
				// Keeps the marker inside the box when the pointer leaves it: below 0 becomes 0
				// and beyond Width becomes Width.
				if( x < 0 )
					x = 0;
				else if( x > mPictureBoxWaveForm.Width )
					x = mPictureBoxWaveForm.Width;

				// Orders the pair so the first marker is the left one. A press at 200 dragged back
				// to 120 gives first 120 and second 200.
				if( x <= mDownX )
				{
					mFirstMarkerX = x;
					mSecondMarkerX = mDownX;
				}
				else
				{
					mFirstMarkerX = mDownX;
					mSecondMarkerX = x;
				}
				drawWavePanel();
			}
		}

		/// <summary>
		/// A click without a drag cycles the markers. With none set it sets the first; with one set
		/// it sets the second; with both set it starts over with a new first.
		/// </summary>
		private void pictureBoxWaveForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int		x;
			Cursor	curTemp = null;

			// Avoid a click event right after moving the mouse
			if( !mMovedX )
			{
				curTemp = mPictureBoxWaveForm.Cursor;
                Point p = new Point(Cursor.Position.X, Cursor.Position.Y);
                Point loc = mPictureBoxWaveForm.PointToClient(p);
				x = loc.X;
				if( mFirstMarkerX == -1 )
					mFirstMarkerX = x;

				else if(mSecondMarkerX == -1)
				{
					// swap if necessary
					if( x < mFirstMarkerX )
					{
						mSecondMarkerX = mFirstMarkerX;
						mFirstMarkerX = x;
					}
					else
					{
						mSecondMarkerX = x;
					}
				}
				else // Both set
				{
					mFirstMarkerX = x;
					mSecondMarkerX = -1;
				}
				SetPhrase(mIndex);
			}

			// Clearing both fields ends the gesture, so a later move without a press does not
			// change the markers.
			mMovedX = false;
			mDownX = 0;
		}

		/// <summary>
		/// Returns true only when the about file, blank.wav and pause.wav all exist. The audio
		/// directory path is joined directly to the file names, so it must already end with a
		/// separator.
		/// </summary>
		unsafe private bool checkForResources()
		{
			bool		returnVal=false;

			if(		File.Exists(new string(Module1.getAboutFilePath()))
				&&	File.Exists(new string(Module1.getAudioDirPath())+"blank.wav")
				&&	File.Exists(new string(Module1.getAudioDirPath())+"pause.wav")
				)
			{
				returnVal = true;
			}
			
			return returnVal;

		}

		/// <summary>
		/// Loads the about RTF into the info dialog and fills its placeholders: the "v0.00" version
		/// text, the product title, and "Locale: __-__", which becomes the current UI culture name,
		/// e.g. "Locale: en-US".
		/// </summary>
		unsafe private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			InfoForm	form = null;
			CultureInfo culture;
			form = new InfoForm();
			form.Text = Module1.GetString("TXT_ABOUT_DORLEREN_VOICE_STUDIO").Replace("%1", "Dorleren");
			form.mRichTextBoxInfo.LoadFile(new string(Module1.getAboutFilePath()));
            form.mRichTextBoxInfo.Rtf = form.mRichTextBoxInfo.Rtf.Replace("v0.00", ("v" + "2.40"));
            form.mRichTextBoxInfo.Rtf = form.mRichTextBoxInfo.Rtf.Replace("Dorleren Voice Studio", ("Dorleren" + " - Voice Studio"));
			culture = CultureInfo.CurrentUICulture;
			form.mRichTextBoxInfo.Rtf = form.mRichTextBoxInfo.Rtf.Replace("Locale: __-__", "Locale: " + culture.Name);
			form.ShowDialog(this);
		}

		/// <summary>
		/// Picks a help file by falling back step by step. It tries &lt;culture&gt;_help.chm (e.g.
		/// fr-CA_help.chm), then &lt;two-letter language&gt;_help.chm (e.g. fr_help.chm), then the
		/// tips file.
		/// </summary>
		unsafe private void tipsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string	helpFilePath=null;
            CultureInfo culture;
            
			culture = CultureInfo.CurrentUICulture;
			
			helpFilePath = new string(Module1.getLocDirPath()) + culture.Name + "_help.chm";
			if( !File.Exists(helpFilePath) )
			{
				helpFilePath = new string(Module1.getLocDirPath()) + culture.TwoLetterISOLanguageName + "_help.chm";
				if( !File.Exists(helpFilePath) )
				{
					// A missing tips file is reported, but its path is still passed to ShowHelp
					// afterwards.
					if( !File.Exists(new string(Module1.getTipsFilePath())) )
					{
						string error = "Can't Find Help File";
						MessageBox.Show(	error,
											Module1.GetString("TXT_ERROR"),
											MessageBoxButtons.OK,
											MessageBoxIcon.Warning);
					}
					helpFilePath = new string(Module1.getTipsFilePath());
				}
			}
			Help.ShowHelp(this, helpFilePath);
		}

		/// <summary>
		/// Opens the test playback dialog once every phrase has a .wav. The dialog gets copies of
		/// the file-name and phrase lists plus the test phrase and phrase at the current index.
		/// </summary>
		private void buttonTest_Click(object sender, System.EventArgs e)
		{
			ArrayList fileNameList;
			ArrayList phraseList = null;
			phraseList = null;

			if( mRecording )
				buttonRecord_Click(mButtonRecord, EventArgs.Empty);
            if (Module1.EasyVCT_AudioPlaying())
                buttonPlay_Click(mButtonRecord, EventArgs.Empty);

			if( !allFilesRecorded() )
			{
				MessageBox.Show(Module1.GetString("TXT_ALL_PHRASES_MUST_BE_RECORDED_TO_TEST"),
								Module1.GetString("TXT_TEST"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
				return;
			}
				
			phraseList = new ArrayList();
			fileNameList = new ArrayList();
			// Builds new lists so the dialog gets its own string snapshots, not the form's live
			// collections.
			for( int i = 0; i < mFileNameList.Count; i++ )
			{
				fileNameList.Add(mFileNameList[i].ToString());
				phraseList.Add(mListBoxPhrases.Items[i].ToString());
			}

			// The wait cursor covers dialog construction; the previous cursor is restored after
			// the modal dialog closes.
			Cursor curTemp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            TestPlaybackForm form = new TestPlaybackForm(fileNameList, phraseList, (string)mTestPhraseList[mIndex], (string)phraseList[mIndex], mVoiceName, mLanguageName);
            form.ShowDialog(this);
			Cursor.Current = curTemp;
		}


		/// <summary>
		/// Runs the closing handler directly, with null event args, so settings are saved before
		/// Module1.exit(0). The handler never reads those args.
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			FormClosingEventArgs required = null;
			Form1_FormClosing(sender, required);
			Module1.exit(0);
		}

		/// <summary>
		/// The form gets keys before its controls (KeyPreview is true in the designer). Plain Space
		/// toggles recording, and Left and Right are swallowed; because KeyData is matched exactly,
		/// modified keys such as Shift+Space fall through.
		/// </summary>
		private void Form1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            switch (e.KeyData)
            {
                case Keys.Space:
                     buttonRecord_Click(mButtonRecord, EventArgs.Empty);
                     e.Handled = true;
                     break;

                case Keys.Right:
                     e.Handled = true;
                     break;

                case Keys.Left:
                     e.Handled = true;
                     break;
                 
                default:
                    break;
            }
   		}

		/// <summary>
		/// Swallows Up and Down on the volume slider. Volume entries are only appended on MouseUp,
		/// so a keyboard move would shift the slider without storing a matching "&lt;vc;N&gt;"
		/// entry.
		/// </summary>
		private void trackBarVolume_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            switch (e.KeyData)
            {
                case Keys.Up:
                case Keys.Down:
                        e.Handled = true;
                     break;

                default:
                      break;
            }
		}


		/// <summary>
		/// Paints one phrase row: selected rows get a slate-gray fill and red border, others
		/// alternate White (odd index) and WhiteSmoke (even index). Text is bold when that phrase's
		/// .wav exists, e.g. index 3 is white and bold if recorded.
		/// </summary>
		unsafe private void ListBoxPhrases_DrawItem(object oSender, DrawItemEventArgs e)
		{
            String filename;
            ListBox typedSender = null;
            System.Drawing.Font font = null;
            System.Drawing.Font boldFont;

			boldFont = null;
			filename = null;
			// A negative index is raised for an empty list box and has nothing to draw.
			if( e.Index < 0 )
				return;

			typedSender = oSender as ListBox;
			
			if( typedSender.Items.Count > 0 )
			{
				font = typedSender.Font;
                boldFont = new System.Drawing.Font(typedSender.Font.Name, typedSender.Font.Size, FontStyle.Bold, typedSender.Font.Unit);
					
				if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				{
					e.Graphics.FillRectangle(Brushes.LightSlateGray, e.Bounds);
					e.Graphics.DrawRectangle(Pens.Red, e.Bounds);
				}
				else
				{
					// Color even items
                    if ((e.Index & 0x1) != 0)
					{
						e.Graphics.FillRectangle(Brushes.White, e.Bounds);
					}
					else
					{
						e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
					}
				}
                
                // Relies on mFileNameList being parallel to the list box items, so e.Index picks
                // the file of the row being drawn.
                filename = mFileNameList[e.Index].ToString();
                filename = new string(Module1.getVoiceDirPath()) + mVoiceName + "\\" + filename + ".wav";

                if (File.Exists(filename))
                    e.Graphics.DrawString(mListBoxPhrases.Items[e.Index].ToString(), boldFont, Brushes.Black, e.Bounds.X, e.Bounds.Y);
                else
                    e.Graphics.DrawString(mListBoxPhrases.Items[e.Index].ToString(), font, Brushes.Black, e.Bounds.X, e.Bounds.Y);
                // A new bold font is created for every row, so it is disposed before the next row
                // is drawn.
                boldFont.Dispose();
			}
		}


        /// <summary>
        /// Left empty; with DrawMode OwnerDrawFixed every row uses ItemHeight (20), so this event
        /// is not needed for sizing.
        /// </summary>
        private void ListBoxPhrases_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
		}


		/// <summary>
		/// Changing the phrase first stops recording and playback, repaints the list so bold
		/// (recorded) states are current, resets both markers and then loads the newly selected
		/// phrase.
		/// </summary>
		private void listBoxPhrases_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( mRecording )
				buttonRecord_Click(mButtonRecord,EventArgs.Empty);
            if (Module1.EasyVCT_AudioPlaying())
                buttonPlay_Click(mButtonRecord, EventArgs.Empty);

			mListBoxPhrases.Invalidate();
			mListBoxPhrases.Refresh();

			mIndex = mListBoxPhrases.SelectedIndex;
			mFirstMarkerX = -1;
			mSecondMarkerX = -1;
			
			SetPhrase(mIndex);	

		}
 
		/// <summary>
		/// Fires after the designer interval of 10000 ms. It stops itself before toggling
		/// recording, so it acts once per start.
		/// </summary>
		private void timerRecording_Tick(object sender, System.EventArgs e)
		{
			mTimerRecording.Stop();
			buttonRecord_Click(mButtonRecord, EventArgs.Empty);
		}

		/// <summary>
		/// Relayouts immediately unless the user is dragging the border with the left button. A
		/// change of window state (maximize or restore) also relayouts as long as the wave box has
		/// height; drag resizes are finished by ResizeEnd.
		/// </summary>
		private void Form1_SizeChanged(object sender, System.EventArgs e)
		{
			if( (Control.MouseButtons != MouseButtons.Left) ||
                 ((WindowState != mPrevWindowsState) && (mPictureBoxWaveForm.Height > 0)) )
			{
				handleResize();
			}
			// Remembers the state so the next SizeChanged can detect a maximize or restore.
			mPrevWindowsState = WindowState;

		}

		private void Form1_ResizeEnd(object sender, System.EventArgs e)
		{
			handleResize();
		}


        /// <summary>
        /// Appends a volume entry for the current phrase, e.g. slider value 7 gives "&lt;vc;7&gt;",
        /// then redraws the phrase. Undo later removes such entries from the end.
        /// </summary>
        private void trackBarVolume_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string markersString = null;
			int value;
			int i;
			
			if( mAudioRecorded )
			{
				value = mTrackBarVolume.Value;
				i = value;
				markersString = "<" + "vc" + ";" + i.ToString() + ">";
				Module1.AppendVoiceSetting( mVoiceName, mFileNameList[mIndex].ToString(), markersString);
				
				SetPhrase(mIndex);
			}
			else
			{
				// With no active voice the slider snaps back to 5, its designer default, so
				// nothing is stored.
				mTrackBarVolume.Value = 5;
			}
		}

		/// <summary>
		/// After the delete dialog closes, whatever its result, it rebuilds the voice list and
		/// switches to the first remaining voice, or disables the UI when none remain.
		/// </summary>
		private void deleteVoiceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DeleteVoiceForm form = null;

            if (mComboBoxVoiceName.Items.Count > 0)
            {
                form = new DeleteVoiceForm(mVoiceName);
                form.ShowDialog(this);
				UpdateVoices();
				if( mComboBoxVoiceName.Items.Count > 0 )
				{
					SetVoice(mComboBoxVoiceName.Items[0].ToString());
				}
				else
				{
					DisableUI();
				}
			}
			
		}

		/// <summary>
		/// Saves the last voice and the maximized flag. Size and location are saved only when not
		/// maximized, so the stored restore bounds are not replaced by maximized ones. nv_save runs
		/// last, after every value is set.
		/// </summary>
		private void Form1_FormClosing(object e, FormClosingEventArgs g)
		{
			Module1.nv_set_last_name(mVoiceName);

			if( this.WindowState == FormWindowState.Maximized )
			{
				Module1.nv_set_maximized(true);
			}
			else
			{
				Module1.nv_set_maximized(false);
				Size size = this.Size;
				Module1.nv_set_width(size.Width);
				size = this.Size;
				Module1.nv_set_height(size.Height);
				Point point = this.Location;
				Module1.nv_set_loc_y(point.Y);
				point = this.Location;
				Module1.nv_set_loc_x(point.X);
			}

			Module1.nv_save();
		}

		/// <summary>
		/// Imports a .wav into the current phrase. The chosen file is read into mAudioBuffer and
		/// validated; on success it is converted to the standard format, written over the phrase's
		/// file after confirmation, and the phrase's settings string is cleared.
		/// </summary>
		unsafe private void toolStripMenuItemImportFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog1 = null;
			string errorMessage = null;
			string wavFilePath = null;
			bool overwrite;
			Stream fileStream = null;
			char* fileNameBuffer=null;
            AudioRetType ret;
            char* wavFileName;
            string overwriteString = null;
            DialogResult result;

            errorMessage = null;
            wavFilePath = null;
            overwriteString = null;

			if( mComboBoxVoiceName.Items.Count > 0 )
			{
                overwrite = false;
                openFileDialog1 = new OpenFileDialog();
				openFileDialog1.InitialDirectory = Application.ExecutablePath;
				openFileDialog1.Filter = "Wav files (*.wav)|*.wav" ;
				openFileDialog1.FilterIndex = 1 ;
				openFileDialog1.RestoreDirectory = true ;
				openFileDialog1.Title = Module1.GetString("TXT_IMPORT_AUDIO_FILE");
				
				if( openFileDialog1.ShowDialog() == DialogResult.OK )
				{
					
					// The opened stream only confirms that the file can be opened; the audio
					// itself is read by path below.
					if( (fileStream = openFileDialog1.OpenFile()) != null)
					{
                        wavFilePath = openFileDialog1.FileName;
						// The path is copied into unmanaged UTF-16 memory so it can be passed as a
						// char pointer. That memory must be released with FreeHGlobal once the
						// result has been handled, on every result path.
						IntPtr fileNameBufferPtr = Marshal.StringToHGlobalUni(wavFilePath);
                        fileNameBuffer = (char*)fileNameBufferPtr.ToPointer();
						Module1.EasyVCT_AudioRead( mAudioBuffer, fileNameBuffer);
						// mAudioBuffer already holds the imported audio, even if the overwrite is
						// declined below.
						ret = Module1.EasyVCT_AudioValidateFile(mAudioBuffer, true);
						if( ret == AudioRetType.WAV_FILE_ERROR_OK )
						{
							wavFilePath = mFileNameList[mIndex].ToString();
							wavFilePath = new string(Module1.getVoiceDirPath()) + mVoiceName + "\\" + wavFilePath + ".wav";
							if( File.Exists(wavFilePath) )
							{
								overwriteString = Module1.GetString("TXT_PHRASE_ALREADY_RECORDED");
								overwriteString = overwriteString.Replace("%1", mListBoxPhrases.Items[mIndex].ToString());
								result = MessageBox.Show(	overwriteString,
													Module1.GetString("TXT_OVERWRITE"),
													MessageBoxButtons.OKCancel,
													MessageBoxIcon.Question);
								// Only Cancel keeps the existing recording; OK allows the
								// overwrite.
								if( result != DialogResult.Cancel )
									overwrite = true;
							}
							else
							{
								overwrite = true;
							}

							if( overwrite )
							{
								IntPtr wavFileNameBufferPtr  = Marshal.StringToHGlobalUni(wavFilePath);
								wavFileName = (char*)wavFileNameBufferPtr.ToPointer();
								Module1.EasyVCT_AudioConvertToStandardFormat(mAudioBuffer);
                                Module1.EasyVCT_AudioWrite(mAudioBuffer,wavFileName);
								Marshal.FreeHGlobal((IntPtr)wavFileName);
								// Clearing the phrase's settings string drops the markers and
								// volume entries made for the replaced audio.
								Module1.SetVoiceSetting(mVoiceName, mFileNameList[mIndex].ToString(), "");
								SetPhrase(mIndex);
							}
						}
						else if( ret == AudioRetType.WAV_FILE_ERROR_DATA_OVERFLOW )
						{
							errorMessage = Module1.GetString("TXT_AUDIO_EXCEEDS_MAXIMUM_LENGTH");
							MessageBox.Show(	errorMessage,
												Module1.GetString("TXT_ERROR"),
												MessageBoxButtons.OK,
												MessageBoxIcon.Warning);
						}
						else
						{
							errorMessage = Module1.GetString("TXT_AUDIO_FORMAT_NOT_SUPPORTED");
							MessageBox.Show(	errorMessage,
												Module1.GetString("TXT_ERROR"),
												MessageBoxButtons.OK,
												MessageBoxIcon.Warning);
						}
						
						Marshal.FreeHGlobal((IntPtr)fileNameBuffer);
						fileStream.Close();
					}
				}
			}
			
		}


		/// <summary>
		/// Runs playback on the worker thread using the shared buffer. timerPlaybackProgress_Tick
		/// reads the worker's IsBusy to decide whether playback is still running.
		/// </summary>
		unsafe private void backgroundWorkerPlayAudio_DoWork(object sender, DoWorkEventArgs e)
		{
			Module1.EasyVCT_AudioStartPlaying(mAudioBuffer);
		}


		private void Form1_Load(object sender, System.EventArgs e)
		{

		}


		/// <summary>
		/// Copies the current voice under the name entered in the dialog and switches to the copy;
		/// it does nothing when no voice exists.
		/// </summary>
		private void mCopyVoiceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string renameString;
			CopyVoiceForm form = null;
			renameString = null;
			
			if( mComboBoxVoiceName.Items.Count > 0 )
			{
				form = new CopyVoiceForm(mVoiceName, mLanguageName);
				DialogResult result = form.ShowDialog();
				if( result == DialogResult.OK )
				{
					renameString = form.GetNewVoiceName();
					Module1.CopyVoice( mVoiceName, renameString);
					SetVoice(renameString);
				}
			}
		}

		/// <summary>
		/// Lays out the three group boxes and their controls from the form size, then rescales the
		/// markers to the new wave-box width. The old width is captured first for that ratio.
		/// </summary>
		private void handleResize()
		{
			double windowResizeMultiplier;
			int bottomItems;
			int width = mPictureBoxWaveForm.Width;

			// The phrase box fills the height below the voice-info box less a fixed 52. Height 473
			// with the info box at Y 27, height 44, gives 473-27-44-52 = 350.
			mGroupBox1.Height = Height - mGroupBox3.Location.Y - mGroupBox3.Height - 52;
			// The phrase box takes a fixed fraction of the form width, e.g. a 745-pixel form gives
			// int(364.06) = 364.
			mGroupBox1.Width = (int)(0.488665 * (double)(Width));

			mListBoxPhrases.Height = mGroupBox1.Height - mListBoxPhrases.Location.Y - mButtonRecord.Height - 15;
			mListBoxPhrases.Width = mGroupBox1.Width - 16;
			mListBoxPhrases.Location = new Point(8, mListBoxPhrases.Location.Y);
			bottomItems = mGroupBox1.Height - mButtonRecord.Height - 8;
			// The buttons are chained right to left: Play sits at the list's right edge, Test 5
			// pixels left of Play, and Record 5 pixels left of Test.
			mButtonPlay.Location = new Point(mListBoxPhrases.Location.X + mListBoxPhrases.Width - mButtonPlay.Width, bottomItems);
			mButtonTest.Location = new Point(mButtonPlay.Location.X - mButtonTest.Width - 5, mButtonPlay.Location.Y);
			mButtonRecord.Location = new Point(mButtonTest.Location.X - mButtonRecord.Width - 5, mButtonPlay.Location.Y);

			mGroupBox2.Location = new Point(mGroupBox1.Location.X + mGroupBox1.Width + 8, mGroupBox2.Location.Y);
			mGroupBox2.Height = mGroupBox1.Height;
			mGroupBox2.Width = Width - mGroupBox2.Location.X - 16;
			mPictureBoxWaveForm.Height = mListBoxPhrases.Height;
			mPictureBoxWaveForm.Width = mGroupBox2.Width - mPictureBoxWaveForm.Location.X - 8;
			mPictureBoxPlaybackProgress.Height = mListBoxPhrases.Height;
			mButtonUndo.Location = new Point(mPictureBoxWaveForm.Location.X + mPictureBoxWaveForm.Width - mButtonUndo.Width, mButtonPlay.Location.Y);
			mButtonTrimToMarkers.Location = new Point(mButtonUndo.Location.X - mButtonTrimToMarkers.Width - 5, mButtonPlay.Location.Y);
			mTrackBarVolume.Location = new Point(mPictureBoxWaveForm.Location.X - mTrackBarVolume.Width - 5, mPictureBoxWaveForm.Location.Y);
			mTrackBarVolume.Height = mPictureBoxWaveForm.Height;
			mLabelVolume.Location = new Point(mTrackBarVolume.Location.X, mTrackBarVolume.Location.Y + mTrackBarVolume.Height);

			// Simplifies to mGroupBox2.X + mGroupBox2.Width - mGroupBox1.X, so the voice-info box
			// spans from the left of the phrase box to the right of the audio box.
			mGroupBox3.Width = Width - mGroupBox1.Location.X - (Width - (mGroupBox2.Location.X + mGroupBox2.Width));
			mButtonCreateVoice.Location = new Point(mGroupBox3.Width - mButtonCreateVoice.Width - 8, mButtonCreateVoice.Location.Y);

			// Scales markers with the wave box. For example, 316 to 400 pixels gives a ratio of
			// about 1.266, so a marker at 100 moves to 126, while -1 stays unset.
			windowResizeMultiplier = (double)(mPictureBoxWaveForm.Width) / (double)(width);
			mFirstMarkerX = (mFirstMarkerX == -1) ? -1 : (int)(mFirstMarkerX * windowResizeMultiplier);
			mSecondMarkerX = (mSecondMarkerX == -1) ? -1 : (int)(mSecondMarkerX * windowResizeMultiplier);
			SetPhrase(mIndex);
		}

		/// <summary>
		/// Saves the voice archive once every phrase has a .wav. CreateVoiceForm builds
		/// &lt;voice&gt;.vpm in the voice folder, and on OK that file is copied over the chosen
		/// path.
		/// </summary>
		unsafe private void saveVoiceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = null;
			string voiceArchive = null;
			CreateVoiceForm form = null;
			voiceArchive = null;
			if( !allFilesRecorded() )
			{
				MessageBox.Show(Module1.GetString("TXT_ALL_PHRASES_MUST_BE_RECORDED_TO_SAVE"),
								Module1.GetString("TXT_SAVE_VOICE"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
				return;
			}
				
			saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.InitialDirectory = Application.ExecutablePath;
			saveFileDialog1.Filter = "VPM files (*.vpm)|*.vpm";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;
			saveFileDialog1.Title = Module1.GetString("TXT_SAVE_VOICE");
			saveFileDialog1.FileName = mVoiceName;
			if( saveFileDialog1.ShowDialog() == DialogResult.OK )
			{
				form = new CreateVoiceForm(	 mVoiceName,
										mFileNameList,
										Module1.GetString("TXT_SAVE_VOICE"),
										Module1.GetString("TXT_SAVING_VOICE"),
										Module1.GetString("TXT_SUCCESS_SAVE_VOICE"),
										Module1.GetString("TXT_FAIL_SAVE_VOICE"));
				Refresh();
				DialogResult result = form.ShowDialog();
				if( result == DialogResult.OK )
				{
					
					voiceArchive = new string(Module1.getVoiceDirPath()) + mVoiceName + "\\" + mVoiceName + ".vpm";
					File.Copy(voiceArchive, saveFileDialog1.FileName, true );
				}
			}
		}

		/// <summary>
		/// Builds an installer executable from the voice archive in the temp directory, zips it,
		/// and opens a mail popup with the zip attached.
		/// </summary>
		unsafe private void mailVoiceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string voiceArchive;
			string voiceInstaller;
			string zipName;
			string zipFilePath;
			MailUtil.Mailer message = null;
			string directory = null;
			string subj;
			string body;
			CreateVoiceForm form = null;
			subj = null;
			voiceArchive = null;
			zipFilePath = null;
			zipName = null;
			voiceInstaller = null;
			directory = null;
			body = null;
			message = null;
			if( !allFilesRecorded() )
			{
				MessageBox.Show(Module1.GetString("TXT_ALL_PHRASES_MUST_BE_RECORDED_TO_MAIL"),
								Module1.GetString("TXT_MAIL_VOICE"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
				return;
			}
				
			form = new CreateVoiceForm(	mVoiceName,
										mFileNameList,
										Module1.GetString("TXT_MAIL_VOICE"),
										Module1.GetString("TXT_MAILING_VOICE"),
										Module1.GetString("TXT_SUCCESS_MAIL_VOICE"),
										Module1.GetString("TXT_FAIL_MAIL_VOICE"));
			Refresh();
			DialogResult result = form.ShowDialog();
			if( result == DialogResult.OK )
			{
				
				voiceArchive = new string(Module1.getVoiceDirPath()) + mVoiceName + "\\" + mVoiceName + ".vpm";
				voiceInstaller = new string(Module1.getDataDirPath()) + "VoiceInstaller.exe";
				zipFilePath = new string(Module1.getTempDirPath()) + "Voice_Installer_" + mVoiceName + ".exe";
				zipName = new string(Module1.getTempDirPath()) + mVoiceName + ".zip";
				// The temp directory is created if missing, before the installer is written there.
				if( !Directory.Exists(new string(Module1.getTempDirPath())) )
					Directory.CreateDirectory(new string(Module1.getTempDirPath()));
				Module1.CreateInstallerExecutable(zipFilePath, voiceInstaller, voiceArchive);

				Module1.ZipSingleFile(zipFilePath, zipName);

                directory = Directory.GetCurrentDirectory();
				subj = "You have been sent a new GPS Voice! - " + mVoiceName;
				body = "See attachment";

				message = new MailUtil.Mailer();
				message.AddAttachment(zipName);
				message.SendMailPopup(subj, body);
				// Puts the working directory back to the value captured before mailing, so any
				// change made during the mail steps is undone.
				Environment.CurrentDirectory = directory;
			}
		}

		/// <summary>
		/// Returns false at the first phrase with no .wav in the voice folder. An empty phrase list
		/// returns true.
		/// </summary>
		unsafe private bool allFilesRecorded()
		{
			int i;
			string filePath = null;
			bool check = true;
			i = 0;
			while( i < mListBoxPhrases.Items.Count )
			{
				filePath = mFileNameList[i].ToString();
				filePath = new string(Module1.getVoiceDirPath()) + mVoiceName + "\\" + filePath + ".wav";
				if( !File.Exists(filePath) )
				{
					check = false;
					break;
				}
				i++;
			}
			return check;
		}

		/// <summary>
		/// Builds the installer executable in the temp directory from the voice archive and the
		/// bundled installer, then copies it over the path the user chose, after every phrase has a
		/// .wav.
		/// </summary>
		unsafe private void createInstallerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = null;
			string archive;
			string installer;
			string zipName;
			CreateVoiceForm form = null;
			zipName = null;
			installer = null;
			archive = null;
			if( !allFilesRecorded() )
			{
				MessageBox.Show(Module1.GetString("TXT_ALL_PHRASES_MUST_BE_RECORDED_TO_CREATE_INSTALLER"),
								Module1.GetString("TXT_CREATE_INSTALLER"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
				return;
			}
				
			saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.InitialDirectory = Application.ExecutablePath;
			saveFileDialog1.Filter = "Executable (*.exe)|*.exe";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;
			saveFileDialog1.Title = Module1.GetString("TXT_CREATE_INSTALLER");
			saveFileDialog1.FileName = mVoiceName + "_" + Module1.GetString("TXT_VOICE_INSTALLER");
			if( saveFileDialog1.ShowDialog() == DialogResult.OK )
			{
				form = new CreateVoiceForm(	mVoiceName,
											mFileNameList,
											Module1.GetString("TXT_CREATE_INSTALLER"),
											Module1.GetString("TXT_CREATING_INSTALLER"),
											Module1.GetString("TXT_SUCCESS_CREATE_INSTALLER"),
											Module1.GetString("TXT_FAIL_CREATE_INSTALLER"));
				Refresh();
				DialogResult result = form.ShowDialog();
				if( result == DialogResult.OK )
				{
					
					archive = new string(Module1.getVoiceDirPath()) + mVoiceName + "\\" + mVoiceName + ".vpm";
					installer = new string(Module1.getDataDirPath()) + "VoiceInstaller.exe";
					zipName = new string(Module1.getTempDirPath()) + "Voice_Installer_" + mVoiceName + ".exe";
					if( !Directory.Exists(new string(Module1.getTempDirPath())) )
						Directory.CreateDirectory(new string(Module1.getTempDirPath()));
					Module1.CreateInstallerExecutable(zipName, installer, archive);

					File.Copy(zipName, saveFileDialog1.FileName, true);
				}
			}	
		}

		/// <summary>
		/// Rebuilds the combo box from the subfolders of the voice directory, creating that
		/// directory first if needed. Returns true only when at least one folder was found.
		/// </summary>
		unsafe private bool UpdateVoices()
		{
			string voicesPath = null;
			int i;
			string voiceName;
            bool success = false;
			string[] dirs = null;
			voiceName = null;
			
			voicesPath = new string(Module1.getVoiceDirPath());
			if( !Directory.Exists(voicesPath) )
				Directory.CreateDirectory(voicesPath);
			
		    mComboBoxVoiceName.Items.Clear();
		    if( !Directory.Exists(voicesPath) )
		    {
		    	success = false;
		    }
		    else
		    {
		    	
				dirs = Directory.GetDirectories(voicesPath);
		    	i = 0;
		    	while( i < dirs.Length )
		    	{
		    		voiceName = dirs[i];
		    		// Turns a full folder path into the voice name by removing the voice directory
		    		// text, e.g. <voice dir>MyVoice becomes MyVoice. Replace removes every
		    		// occurrence, not only the leading one.
		    		voiceName = voiceName.Replace(voicesPath, "");
		    		mComboBoxVoiceName.Items.Add(voiceName);
		    		success = true;
		    		i++;
		    	}
		    }
		   
		    return success;
		}

		/// <summary>
		/// Tries the requested voice first. On failure it tries each listed voice in order,
		/// activating the first that loads and disabling the UI when none does; any success starts
		/// at phrase 0.
		/// </summary>
		private void SetVoice(string voiceName)
		{
			string[]	temp=null;
			bool		UIActive;
            
			bool success = TrySetVoice(voiceName);
			if( success )
			{
				EnableUI();
				mIndex = 0;
				SetPhrase(mIndex);
			}
			else
			{
				// Rebuild the Voice list  and go through each voice until one works. If no voice works then call DisableUI().
				UpdateVoices();
				
				// Copy combobox items to string[].
				temp = new string[mComboBoxVoiceName.Items.Count];
				mComboBoxVoiceName.Items.CopyTo(temp,0);
				
				UIActive = false;
				foreach (string voice in temp)
				{
					bool result = TrySetVoice(voice);
					if( result )
					{
						UIActive = true;
						EnableUI();
						mIndex = 0;
						SetPhrase(mIndex);
						break;
					}
				}
				
				if( !UIActive )
					DisableUI();
			}

			
		}

		/// <summary>
		/// Loads one voice if its folder is listed. It fills the phrase and file lists from the
		/// voice's language template, copies blank.wav and pause.wav into the voice folder when
		/// missing, and updates the name and language fields.
		/// </summary>
		unsafe private bool TrySetVoice(string voiceName)
		{
		    bool success;
			string filePath;
            string message;
			string language = null;

			filePath = null;
			message = null;
		    success = false;
			// The combo box is hidden while its items are cleared and refilled, and shown again
			// before returning.
			mComboBoxVoiceName.Hide();
			UpdateVoices();
		    if( mComboBoxVoiceName.Items.Contains(voiceName) )
		    {
				language = Module1.GetVoiceSetting(voiceName, "language");
				bool tempSuccess= Module1.LoadVoiceTemplate(voiceName, language, mFileNameList, mTestPhraseList, mListBoxPhrases.Items);
				if(tempSuccess)
				{
					// Copy blank.wav to new voice directory (if not present).
					filePath = new string(Module1.getVoiceDirPath()) + voiceName + "\\" + "blank.wav";
					if( !File.Exists(filePath) )
						File.Copy(new string(Module1.getAudioDirPath()) + "blank.wav", filePath, true);
			
					// Copy pause.wav to new voice directory (if not present).
					filePath = new string(Module1.getVoiceDirPath()) + voiceName + "\\" + "pause.wav";
					if( !File.Exists(filePath) )
						File.Copy(new string(Module1.getAudioDirPath()) + "pause.wav", filePath, true);
			
					mVoiceName = voiceName;
					// FindString does a case-insensitive prefix match and picks the first item
					// that starts with the name.
					mComboBoxVoiceName.SelectedIndex = mComboBoxVoiceName.FindString(mVoiceName);

					mLanguageName = Module1.GetVoiceSetting( mVoiceName, "language");
					mLanguageName = Module1.GetLanguageDisplayName(mLanguageName);
					mLabelVoiceLanguage.Text = mLanguageName;

					success = true;
				}
				else
				{
					message = "Unable to configure " + voiceName + " voice\n" + language + " voice template is corrupt";
					MessageBox.Show(	message, 
										"Error loading '" + voiceName + "' voice",
										MessageBoxButtons.OK,
										MessageBoxIcon.Warning);

		            // Remove the entry from the configuration file so we won't load it again next time.
			        Module1.RemoveVoiceEntry(voiceName);

					// After a failed template load the lists are replaced with empty ones and the
					// UI fields are cleared, so no state from the broken voice remains.
					mTestPhraseList = new ArrayList();
					mFileNameList = new ArrayList();

					mListBoxPhrases.Items.Clear();
					mVoiceName = "";
					mComboBoxVoiceName.SelectedIndex = -1;
					mLanguageName = "";
					mLabelVoiceLanguage.Text = "";

					success = false;
				}
		    }
		    else
		    {
				 mVoiceName = "";
				 mComboBoxVoiceName.SelectedIndex = -1;
				 mLanguageName = "";
				 mLabelVoiceLanguage.Text = "";
			
				 success = false;
		    }
		    
            mComboBoxVoiceName.Show();
		    return success;
		}

		/// <summary>
		/// Enables every voice-dependent control and menu item and sets mAudioRecorded, which
		/// allows marker and volume input.
		/// </summary>
		private void EnableUI()
		{
			mComboBoxVoiceName.Enabled = true;

			// Set whenever a voice is active, not per phrase; the mouse and volume handlers check
			// only this flag.
			mAudioRecorded					= true;
			mListBoxPhrases.Enabled			= true;
			mTrackBarVolume.Enabled			= true;
			mButtonUndo.Enabled				= true;
			mButtonTrimToMarkers.Enabled	= true;
			mButtonRecord.Enabled			= true;
			mButtonTest.Enabled				= true;
			mButtonPlay.Enabled				= true;
			mButtonCreateVoice.Enabled		= true;
			mCopyVoiceToolStripMenuItem.Enabled = true;
			mDeleteVoiceToolStripMenuItem.Enabled = true;
			mSaveVoiceToolStripMenuItem.Enabled = true;
			mMailVoiceToolStripMenuItem.Enabled = true;
			mToolStripMenuItemImportFile.Enabled = true;
			mCreateInstallerToolStripMenuItem.Enabled = true;
		}

		/// <summary>
		/// Puts the form into its no-voice state: empty combo box and phrase list, mIndex -1, blank
		/// wave panel and every voice action disabled. updateUndoButton's range check relies on
		/// that -1.
		/// </summary>
		private void DisableUI()
		{
			// Update Voice Name: ComboBox;
			mComboBoxVoiceName.Items.Clear();
			mComboBoxVoiceName.SelectedIndex = -1;
            mComboBoxVoiceName.Enabled = false;

			// Update Language Text box;
			mLabelVoiceLanguage.Text = string.Empty;

			// Update Phrases list box;
			mAudioRecorded = false;
			mListBoxPhrases.Items.Clear();
			mListBoxPhrases.Enabled = false;
			mListBoxPhrases.SelectedIndex = -1;
			mIndex = -1;

			// Update Volume: TrackBar;
			mTrackBarVolume.Enabled = false;

			// Update Undo: Button;
			mButtonUndo.Enabled = false;
			
			// Update Trim To Marker: Button;
			mButtonTrimToMarkers.Enabled = false;

			// Blank WaveFormPanel.
			blankWavePanel();

			// Update Record: Button;
			mButtonRecord.Enabled = false;
			// Update Test: Button;
			mButtonTest.Enabled = false;
			// Update Play: Button;
			mButtonPlay.Enabled = false;
			// Update Create Voice: Button;
			mButtonCreateVoice.Enabled = false;

			// Voice
			mCopyVoiceToolStripMenuItem.Enabled = false;
			mDeleteVoiceToolStripMenuItem.Enabled = false;
			mToolStripMenuItemImportFile.Enabled = false;
			mSaveVoiceToolStripMenuItem.Enabled = false;
			mMailVoiceToolStripMenuItem.Enabled = false;
			mCreateInstallerToolStripMenuItem.Enabled = false;
		}

        /// <summary>
        /// Shows a given bitmap in the wave box directly, replacing the current image without
        /// disposing it.
        /// </summary>
        private void Debug_SetWavePanel(Bitmap bitmap)
        {
            mPictureBoxWaveForm.Image = bitmap;
        }

		/// <summary>
		/// Applies localized text from Module1 to every button, label, group box and menu item. In
		/// the about item and the window title, %1 is replaced with a fixed product name.
		/// </summary>
		private void SetStrings()
		{
 
			mButtonTrimToMarkers.Text = Module1.GetString("TXT_TRIM_TO_MARKERS");
			mButtonUndo.Text = Module1.GetString("TXT_UNDO");
			mButtonRecord.Text = Module1.GetString("TXT_RECORD");
			mButtonPlay.Text = Module1.GetString("TXT_PLAY");
			mButtonTest.Text = Module1.GetString("TXT_TEST");
			mLabel1.Text = Module1.GetString("TXT_VOICE_NAME");
            mLabelLanguage.Text = Module1.GetString("TXT_LANGUAGE");
			mLabelVolume.Text = Module1.GetString("TXT_VOLUME");
			mButtonCreateVoice.Text = Module1.GetString("TXT_SEND_TO_GPS");
			mFileToolStripMenuItem.Text = Module1.GetString("TXT_FILE");
			mNewVoiceToolStripMenuItem.Text = Module1.GetString("TXT_NEW_VOICE");
			mDeleteVoiceToolStripMenuItem.Text = Module1.GetString("TXT_DELETE_VOICE");
			mToolStripMenuItemImportFile.Text = Module1.GetString("TXT_IMPORT_AUDIO_FILE");
			mExitToolStripMenuItem.Text = Module1.GetString("TXT_EXIT");
			mHelpToolStripMenuItem.Text = Module1.GetString("TXT_HELP");
			mTipsToolStripMenuItem.Text = Module1.GetString("TXT_TIPS");
			mAboutToolStripMenuItem.Text = Module1.GetString("TXT_ABOUT_DORLEREN_VOICE_STUDIO").Replace("%1", "Dorleren");
			this.Text = Module1.GetString("TXT_VOICE_STUDIO_TITLE").Replace("%1", "Dorleren");
			mGroupBox1.Text = Module1.GetString("TXT_PHRASES");
			mGroupBox2.Text = Module1.GetString("TXT_AUDIO");
			mGroupBox3.Text = Module1.GetString("TXT_VOICE");
			mCopyVoiceToolStripMenuItem.Text = Module1.GetString("TXT_COPY_VOICE");
			mSaveVoiceToolStripMenuItem.Text = Module1.GetString("TXT_SAVE_VOICE");
			mMailVoiceToolStripMenuItem.Text = Module1.GetString("TXT_MAIL_VOICE");
			mCreateInstallerToolStripMenuItem.Text = Module1.GetString("TXT_CREATE_INSTALLER");
		}


		#region Windows Form Designer

		// Required method for Designer support
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.mButtonRecord = new System.Windows.Forms.Button();
			this.mButtonPlay = new System.Windows.Forms.Button();
			this.mButtonTrimToMarkers = new System.Windows.Forms.Button();
			this.mPictureBoxWaveForm = new System.Windows.Forms.PictureBox();
			this.mPictureBoxPlaybackProgress = new System.Windows.Forms.PictureBox();
			this.mLabel1 = new System.Windows.Forms.Label();
			this.mComboBoxVoiceName = new System.Windows.Forms.ComboBox();
			this.mLabelLanguage = new System.Windows.Forms.Label();
			this.mButtonUndo = new System.Windows.Forms.Button();
			this.mButtonCreateVoice = new System.Windows.Forms.Button();
			this.mTimerVUMeter = new System.Windows.Forms.Timer(this.components);
			this.mTimerPlaybackProgress = new System.Windows.Forms.Timer(this.components);
			this.mMenuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mNewVoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mCopyVoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mDeleteVoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mToolStripMenuItemImportFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mSaveVoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mMailVoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mCreateInstallerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mTipsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.mTrackBarVolume = new System.Windows.Forms.TrackBar();
			this.mLabelVolume = new System.Windows.Forms.Label();
			this.mListBoxPhrases = new System.Windows.Forms.ListBox();
			this.mButtonTest = new System.Windows.Forms.Button();
			this.mGroupBox1 = new System.Windows.Forms.GroupBox();
			this.mGroupBox2 = new System.Windows.Forms.GroupBox();
			this.mGroupBox3 = new System.Windows.Forms.GroupBox();
			this.mLabelVoiceLanguage = new System.Windows.Forms.Label();
			this.mTimerRecording = new System.Windows.Forms.Timer(this.components);
			this.mBackgroundWorkerPlayAudio = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.mPictureBoxWaveForm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPictureBoxPlaybackProgress)).BeginInit();
			this.mMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTrackBarVolume)).BeginInit();
			this.mGroupBox1.SuspendLayout();
			this.mGroupBox2.SuspendLayout();
			this.mGroupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// mButtonRecord
			// 
			this.mButtonRecord.BackColor = System.Drawing.Color.Transparent;
			this.mButtonRecord.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mButtonRecord.FlatAppearance.BorderSize = 0;
			this.mButtonRecord.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mButtonRecord.Location = new System.Drawing.Point(59, 314);
			this.mButtonRecord.Margin = new System.Windows.Forms.Padding(0);
			this.mButtonRecord.Name = "mButtonRecord";
			this.mButtonRecord.Size = new System.Drawing.Size(80, 30);
			this.mButtonRecord.TabIndex = 2;
			this.mButtonRecord.Text = "Record";
			this.mButtonRecord.UseVisualStyleBackColor = false;
			this.mButtonRecord.Click += new System.EventHandler(this.buttonRecord_Click);
			// 
			// mButtonPlay
			// 
			this.mButtonPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mButtonPlay.FlatAppearance.BorderSize = 0;
			this.mButtonPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mButtonPlay.Location = new System.Drawing.Point(142, 314);
			this.mButtonPlay.Name = "mButtonPlay";
			this.mButtonPlay.Size = new System.Drawing.Size(80, 30);
			this.mButtonPlay.TabIndex = 4;
			this.mButtonPlay.Text = "Play";
			this.mButtonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
			// 
			// mButtonTrimToMarkers
			// 
			this.mButtonTrimToMarkers.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mButtonTrimToMarkers.FlatAppearance.BorderSize = 0;
			this.mButtonTrimToMarkers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mButtonTrimToMarkers.Location = new System.Drawing.Point(190, 314);
			this.mButtonTrimToMarkers.Name = "mButtonTrimToMarkers";
			this.mButtonTrimToMarkers.Size = new System.Drawing.Size(80, 30);
			this.mButtonTrimToMarkers.TabIndex = 18;
			this.mButtonTrimToMarkers.Text = "Trim";
			this.mButtonTrimToMarkers.Click += new System.EventHandler(this.buttonTrimToMarkers_Click);
			// 
			// mPictureBoxWaveForm
			// 
			this.mPictureBoxWaveForm.BackColor = System.Drawing.Color.Black;
			this.mPictureBoxWaveForm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mPictureBoxWaveForm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mPictureBoxWaveForm.ForeColor = System.Drawing.Color.White;
			this.mPictureBoxWaveForm.Location = new System.Drawing.Point(57, 19);
			this.mPictureBoxWaveForm.Name = "mPictureBoxWaveForm";
			this.mPictureBoxWaveForm.Size = new System.Drawing.Size(316, 264);
			this.mPictureBoxWaveForm.TabIndex = 21;
			this.mPictureBoxWaveForm.TabStop = false;
			this.mPictureBoxWaveForm.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxWaveForm_MouseMove);
			this.mPictureBoxWaveForm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxWaveForm_MouseDown);
			this.mPictureBoxWaveForm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxWaveForm_MouseUp);
			// 
			// mPictureBoxPlaybackProgress
			// 
			this.mPictureBoxPlaybackProgress.BackColor = System.Drawing.Color.Aqua;
			this.mPictureBoxPlaybackProgress.Location = new System.Drawing.Point(127, 19);
			this.mPictureBoxPlaybackProgress.Name = "mPictureBoxPlaybackProgress";
			this.mPictureBoxPlaybackProgress.Size = new System.Drawing.Size(1, 243);
			this.mPictureBoxPlaybackProgress.TabIndex = 22;
			this.mPictureBoxPlaybackProgress.TabStop = false;
			// 
			// mLabel1
			// 
			this.mLabel1.AutoSize = true;
			this.mLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mLabel1.Location = new System.Drawing.Point(11, 19);
			this.mLabel1.Name = "mLabel1";
			this.mLabel1.Size = new System.Drawing.Size(38, 13);
			this.mLabel1.TabIndex = 29;
			this.mLabel1.Text = "Name:";
			// 
			// mComboBoxVoiceName
			// 
			this.mComboBoxVoiceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mComboBoxVoiceName.ForeColor = System.Drawing.Color.Black;
			this.mComboBoxVoiceName.FormattingEnabled = true;
			this.mComboBoxVoiceName.Location = new System.Drawing.Point(61, 15);
			this.mComboBoxVoiceName.Name = "mComboBoxVoiceName";
			this.mComboBoxVoiceName.Size = new System.Drawing.Size(186, 21);
			this.mComboBoxVoiceName.TabIndex = 31;
			this.mComboBoxVoiceName.SelectionChangeCommitted += new System.EventHandler(this.comboBoxVoiceName_SelectionChangeCommitted);
			// 
			// mLabelLanguage
			// 
			this.mLabelLanguage.AutoSize = true;
			this.mLabelLanguage.BackColor = System.Drawing.Color.Transparent;
			this.mLabelLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mLabelLanguage.Location = new System.Drawing.Point(283, 19);
			this.mLabelLanguage.Name = "mLabelLanguage";
			this.mLabelLanguage.Size = new System.Drawing.Size(58, 13);
			this.mLabelLanguage.TabIndex = 32;
			this.mLabelLanguage.Text = "Language:";
			// 
			// mButtonUndo
			// 
			this.mButtonUndo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mButtonUndo.FlatAppearance.BorderSize = 0;
			this.mButtonUndo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mButtonUndo.Location = new System.Drawing.Point(295, 314);
			this.mButtonUndo.Name = "mButtonUndo";
			this.mButtonUndo.Size = new System.Drawing.Size(80, 30);
			this.mButtonUndo.TabIndex = 34;
			this.mButtonUndo.Text = "Undo";
			this.mButtonUndo.Click += new System.EventHandler(this.buttonUndo_Click);
			// 
			// mButtonCreateVoice
			// 
			this.mButtonCreateVoice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mButtonCreateVoice.FlatAppearance.BorderSize = 0;
			this.mButtonCreateVoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mButtonCreateVoice.Location = new System.Drawing.Point(582, 11);
			this.mButtonCreateVoice.Name = "mButtonCreateVoice";
			this.mButtonCreateVoice.Size = new System.Drawing.Size(127, 27);
			this.mButtonCreateVoice.TabIndex = 12;
			this.mButtonCreateVoice.Text = "Send to GPS";
			this.mButtonCreateVoice.Click += new System.EventHandler(this.buttonCreateVoice_Click);
			// 
			// mTimerVUMeter
			// 
			this.mTimerVUMeter.Tick += new System.EventHandler(this.timerVUMeter_Tick);
			// 
			// mTimerPlaybackProgress
			// 
			this.mTimerPlaybackProgress.Tick += new System.EventHandler(this.timerPlaybackProgress_Tick);
			// 
			// mMenuStrip1
			// 
			this.mMenuStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.mMenuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.mMenuStrip1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFileToolStripMenuItem,
            this.mHelpToolStripMenuItem});
			this.mMenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.mMenuStrip1.Name = "mMenuStrip1";
			this.mMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.mMenuStrip1.Size = new System.Drawing.Size(737, 24);
			this.mMenuStrip1.TabIndex = 37;
			this.mMenuStrip1.Text = "menuStrip1";
			// 
			// mFileToolStripMenuItem
			// 
			this.mFileToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.mFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNewVoiceToolStripMenuItem,
            this.mCopyVoiceToolStripMenuItem,
            this.mToolStripSeparator3,
            this.mDeleteVoiceToolStripMenuItem,
            this.mToolStripSeparator1,
            this.mToolStripMenuItemImportFile,
            this.toolStripSeparator1,
            this.mSaveVoiceToolStripMenuItem,
            this.mMailVoiceToolStripMenuItem,
            this.mCreateInstallerToolStripMenuItem,
            this.mToolStripSeparator2,
            this.mExitToolStripMenuItem});
			this.mFileToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mFileToolStripMenuItem.Name = "mFileToolStripMenuItem";
			this.mFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
			this.mFileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.mFileToolStripMenuItem.Text = "File";
			// 
			// mNewVoiceToolStripMenuItem
			// 
			this.mNewVoiceToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mNewVoiceToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.mNewVoiceToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.mNewVoiceToolStripMenuItem.Name = "mNewVoiceToolStripMenuItem";
			this.mNewVoiceToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+N";
			this.mNewVoiceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.mNewVoiceToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.mNewVoiceToolStripMenuItem.Text = "New Voice...";
			this.mNewVoiceToolStripMenuItem.Click += new System.EventHandler(this.newVoiceToolStripMenuItem_Click);
			// 
			// mCopyVoiceToolStripMenuItem
			// 
			this.mCopyVoiceToolStripMenuItem.Name = "mCopyVoiceToolStripMenuItem";
			this.mCopyVoiceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.mCopyVoiceToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.mCopyVoiceToolStripMenuItem.Text = "Copy Voice...";
			this.mCopyVoiceToolStripMenuItem.Click += new System.EventHandler(this.mCopyVoiceToolStripMenuItem_Click);
			// 
			// mToolStripSeparator3
			// 
			this.mToolStripSeparator3.Name = "mToolStripSeparator3";
			this.mToolStripSeparator3.Size = new System.Drawing.Size(189, 6);
			// 
			// mDeleteVoiceToolStripMenuItem
			// 
			this.mDeleteVoiceToolStripMenuItem.Name = "mDeleteVoiceToolStripMenuItem";
			this.mDeleteVoiceToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+D";
			this.mDeleteVoiceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
			this.mDeleteVoiceToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.mDeleteVoiceToolStripMenuItem.Text = "Delete Voice";
			this.mDeleteVoiceToolStripMenuItem.Click += new System.EventHandler(this.deleteVoiceToolStripMenuItem_Click);
			// 
			// mToolStripSeparator1
			// 
			this.mToolStripSeparator1.Name = "mToolStripSeparator1";
			this.mToolStripSeparator1.Size = new System.Drawing.Size(189, 6);
			// 
			// mToolStripMenuItemImportFile
			// 
			this.mToolStripMenuItemImportFile.Name = "mToolStripMenuItemImportFile";
			this.mToolStripMenuItemImportFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
			this.mToolStripMenuItemImportFile.Size = new System.Drawing.Size(192, 22);
			this.mToolStripMenuItemImportFile.Text = "Import Audio File...";
			this.mToolStripMenuItemImportFile.Click += new System.EventHandler(this.toolStripMenuItemImportFile_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(189, 6);
			// 
			// mSaveVoiceToolStripMenuItem
			// 
			this.mSaveVoiceToolStripMenuItem.Name = "mSaveVoiceToolStripMenuItem";
			this.mSaveVoiceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.mSaveVoiceToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.mSaveVoiceToolStripMenuItem.Text = "Save Voice...";
			this.mSaveVoiceToolStripMenuItem.Click += new System.EventHandler(this.saveVoiceToolStripMenuItem_Click);
			// 
			// mMailVoiceToolStripMenuItem
			// 
			this.mMailVoiceToolStripMenuItem.Name = "mMailVoiceToolStripMenuItem";
			this.mMailVoiceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
			this.mMailVoiceToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.mMailVoiceToolStripMenuItem.Text = "Mail Voice...";
			this.mMailVoiceToolStripMenuItem.Visible = false;
			this.mMailVoiceToolStripMenuItem.Click += new System.EventHandler(this.mailVoiceToolStripMenuItem_Click);
			// 
			// mCreateInstallerToolStripMenuItem
			// 
			this.mCreateInstallerToolStripMenuItem.Name = "mCreateInstallerToolStripMenuItem";
			this.mCreateInstallerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
			this.mCreateInstallerToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.mCreateInstallerToolStripMenuItem.Text = "Create Installer...";
			this.mCreateInstallerToolStripMenuItem.Visible = false;
			this.mCreateInstallerToolStripMenuItem.Click += new System.EventHandler(this.createInstallerToolStripMenuItem_Click);
			// 
			// mToolStripSeparator2
			// 
			this.mToolStripSeparator2.Name = "mToolStripSeparator2";
			this.mToolStripSeparator2.Size = new System.Drawing.Size(189, 6);
			// 
			// mExitToolStripMenuItem
			// 
			this.mExitToolStripMenuItem.Name = "mExitToolStripMenuItem";
			this.mExitToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+X";
			this.mExitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.mExitToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.mExitToolStripMenuItem.Text = "Exit";
			this.mExitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// mHelpToolStripMenuItem
			// 
			this.mHelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mTipsToolStripMenuItem,
            this.mAboutToolStripMenuItem});
			this.mHelpToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mHelpToolStripMenuItem.Name = "mHelpToolStripMenuItem";
			this.mHelpToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
			this.mHelpToolStripMenuItem.Text = "Help";
			this.mHelpToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mTipsToolStripMenuItem
			// 
			this.mTipsToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mTipsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.mTipsToolStripMenuItem.Name = "mTipsToolStripMenuItem";
			this.mTipsToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+H";
			this.mTipsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
			this.mTipsToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
			this.mTipsToolStripMenuItem.Text = "Tips...";
			this.mTipsToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.mTipsToolStripMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.mTipsToolStripMenuItem.Click += new System.EventHandler(this.tipsToolStripMenuItem_Click);
			// 
			// mAboutToolStripMenuItem
			// 
			this.mAboutToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mAboutToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.mAboutToolStripMenuItem.Name = "mAboutToolStripMenuItem";
			this.mAboutToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
			this.mAboutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.mAboutToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
			this.mAboutToolStripMenuItem.Text = "About Dorleren Voice Studio...";
			this.mAboutToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.mAboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// mToolTip1
			// 
			this.mToolTip1.IsBalloon = true;
			this.mToolTip1.ShowAlways = true;
			// 
			// mTrackBarVolume
			// 
			this.mTrackBarVolume.LargeChange = 1;
			this.mTrackBarVolume.Location = new System.Drawing.Point(6, 16);
			this.mTrackBarVolume.Name = "mTrackBarVolume";
			this.mTrackBarVolume.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.mTrackBarVolume.Size = new System.Drawing.Size(45, 267);
			this.mTrackBarVolume.TabIndex = 39;
			this.mTrackBarVolume.Value = 5;
			this.mTrackBarVolume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarVolume_MouseUp);
			this.mTrackBarVolume.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBarVolume_KeyDown);
			// 
			// mLabelVolume
			// 
			this.mLabelVolume.AutoSize = true;
			this.mLabelVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mLabelVolume.Location = new System.Drawing.Point(3, 297);
			this.mLabelVolume.Name = "mLabelVolume";
			this.mLabelVolume.Size = new System.Drawing.Size(42, 13);
			this.mLabelVolume.TabIndex = 40;
			this.mLabelVolume.Text = "Volume";
			this.mLabelVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// mListBoxPhrases
			// 
			this.mListBoxPhrases.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.mListBoxPhrases.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mListBoxPhrases.FormattingEnabled = true;
			this.mListBoxPhrases.IntegralHeight = false;
			this.mListBoxPhrases.ItemHeight = 20;
			this.mListBoxPhrases.Location = new System.Drawing.Point(14, 19);
			this.mListBoxPhrases.Name = "mListBoxPhrases";
			this.mListBoxPhrases.Size = new System.Drawing.Size(294, 264);
			this.mListBoxPhrases.TabIndex = 41;
			this.mListBoxPhrases.SelectedIndexChanged += new System.EventHandler(this.listBoxPhrases_SelectedIndexChanged);
			// 
			// mButtonTest
			// 
			this.mButtonTest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mButtonTest.FlatAppearance.BorderSize = 0;
			this.mButtonTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mButtonTest.Location = new System.Drawing.Point(228, 314);
			this.mButtonTest.Name = "mButtonTest";
			this.mButtonTest.Size = new System.Drawing.Size(80, 30);
			this.mButtonTest.TabIndex = 39;
			this.mButtonTest.Text = "Test";
			this.mButtonTest.UseVisualStyleBackColor = true;
			this.mButtonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// mGroupBox1
			// 
			this.mGroupBox1.Controls.Add(this.mButtonRecord);
			this.mGroupBox1.Controls.Add(this.mButtonTest);
			this.mGroupBox1.Controls.Add(this.mButtonPlay);
			this.mGroupBox1.Controls.Add(this.mListBoxPhrases);
			this.mGroupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mGroupBox1.Location = new System.Drawing.Point(10, 77);
			this.mGroupBox1.Name = "mGroupBox1";
			this.mGroupBox1.Size = new System.Drawing.Size(322, 350);
			this.mGroupBox1.TabIndex = 42;
			this.mGroupBox1.TabStop = false;
			this.mGroupBox1.Text = "Recording Phrases";
			// 
			// mGroupBox2
			// 
			this.mGroupBox2.Controls.Add(this.mPictureBoxPlaybackProgress);
			this.mGroupBox2.Controls.Add(this.mTrackBarVolume);
			this.mGroupBox2.Controls.Add(this.mButtonUndo);
			this.mGroupBox2.Controls.Add(this.mButtonTrimToMarkers);
			this.mGroupBox2.Controls.Add(this.mLabelVolume);
			this.mGroupBox2.Controls.Add(this.mPictureBoxWaveForm);
			this.mGroupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mGroupBox2.Location = new System.Drawing.Point(344, 77);
			this.mGroupBox2.Name = "mGroupBox2";
			this.mGroupBox2.Size = new System.Drawing.Size(381, 350);
			this.mGroupBox2.TabIndex = 43;
			this.mGroupBox2.TabStop = false;
			this.mGroupBox2.Text = "Audio Tuning";
			// 
			// mGroupBox3
			// 
			this.mGroupBox3.Controls.Add(this.mLabelVoiceLanguage);
			this.mGroupBox3.Controls.Add(this.mButtonCreateVoice);
			this.mGroupBox3.Controls.Add(this.mLabelLanguage);
			this.mGroupBox3.Controls.Add(this.mLabel1);
			this.mGroupBox3.Controls.Add(this.mComboBoxVoiceName);
			this.mGroupBox3.Location = new System.Drawing.Point(10, 27);
			this.mGroupBox3.Name = "mGroupBox3";
			this.mGroupBox3.Size = new System.Drawing.Size(715, 44);
			this.mGroupBox3.TabIndex = 44;
			this.mGroupBox3.TabStop = false;
			this.mGroupBox3.Text = "Voice Info";
			// 
			// mLabelVoiceLanguage
			// 
			this.mLabelVoiceLanguage.AutoSize = true;
			this.mLabelVoiceLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mLabelVoiceLanguage.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.mLabelVoiceLanguage.Location = new System.Drawing.Point(345, 19);
			this.mLabelVoiceLanguage.Name = "mLabelVoiceLanguage";
			this.mLabelVoiceLanguage.Size = new System.Drawing.Size(55, 13);
			this.mLabelVoiceLanguage.TabIndex = 34;
			this.mLabelVoiceLanguage.Text = "Language";
			// 
			// mTimerRecording
			// 
			this.mTimerRecording.Interval = 10000;
			this.mTimerRecording.Tick += new System.EventHandler(this.timerRecording_Tick);
			// 
			// mBackgroundWorkerPlayAudio
			// 
			this.mBackgroundWorkerPlayAudio.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerPlayAudio_DoWork);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(737, 446);
			this.Controls.Add(this.mGroupBox2);
			this.Controls.Add(this.mGroupBox3);
			this.Controls.Add(this.mGroupBox1);
			this.Controls.Add(this.mMenuStrip1);
			this.ForeColor = System.Drawing.Color.Black;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.mMenuStrip1;
			this.MinimumSize = new System.Drawing.Size(745, 473);
			this.Name = "Form1";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Voice Studio";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
			this.ResizeEnd += new System.EventHandler(this.Form1_ResizeEnd);
			((System.ComponentModel.ISupportInitialize)(this.mPictureBoxWaveForm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPictureBoxPlaybackProgress)).EndInit();
			this.mMenuStrip1.ResumeLayout(false);
			this.mMenuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTrackBarVolume)).EndInit();
			this.mGroupBox1.ResumeLayout(false);
			this.mGroupBox2.ResumeLayout(false);
			this.mGroupBox2.PerformLayout();
			this.mGroupBox3.ResumeLayout(false);
			this.mGroupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
