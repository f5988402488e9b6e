/*
 * Dialog that builds a voice file from a phrase list and copies it to a chosen device. The
 * constructor scans for devices, keeping the Device objects in mDevices and their names in the
 * combo box at the same indexes. The Send button's text selects its action: "try again" rescans,
 * "send" runs tts_exports.createVoice and then the copy routine for the device type, and any other
 * text closes the form. For mass storage the target folder comes from GarminDevice.xml on the
 * drive, and the copy needs a matching removable drive with enough free space. Each outcome ends
 * as a message in the label.
 */
namespace EasyVCT
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    
    public partial class SendVoiceForm : Form
    {
        private string mVoiceName;
        private string mLanguageName;
        /// <summary>
        /// Phrase list handed unchanged to createVoice when Send is pressed.
        /// </summary>
        private ArrayList mFileNameList;

        /// <summary>
        /// Rebuilt by each scan; item i of the combo box names mDevices[i], and Send relies on that
        /// match.
        /// </summary>
        private ArrayList mDevices;

        private Label mLabelMessage;
        private ComboBox mComboBoxDrives;
        private Button mButtonSend;
        private Button mButtonCancel;
        private ProgressBar mProgressBarBuilding;
        private Container components;

        public SendVoiceForm(string aVoiceName, string aLanguageName, ArrayList aPhraseList)
        {                 
            this.mVoiceName = aVoiceName;
            this.mLanguageName = aLanguageName;
            this.mFileNameList = aPhraseList;

            this.InitializeComponent();

            this.Text = tts_exports.getStringResource("TXT_SEND_TO_GPS");
            this.mButtonCancel.Text = tts_exports.getStringResource("TXT_CANCEL");
            // The progress bar overlaps the buttons; it starts hidden and is only passed to
            // createVoice.
            this.mProgressBarBuilding.Hide();
            this.mComboBoxDrives.Items.Clear();
            this.mComboBoxDrives.DropDownStyle = ComboBoxStyle.DropDownList;

            this.CenterToParent();

            // Must follow InitializeComponent, since the scan writes to the combo box, the button
            // and the label.
            this.lookForDevices(true);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The combo box is not cleared here; a rescan is only reachable in "try again" mode, which
        /// means the last scan added no items, so indexes still line up with the new mDevices.
        /// </summary>
        private void lookForDevices(bool firstCall)
        {            
            if (firstCall)
            {
                mComboBoxDrives.Visible = true;
                mButtonSend.Text = tts_exports.getStringResource("TXT_SEND");
                mLabelMessage.Text = tts_exports.getStringResource("TXT_SELECT_DEVICE");
            }
            
            mDevices = new System.Collections.ArrayList();

            // The MTP search runs first, so any devices it adds come before mass-storage ones and
            // one of them is selected by default.
            this.findMtpDevices(mDevices);
            this.findMassStorageDevices(mDevices);                        

            for (int i = 0; i < mDevices.Count; i++)
            {
                mComboBoxDrives.Items.Add(((Device) mDevices[i]).Name);
            }

            if (mComboBoxDrives.Items.Count > 0)
            {
                mComboBoxDrives.SelectedIndex = 0;
                mComboBoxDrives.Visible = true;
                mButtonSend.Text = tts_exports.getStringResource("TXT_SEND");
                mLabelMessage.Text = tts_exports.getStringResource("TXT_SELECT_DEVICE");
            }
            else
            {                
                // With no devices the combo box is hidden and Send becomes a retry button.
                mComboBoxDrives.Visible = false;
                mButtonSend.Text = tts_exports.getStringResource("TXT_TRY_AGAIN");
                mLabelMessage.Text = tts_exports.getStringResource("TXT_NO_DEVICES_FOUND");
            }
        }      

        private void mButtonSend_Click(object sender, EventArgs e)
        {
            // Modes are told apart by comparing the button text with the localized strings, so the
            // two strings have to differ for both modes to be reachable.
            if (mButtonSend.Text == tts_exports.getStringResource("TXT_TRY_AGAIN"))
            {
                this.lookForDevices(false);
                return;
            }
            if (mButtonSend.Text == tts_exports.getStringResource("TXT_SEND"))
            {
                mProgressBarBuilding.Hide();
                Device device = null;

                // Controls are hidden and the form repainted before the work starts, because
                // createVoice and the copy run inside this handler on the UI thread and the window
                // would not repaint until they return.
                mComboBoxDrives.Hide();
                mButtonSend.Hide();
                mButtonCancel.Hide();
                
                mLabelMessage.Text = tts_exports.getStringResource("TXT_SEND_VOICE_TO_DEVICE");                
                this.Refresh();

                bool isFileCreated = tts_exports.createVoice(mVoiceName, mFileNameList, mProgressBarBuilding);

                mProgressBarBuilding.Hide();

                if (isFileCreated)
                {
                    mLabelMessage.Text = tts_exports.getStringResource("TXT_SEND_VOICE_TO_DEVICE");
                    mLabelMessage.Refresh();

                    // SelectedIndex is 0 or more here, since Send mode is only shown when the list
                    // has items and the first one is selected.
                    device = (Device) mDevices[mComboBoxDrives.SelectedIndex];

                    // Any type other than MassStorage is sent over MTP.
                    if (device.Type == DeviceType.MassStorage)
                    {
                        // The routine reports its outcome through the label text.
                        this.sendVoiceToMassStorageDevice(device);
                    }
                    else
                    {
                        this.sendVoiceToMtpDevice(device);
                    }
               
                }
                else
                {
                    mLabelMessage.Text = tts_exports.getStringResource("TXT_FAIL_CREATE_VOICE_FILE");                    
                    mLabelMessage.Refresh();
                }

                // Send stays hidden, so after one attempt the only action left is closing through
                // this button.
                mButtonCancel.Text = tts_exports.getStringResource("TXT_OK");
                mButtonCancel.Show();
                this.Refresh();

            }
            else
            {
                Close();
            }

        }

        private void mButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copies the built .vpm file to the folder that GarminDevice.xml names, on the drive given
        /// in the device name, and writes the outcome to the label; returns true only when the copy
        /// completed.
        /// </summary>
        private bool sendVoiceToMassStorageDevice(Device device)
        {
            bool sendingSucceeded = false;
            String deviceDrive = null;
            string deviceDirectory = null;
            string garminDeviceFile = null;
            string voiceFilePath = null;
            string destinationFilePath = null;
            XmlTextReader reader = null;
            String loadDirectory = null;

            FileStream stream = null;
            System.IO.DriveInfo[] drives = null;
            System.IO.DriveInfo drive = null;
            
            // The drive root sits between the parentheses that findMassStorageDevices put in the
            // name: "GPS (E:\)" gives "E:\".
            deviceDrive = device.Name.Substring(device.Name.IndexOf("(") + 1, device.Name.IndexOf(")") - (device.Name.IndexOf("(") + 1));

            deviceDirectory = deviceDrive + "Garmin\\";
            // For root "E:\" this is "E:\Garmin\GarminDevice.xml".
            garminDeviceFile = deviceDirectory + "GarminDevice.xml";

            if (File.Exists(garminDeviceFile))
            {
                // garminDevice.xml exists and has the information we want
                reader = new XmlTextReader(garminDeviceFile);
                try
                {
                    loadDirectory = this.getLoadDirectory(reader);
                }
                finally
                {
                    // The reader is closed even when parsing throws; the exception still
                    // propagates.
                    reader.Close();
                }

                voiceFilePath = tts_exports.getVoiceDirPath() + mVoiceName + @"\" + mVoiceName + ".vpm"; 
                // With voice "Bob" and load directory "Garmin/Voice" on E:\, the source is "<voice
                // dir>Bob\Bob.vpm" and the target "E:\Garmin\Voice\Bob.vpm".
                destinationFilePath = deviceDrive + loadDirectory.Replace("/", @"\") + @"\" + mVoiceName + ".vpm";
                                
                // An empty string from getLoadDirectory means no VCTVoices path was found.
                if (loadDirectory.Length > 0)         
                {
                    // device apparently supports VCT voices                    
                    if (File.Exists(voiceFilePath))
                    {
                        stream = File.OpenRead(voiceFilePath);
                        // The file is opened only to read its size for the free-space check below.
                        int voiceFileSize = (int) stream.Length;
                        stream.Close();

                        bool driveFound = false;
                        
                        drives = DriveInfo.GetDrives();
                        for (int i = 0; i < drives.Length; i++)
                        {
                            drive = drives[i];
                            // Only a removable drive whose root prefixes the target, such as "E:\"
                            // for "E:\Garmin\Voice\Bob.vpm", is considered.
                            if (drive.DriveType == DriveType.Removable && destinationFilePath.StartsWith(drive.Name))
                            {
                                driveFound = true;
                                // Free space is compared with the whole file size in bytes.
                                if (drive.AvailableFreeSpace >= voiceFileSize)
                                {
                                    // An existing voice file with the same name is overwritten.
                                    // A copy that fails, e.g. into a missing folder, is an error.
                                    try
                                    {
                                        File.Copy(voiceFilePath, destinationFilePath, true);
                                        sendingSucceeded = true;
                                    }
                                    catch (Exception)
                                    {
                                        mLabelMessage.Text = tts_exports.getStringResource("TXT_ERROR");
                                    }
                                }
                                else
                                {
                                    sendingSucceeded = false;
                                    mLabelMessage.Text = tts_exports.getStringResource("TXT_NOT_ENOUGH_ROOM_ON_DEVICE_ERROR");
                                }
                            }
                        }
                        // No removable drive matched the target path, so nothing was copied.
                        if (driveFound == false)
                        {
                            sendingSucceeded = false;
                            mLabelMessage.Text = tts_exports.getStringResource("TXT_ERROR");
                        }
                    }
                    else
                    {
                        // VCT voice file not found                    
                        sendingSucceeded = false;
                        mLabelMessage.Text = tts_exports.getStringResource("TXT_ERROR");
                    }
                }
                else
                {
                    sendingSucceeded = false;
                    mLabelMessage.Text = tts_exports.getStringResource("TXT_DEVICE_DOES_NOT_SUPPORT_VCT_VOICES");
                }
            }
            else
            {
                // device does not have Garmin file. Probably device is not correct type
                sendingSucceeded = false;
                mLabelMessage.Text = tts_exports.getStringResource("TXT_DEVICE_DOES_NOT_SUPPORT_VCT_VOICES");
            }

            // Success replaces any earlier text and centres the label; on failure the specific
            // message set above stays.
            if (sendingSucceeded)
            {
                mLabelMessage.TextAlign = ContentAlignment.MiddleCenter;
                mLabelMessage.Text = tts_exports.getStringResource("TXT_SUCCESS");
            }
            
            mLabelMessage.Refresh();
            return sendingSucceeded;
        }

        /// <summary>
        /// Lists ready removable drives that have a Garmin folder at their root, naming each
        /// "volume label (root)", which sendVoiceToMassStorageDevice later parses; an empty label
        /// gives " (E:\)", which still parses.
        /// </summary>
        private void findMassStorageDevices(ArrayList Devices)
        {
            String drive = null;
            System.IO.DriveInfo driveFolder = null;
            drive = null;
            DriveInfo[] drives = null;
            String gpsModelName = null;
            driveFolder = null;
            drives = DriveInfo.GetDrives();
            Device info = null;
            for (int i = 0; i < drives.Length; i++)
            {
                driveFolder = drives[i];
                if (driveFolder.IsReady  &&  driveFolder.DriveType == DriveType.Removable)
                {
                    drive = driveFolder.Name;
                    gpsModelName = driveFolder.VolumeLabel;
                    if (Directory.Exists(drive + "Garmin\\"))
                    {
                        info = new Device();

                        info.Name = gpsModelName + " (" + drive + ")";
                        info.Type = DeviceType.MassStorage;
                        Devices.Add(info);
                    }
                }
            }
        }

        /// <summary>
        /// Scans forward for a text node equal to "VCTVoices", then for the first later element
        /// named Path, and returns that element's text; for "VCTVoices" followed by
        /// &lt;Path&gt;Garmin/Voice&lt;/Path&gt; it returns "Garmin/Voice". Returns "" if either is
        /// missing.
        /// </summary>
        private string getLoadDirectory(XmlTextReader reader)
        {
            String retVal = null;

            retVal = "";
            // Without whitespace nodes, the Read after a Path start tag lands directly on its
            // text.
            reader.WhitespaceHandling = WhitespaceHandling.None;
            while (reader.Read() && retVal.Length == 0)
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Text:                        
                        if (reader.Value.Equals("VCTVoices"))
                        {
                            while (reader.Read() && retVal.Length == 0)
                            {
                                switch (reader.NodeType)
                                {
                                    case XmlNodeType.Element:                                        
                                        if (reader.Name.Equals("Path"))
                                        {
                                            // For <Path></Path> this Read lands on the end tag,
                                            // retVal stays empty, and the search goes on to the
                                            // next Path element.
                                            reader.Read();

                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                retVal = reader.Value;
                                            }
                                        }
                                        break;
                                }
                            }
                            // This break leaves only the switch; the outer while then stops
                            // because either retVal is set or the reader is at the end.
                            break;
                        }
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Equal Min and Max sizes fix the window size, and only the Send and Cancel clicks are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SendVoiceForm));
            this.mLabelMessage = new Label();
            this.mComboBoxDrives = new ComboBox();
            this.mButtonSend = new Button();
            this.mButtonCancel = new Button();
            this.mProgressBarBuilding = new ProgressBar();
            this.SuspendLayout();
            // mLabelMessage
            this.mLabelMessage.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mLabelMessage.ImageAlign = ContentAlignment.TopCenter;
            this.mLabelMessage.Location = new Point(22, 11);
            this.mLabelMessage.Name = "mLabelMessage";
            this.mLabelMessage.Size = new Size(269, 68);
            this.mLabelMessage.TabIndex = 0;
            this.mLabelMessage.Text = "Select GPS Device:";
            // mComboBoxDrives
            this.mComboBoxDrives.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mComboBoxDrives.FormattingEnabled = true;
            this.mComboBoxDrives.Location = new Point(77, 38);
            this.mComboBoxDrives.Name = "mComboBoxDrives";
            this.mComboBoxDrives.Size = new Size(172, 24);
            this.mComboBoxDrives.TabIndex = 1;
            // mButtonSend
            this.mButtonSend.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mButtonSend.Location = new Point(109, 81);
            this.mButtonSend.Name = "mButtonSend";
            this.mButtonSend.Size = new Size(93, 34);
            this.mButtonSend.TabIndex = 2;
            this.mButtonSend.Text = "Send";
            this.mButtonSend.UseVisualStyleBackColor = true;
            this.mButtonSend.Click += new EventHandler(this.mButtonSend_Click);
            // mButtonCancel
            this.mButtonCancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mButtonCancel.Location = new Point(208, 81);
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.Size = new Size(93, 34);
            this.mButtonCancel.TabIndex = 3;
            this.mButtonCancel.Text = "Cancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            this.mButtonCancel.Click += new EventHandler(this.mButtonCancel_Click);
            // mProgressBarBuilding
            this.mProgressBarBuilding.Location = new Point(50, 82);
            this.mProgressBarBuilding.Name = "mProgressBarBuilding";
            this.mProgressBarBuilding.Size = new Size(213, 33);
            this.mProgressBarBuilding.TabIndex = 4;
            // SendVoiceForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(313, 126);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonSend);
            this.Controls.Add(this.mComboBoxDrives);
            this.Controls.Add(this.mLabelMessage);
            this.Controls.Add(this.mProgressBarBuilding);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(321, 160);
            this.MinimumSize = new Size(321, 160);
            this.Name = "SendVoiceForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "SendVoiceForm";
            this.ResumeLayout(false);

        }

        
    }
}
