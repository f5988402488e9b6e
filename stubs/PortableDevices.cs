namespace EasyVCT
{
    using System;
    using System.Collections;
    using System.IO;

    /// <summary>
    /// Stand-in for the MTP device API (Windows Portable Devices) that SendVoiceForm's MTP part
    /// calls. The folder named by VS_STUB_MTP_DIR holds one subfolder per connected device: its
    /// name is the device's name, its content the device's storage. A device's id is its folder.
    /// Free space is the real free space of the file system that holds the folder.
    /// </summary>
    internal static class PortableDevices
    {
        /// <summary>The ids of the connected devices; none when VS_STUB_MTP_DIR is unset.</summary>
        internal static string[] GetDeviceIds()
        {
            string root = Environment.GetEnvironmentVariable("VS_STUB_MTP_DIR");
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
                return new string[0];
            string[] ids = Directory.GetDirectories(root);
            Array.Sort(ids);
            return ids;
        }

        internal static string GetFriendlyName(string deviceId)
        {
            return Path.GetFileName(deviceId);
        }

        /// <summary>Opens a file of the device's storage; null when the device has no such file.</summary>
        internal static Stream OpenRead(string deviceId, string objectPath)
        {
            string path = Path.Combine(deviceId, objectPath.Replace('\\', '/'));
            return File.Exists(path) ? File.OpenRead(path) : null;
        }

        internal static long GetFreeSpace(string deviceId)
        {
            return new DriveInfo(Path.GetFullPath(deviceId)).AvailableFreeSpace;
        }

        /// <summary>Transfers a local file to the device, replacing one of the same name.</summary>
        internal static void SendFile(string deviceId, string localPath, string objectPath)
        {
            string path = Path.Combine(deviceId, objectPath.Replace('\\', '/'));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(localPath, path, true);
        }
    }
}
