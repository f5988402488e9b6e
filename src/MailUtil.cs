/*
 * Packs the collected attachment paths into an unmanaged MapiFileDesc array, points a MapiMessage
 * at it and calls MAPISendMail through Module1. SendMailPopup owns that memory: it allocates the
 * block before the call. In finally, it releases each entry's marshalled strings and frees the
 * block, even when the call throws.
 */
namespace MailUtil
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using EasyVCT;

    /// <summary>
    /// A message with attachments handed to the system mail program through MAPISendMail, which
    /// shows it to the user before sending.
    /// </summary>
    public class Mailer
    {
        /// <summary>
        /// Lets MAPI ask for a logon.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x1;
        /// <summary>
        /// Shows the message to the user for editing before it is sent.
        /// </summary>
        private const int MAPI_DIALOG = 0x8;
        private ArrayList mAttachments = new ArrayList();

        public void AddAttachment(string path)
        {
            mAttachments.Add(path);
        }

        public int SendMailPopup(string subject, string body)
        {
            MapiMessage message = new MapiMessage();
            message.lpszSubject = subject;
            message.lpszNoteText = body;
            int size = Marshal.SizeOf(typeof(MapiFileDesc));
            // At least one element is allocated, so there is still a block to free when no
            // attachments were added.
            IntPtr files = Marshal.AllocHGlobal(size * Math.Max(mAttachments.Count, 1));
            try
            {
                for (int i = 0; i < mAttachments.Count; i++)
                {
                    MapiFileDesc file = new MapiFileDesc();
                    // With -1, no position within the body text is given for the attachment.
                    file.nPosition = -1;
                    file.lpszPathName = (string)mAttachments[i];
                    // The shown name is the path's last part, e.g. "C:\\v\\a.wav" gives "a.wav".
                    file.lpszFileName = System.IO.Path.GetFileName(file.lpszPathName);
                    // Each entry sits at files + i * size; false because the block is fresh and
                    // holds nothing to release.
                    Marshal.StructureToPtr(file, (IntPtr)((long)files + i * size), false);
                }
                message.nFileCount = mAttachments.Count;
                message.lpFiles = files;
                // Returns MAPI's result code unchanged, where 0 means success.
                return Module1.MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
            }
            finally
            {
                for (int i = 0; i < mAttachments.Count; i++)
                    Marshal.DestroyStructure((IntPtr)((long)files + i * size), typeof(MapiFileDesc));
                Marshal.FreeHGlobal(files);
            }
        }
    }

    /// <summary>MapiMessage as MAPISendMail reads it.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class MapiMessage
    {
        public int ulReserved;
        public string lpszSubject;
        public string lpszNoteText;
        public string lpszMessageType;
        public string lpszDateReceived;
        public string lpszConversationID;
        public int flFlags;
        public IntPtr lpOriginator;
        public int nRecipCount;
        public IntPtr lpRecips;
        public int nFileCount;
        public IntPtr lpFiles;
    }

    /// <summary>MapiFileDesc: one attachment that lpFiles points to.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class MapiFileDesc
    {
        public int ulReserved;
        public int flFlags;
        public int nPosition;
        public string lpszPathName;
        public string lpszFileName;
        public IntPtr lpFileType;
    }
}
