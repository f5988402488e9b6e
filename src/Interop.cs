namespace EasyVCT
{
    using System;
    using System.Runtime.InteropServices;

    // Types named by the declarations in Module1.2.cs and by Module1.cs. Opaque handles and
    // structures that no job reads are empty; those passed to a library have their 64-bit layout.

    internal enum State { }
    internal enum XML_Error { }

    internal struct HINSTANCE__ { }
    internal struct HWND__ { }
    internal struct HWAVEIN__ { }
    internal struct HWAVEOUT__ { }
    internal struct IStream { }
    internal struct IUnknown { }
    internal struct _GUID { }
    internal struct _iobuf { }
    internal struct _EXCEPTION_POINTERS { }
    internal struct _PROCESS_INFORMATION { }
    internal struct _RTL_CRITICAL_SECTION { }
    internal struct _SECURITY_ATTRIBUTES { }
    internal struct _STARTUPINFOA { }
    internal struct _s__ThrowInfo { }
    internal struct _scew_element { }
    internal struct _scew_parser { }
    internal struct _scew_tree { }
    internal struct tagPROPVARIANT { }
    internal struct tagVARIANT { }
    internal struct front_parameters { }
    internal struct CA_Frontend { }
    internal struct CA_Utterance { }
    internal struct CA_Wave { }
    internal struct vad_ws { }
    internal struct vad_ws_int { }
    internal struct vct_ogg { }
    internal struct SpeexResamplerState_ { }

    internal static class std
    {
        internal struct bd { }
        internal struct cn { }
        internal struct exception { }
        internal struct locale { internal struct facet { } }
    }

    /// <summary>WAVEHDR: one buffer queued on a wave-in or wave-out device.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct wavehdr_tag
    {
        public sbyte* lpData;
        public uint dwBufferLength;
        public uint dwBytesRecorded;
        public UIntPtr dwUser;
        public uint dwFlags;
        public uint dwLoops;
        public wavehdr_tag* lpNext;
        public UIntPtr reserved;
    }

    /// <summary>WAVEFORMATEX, byte-packed as the audio API declares it.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct tWAVEFORMATEX
    {
        public ushort wFormatTag;
        public ushort nChannels;
        public uint nSamplesPerSec;
        public uint nAvgBytesPerSec;
        public ushort nBlockAlign;
        public ushort wBitsPerSample;
        public ushort cbSize;
    }

    /// <summary>MMTIME: wType selects which member of the union u holds the position.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct mmtime_tag
    {
        public uint wType;
        public uint u;
        public uint u_high;
    }

    /// <summary>The 44-byte header of a PCM WAV file, read by the audio code at fixed offsets.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal unsafe struct WaveHdrType
    {
        public fixed byte riff[4];
        public int riffSize;
        public fixed byte wave[4];
        public fixed byte fmt[4];
        public int fmtSize;
        public short formatTag;
        public short numChannels;
        public int sampleRate;
        public int byteRate;
        public short blockAlign;
        public short bitsPerSample;
        public fixed byte data[4];
        public int dataSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ogg_page
    {
        public byte* header;
        public long header_len;
        public byte* body;
        public long body_len;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ogg_packet
    {
        public byte* packet;
        public long bytes;
        public long b_o_s;
        public long e_o_s;
        public long granulepos;
        public long packetno;
    }

    // Encoder state that only the libraries read: 8-byte aligned blocks larger than their C
    // structures.
    internal unsafe struct vorbis_info { fixed long data[32]; }
    internal unsafe struct vorbis_comment { fixed long data[32]; }
    internal unsafe struct vorbis_dsp_state { fixed long data[64]; }
    internal unsafe struct vorbis_block { fixed long data[64]; }
    internal unsafe struct ogg_stream_state { fixed long data[128]; }

    /// <summary>Result of the audio functions. Success has two names; the wrappers use either.</summary>
    internal enum AudioRetType
    {
        audioRetTypeSuccess = 0,
        WAV_FILE_ERROR_OK = 0,
        audioRetTypeError = 1,
        WAV_FILE_ERROR_DATA_OVERFLOW = 2,
        WAV_FILE_ERROR_FORMAT_NOT_SUPPORTED = 3,
    }
}
