/*
 * Lists connected MTP devices and copies a built voice's .vpm file to one of them. findMtpDevices
 * adds one Device of type Mtp for each id that PortableDevices reports. sendVoiceToMtpDevice reads
 * Garmin\GarminDevice.xml from the chosen device and takes its load directory from
 * getLoadDirectory. It then checks that the local .vpm exists and fits in the device's free space,
 * sends it, and writes the outcome to mLabelMessage.
 */
namespace EasyVCT
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Xml;

    public partial class SendVoiceForm
    {
        /// <summary>
        /// Adds every connected MTP device; whether it takes voices shows only when sending.
        /// </summary>
        private void findMtpDevices(ArrayList devices)
        {
            Device info = null;
            foreach (string deviceId in PortableDevices.GetDeviceIds())
            {
                info = new Device();
                info.Name = PortableDevices.GetFriendlyName(deviceId);
                info.Type = DeviceType.Mtp;
                info.DeviceID = deviceId;
                devices.Add(info);
            }
        }

        /// <summary>
        /// The MTP counterpart of sendVoiceToMassStorageDevice: GarminDevice.xml in the device's
        /// storage names the load directory, the device's free space must hold the file, and the
        /// messages are the same.
        /// </summary>
        private bool sendVoiceToMtpDevice(Device device)
        {
            bool sendingSucceeded = false;
            string voiceFilePath = null;
            Stream stream = null;
            XmlTextReader reader = null;
            String loadDirectory = null;

            // When this stream is null, the device is reported as one that doesn't take voices,
            // the same as an empty load directory.
            stream = PortableDevices.OpenRead(device.DeviceID, "Garmin\\GarminDevice.xml");
            if (stream != null)
            {
                reader = new XmlTextReader(stream);
                try
                {
                    loadDirectory = this.getLoadDirectory(reader);
                }
                finally
                {
                    // The reader is closed here even when getLoadDirectory throws; the exception
                    // then still leaves this method.
                    reader.Close();
                }

                voiceFilePath = tts_exports.getVoiceDirPath() + mVoiceName + @"\" + mVoiceName + ".vpm";

                if (loadDirectory.Length > 0)
                {
                    if (File.Exists(voiceFilePath))
                    {
                        // The whole .vpm size is compared with the free space, and an equal amount
                        // counts as enough room.
                        if (PortableDevices.GetFreeSpace(device.DeviceID) >= new FileInfo(voiceFilePath).Length)
                        {
                            try
                            {
                                // The device path is joined with "/", unlike the local path.
                                // Example: voice "V1" and load directory "Garmin/Voice" give
                                // "Garmin/Voice/V1.vpm".
                                PortableDevices.SendFile(device.DeviceID, voiceFilePath, loadDirectory + "/" + mVoiceName + ".vpm");
                                sendingSucceeded = true;
                            }
                            catch (Exception)
                            {
                                mLabelMessage.Text = tts_exports.getStringResource("TXT_ERROR");
                            }
                        }
                        else
                        {
                            mLabelMessage.Text = tts_exports.getStringResource("TXT_NOT_ENOUGH_ROOM_ON_DEVICE_ERROR");
                        }
                    }
                    else
                    {
                        mLabelMessage.Text = tts_exports.getStringResource("TXT_ERROR");
                    }
                }
                else
                {
                    mLabelMessage.Text = tts_exports.getStringResource("TXT_DEVICE_DOES_NOT_SUPPORT_VCT_VOICES");
                }
            }
            else
            {
                mLabelMessage.Text = tts_exports.getStringResource("TXT_DEVICE_DOES_NOT_SUPPORT_VCT_VOICES");
            }

            if (sendingSucceeded)
            {
                // On success no error text has been set, so this centred success text is the
                // label's only message.
                mLabelMessage.TextAlign = ContentAlignment.MiddleCenter;
                mLabelMessage.Text = tts_exports.getStringResource("TXT_SUCCESS");
            }

            // Repaints the label at once rather than on the next paint message.
            mLabelMessage.Refresh();
            return sendingSucceeded;
        }
    }
}
