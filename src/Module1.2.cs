/*
 * Declares the static state and the native functions that the rest of Module1 calls directly. Each
 * field carries [FixedAddressValueType]. Most methods are extern imports bound by DllImport: winmm
 * waveform audio, kernel32, shell32, ole32, oleaut32, MAPI, the C and C++ runtimes, and the
 * speexdsp, Ogg, Vorbis and scew libraries. The CA_ functions and three other routines have no
 * DllImport and are marked as implemented in unmanaged code with PreserveSig. Arguments cross as
 * raw pointers and integers, so the caller owns every buffer, handle and object it passes and must
 * release it through the matching close, free, clear or destroy import. Helpers in Module1.cs such
 * as abs, strpbrk, FormatMessage, IsEqualGUID and audioStopPlaying are thin callers of these
 * imports.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace EasyVCT
{
    partial class Module1
	{
		/// <summary>
		/// [FixedAddressValueType] keeps each of these static value-type fields at one address for
		/// the life of the app domain. Native code can therefore hold a pointer to the field across
		/// garbage collections without the field moving.
		/// </summary>
		[FixedAddressValueType]
		internal static int exitCalled;

		[FixedAddressValueType]
		internal static State vtableInitState;

		[FixedAddressValueType]
		internal static bool initializingFlag;

		[FixedAddressValueType]
		internal static State nativeInitState;

		[FixedAddressValueType]
		internal static int initializedFlag;

		[FixedAddressValueType]
		internal static State processInitState;

		[FixedAddressValueType]
		internal static State appDomainInitState;

		[FixedAddressValueType]
		internal static uint __exit_list_size_app_domain;

		/// <summary>
		/// The two pointer fields are typed as pointers to parameterless function pointers. The
		/// size field beside them is a plain uint, and none of the three is bounds-checked in this
		/// declaration.
		/// </summary>
		[FixedAddressValueType]
		internal static unsafe delegate*<void>* __onexitbegin_app_domain;

		[FixedAddressValueType]
		internal static unsafe delegate*<void>* __onexitend_app_domain;

		/// <summary>
		/// A raw void pointer and an int counter, each pinned by the same attribute so that native
		/// code can address them.
		/// </summary>
		[FixedAddressValueType]
		internal static unsafe void* lockHandle;

		[FixedAddressValueType]
		internal static int lockCount;

		/// <summary>
		/// Uses the default Winapi calling convention because no CallingConvention is given. The
		/// message argument is marshalled in only, so the library's changes to it do not come back.
		/// A return of 0 means the send succeeded, and any other value is a MAPI error code.
		/// </summary>
		[DllImport("MAPI32.DLL", EntryPoint = "MAPISendMail")]
		public static extern
			int MAPISendMail(
				IntPtr lhSession, [In] IntPtr ulUIParam, [In] MailUtil.MapiMessage lpMessage, [In] int flFlags, [In] int ulReserved);

		/// <summary>
		/// Has no DllImport and is marked Unmanaged with PreserveSig, so it is not looked up in a
		/// named DLL. Its uint result comes back exactly as the native routine returns it.
		/// [STAThread] marks it to run in a single-threaded apartment.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[STAThread]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint _WinMainCRTStartup();

		/// <summary>
		/// StdCall matches the winmm exports. The result is an MMRESULT, where 0 means success, and
		/// the handle must not be used after a successful close. audioStopPlaying calls
		/// waveOutReset first so that no queued buffers remain when this runs.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveOutClose",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveOutClose([In] HWAVEOUT__* p0);

		/// <summary>
		/// Cdecl is the C runtime convention. The managed abs(double) in Module1.cs forwards here.
		/// SetLastError only makes the runtime save the thread error code after the call.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "fabs",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			double fabs([In] double p0);

		/// <summary>
		/// Returns 0 on success. After the call the _iobuf pointer is dangling whether or not the
		/// close succeeded, so it must not be reused.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "fclose",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int fclose([In] _iobuf* p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "abs",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			int abs([In] int p0);

		/// <summary>
		/// The offset is a 32-bit int, so a seek can move at most about 2 GiB from the origin given
		/// in p2. A return of 0 means success and nonzero means failure.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "fseek",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int fseek([In] _iobuf* p0, [In] int p1, [In] int p2);

		/// <summary>
		/// Closes a recording handle opened by waveInOpen. Buffers still queued must first be
		/// returned with waveInReset, or the close fails with a nonzero MMRESULT.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveInClose",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveInClose([In] HWAVEIN__* p0);

		/// <summary>
		/// Returns the current file position as an int, or -1 on failure, so positions beyond the
		/// int range cannot be reported.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "ftell",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int ftell([In] _iobuf* p0);

		/// <summary>
		/// The header must already be prepared on the same handle with waveOutPrepareHeader. p2 is
		/// the byte size of that header. It is [In, Out] because the driver updates the header's
		/// flags as it plays, so the header and its buffer must stay at a fixed address until
		/// marked done.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveOutWrite",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveOutWrite([In] HWAVEOUT__* p0, [In, Out] wavehdr_tag* p1, [In] uint p2);

		/// <summary>
		/// Returns the number of whole items written, which is p2 on full success. A smaller count
		/// means an error or a short write, and ferror tells which.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "fwrite",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint fwrite([In] void* p0, [In] uint p1, [In] uint p2, [In] _iobuf* p3);

		/// <summary>
		/// The caller sets the requested time format in the mmtime_tag before the call, and p2
		/// gives the struct size. The driver may answer in a different format, so the type field
		/// must be read back.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveOutGetPosition",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveOutGetPosition([In] HWAVEOUT__* p0, [In, Out] mmtime_tag* p1, [In] uint p2);

		/// <summary>
		/// Takes the channel count, input rate, output rate and quality level, and writes an error
		/// code through p4. It returns null when the state cannot be created, so the result must be
		/// checked before use.
		/// </summary>
		[DllImport("libspeexdsp.dll",
			EntryPoint = "speex_resampler_init",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe SpeexResamplerState_* speex_resampler_init([In] uint p0, [In] uint p1, [In] uint p2, [In] int p3, [Out] int* p4);

		/// <summary>
		/// Stops playback, returns every queued buffer to the application marked done, and resets
		/// the position to zero. After this the handle can be closed.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveOutReset",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveOutReset([In] HWAVEOUT__* p0);

		/// <summary>
		/// Must run on each recording header before waveInAddBuffer. The header is [In, Out]
		/// because the driver marks it prepared.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveInPrepareHeader",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveInPrepareHeader([In] HWAVEIN__* p0, [In, Out] wavehdr_tag* p1, [In] uint p2);

		/// <summary>
		/// The size is a 32-bit uint, and the allocation type and protection flags pass through as
		/// given. A null return signals failure.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "VirtualAlloc",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* VirtualAlloc([In] void* p0, [In] uint p1, [In] uint p2, [In] uint p3);

		/// <summary>
		/// Returns the number of complete items read. A count below p2 means end of file or an
		/// error, which feof and ferror distinguish.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "fread",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint fread([Out] void* p0, [In] uint p1, [In] uint p2, [In] _iobuf* p3);

		/// <summary>
		/// Only the low byte of p1 is stored into each of the p2 bytes. PropVariantInit in
		/// Module1.cs uses it with 0.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "memset",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* memset([In] void* p0, [In] int p1, [In] uint p2);

		/// <summary>
		/// p0 receives the new handle, p1 selects the device, and p2 points to the wave format. p3,
		/// p4 and p5 carry the callback, its instance value and the open flags as 32-bit integers.
		/// A result of 0 means the device is open.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveInOpen",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveInOpen(
				[Out] HWAVEIN__** p0, [In] uint p1, [In] tWAVEFORMATEX* p2, [In] uint p3, [In] uint p4, [In] uint p5);

		/// <summary>
		/// Queues a prepared header for the driver to fill with recorded samples. The driver sets
		/// the header's done flag and recorded byte count when the buffer is full or recording
		/// stops.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveInAddBuffer",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveInAddBuffer([In] HWAVEIN__* p0, [In, Out] wavehdr_tag* p1, [In] uint p2);

		/// <summary>
		/// Stops recording and returns all pending buffers marked done, with partial data counted
		/// in each header.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveInReset",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveInReset([In] HWAVEIN__* p0);

		/// <summary>
		/// Blocks the calling thread for p0 milliseconds. With 0, the thread only gives up the rest
		/// of its time slice.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "Sleep",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void Sleep([In] uint p0);

		/// <summary>
		/// Opens a file from null-terminated UTF-16 path and mode strings. A null return means the
		/// open failed. Every non-null result must be closed with fclose.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "_wfopen",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe _iobuf* _wfopen([In] char* p0, [In] char* p1);

		[DllImport("msvcrt.dll",
			EntryPoint = "log",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			double log([In] double p0);

		/// <summary>
		/// Pair every non-null result with free from the same runtime. A null return means the p0
		/// bytes could not be allocated.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "malloc",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* malloc([In] uint p0);

		/// <summary>
		/// p1 is the channel index. p3 holds the available input sample count on entry and the
		/// consumed count on return. p5 holds the output capacity on entry and the written count on
		/// return. A result of 0 means success, and the caller loops while input remains.
		/// </summary>
		[DllImport("libspeexdsp.dll",
			EntryPoint = "speex_resampler_process_int",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int speex_resampler_process_int(
				[In] SpeexResamplerState_* p0, [In] uint p1, [In] short* p2, [In, Out] uint* p3, [Out] short* p4, [In, Out] uint* p5);

		/// <summary>
		/// Only blocks from this runtime's malloc may be passed here. A null pointer is accepted
		/// and ignored.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "free",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void free([In] void* p0);

		/// <summary>
		/// Returns 0 when the first p2 bytes are equal, and IsEqualGUID relies on that. A negative
		/// or positive result orders the first differing byte.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "memcmp",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int memcmp([In] void* p0, [In] void* p1, [In] uint p2);

		/// <summary>
		/// Has the same argument layout as waveInOpen, but opens a playback device and returns the
		/// output handle through p0.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveOutOpen",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveOutOpen(
				[Out] HWAVEOUT__** p0, [In] uint p1, [In] tWAVEFORMATEX* p2, [In] uint p3, [In] uint p4, [In] uint p5);

		[DllImport("msvcrt.dll",
			EntryPoint = "strncmp",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int strncmp([In] sbyte* p0, [In] sbyte* p1, [In] uint p2);

		[DllImport("msvcrt.dll",
			EntryPoint = "sqrt",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			double sqrt([In] double p0);

		/// <summary>
		/// Must precede waveOutWrite for each header, on the same handle that will play it.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveOutPrepareHeader",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveOutPrepareHeader([In] HWAVEOUT__* p0, [In, Out] wavehdr_tag* p1, [In] uint p2);

		/// <summary>
		/// Stops recording. The buffer being filled is returned, while other queued buffers stay
		/// queued until waveInReset.
		/// </summary>
		[DllImport("winmm.dll",
			EntryPoint = "waveInStop",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveInStop([In] HWAVEIN__* p0);

		[DllImport("winmm.dll",
			EntryPoint = "waveInStart",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint waveInStart([In] HWAVEIN__* p0);

		/// <summary>
		/// The source and destination must not overlap, because memcpy gives no defined result for
		/// overlapping regions. Returns p0.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "memcpy",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* memcpy([Out] void* p0, [In] void* p1, [In] uint p2);

		/// <summary>
		/// This and the next four __Cxx imports are runtime hooks for native exception objects.
		/// Their pointer arguments pass through unchanged and are not interpreted on the managed
		/// side.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "__CxxQueryExceptionSize",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			int __CxxQueryExceptionSize();

		[DllImport("msvcrt.dll",
			EntryPoint = "__CxxDetectRethrow",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int __CxxDetectRethrow([In] void* p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "__CxxUnregisterExceptionObject",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void __CxxUnregisterExceptionObject([In] void* p0, [In] int p1);

		[DllImport("msvcrt.dll",
			EntryPoint = "__CxxExceptionFilter",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int __CxxExceptionFilter(
				[In] void* p0, [In] void* p1, [In] int p2, [In] void* p3);

		[DllImport("msvcrt.dll",
			EntryPoint = "__CxxRegisterExceptionObject",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int __CxxRegisterExceptionObject([In] void* p0, [In] void* p1);

		/// <summary>
		/// ThisCall passes p0 as the object being constructed in the instance slot, and p1 is the
		/// source. The call returns p0. p0 must point to memory sized for the object, and each
		/// constructed object must later be passed to StringDestroy exactly once.
		/// </summary>
		[DllImport("msvcp80.dll",
			EntryPoint = "??0?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@ABV01@@Z",
			SetLastError = true,
			CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe std.bd* StringCopyConstruct([Out] std.bd* p0, [In] std.bd* p1);

		/// <summary>
		/// Runs the destructor in place through ThisCall. The memory p0 points to is not freed by
		/// this call.
		/// </summary>
		[DllImport("msvcp80.dll",
			EntryPoint = "??1?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@XZ",
			SetLastError = true,
			CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void StringDestroy([In] std.bd* p0);

		/// <summary>
		/// The returned character pointer belongs to the string object. It stops being valid once
		/// that object is changed or passed to StringDestroy.
		/// </summary>
		[DllImport("msvcp80.dll",
			EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ",
			SetLastError = true,
			CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* StringCStr([In] std.bd* p0);

		/// <summary>
		/// Another ThisCall copy constructor: p0 is the object being built, p1 is the source, and
		/// the result is p0.
		/// </summary>
		[DllImport("msvcp80.dll",
			EntryPoint = "CopyConstructNative",
			SetLastError = true,
			CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe std.cn* CopyConstructNative(
				[Out] std.cn* p0, [In] std.cn* p1);

		/// <summary>
		/// Ends the process after running registered exit handlers and flushing runtime streams.
		/// The call never returns.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "exit",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void exit([In] int p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "??3@YAXPAX@Z",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void delete([In] void* p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "??_V@YAXPAX@Z",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void DeleteArray([In] void* p0);

		/// <summary>
		/// ThisCall copy construction of an exception object into p0 from p1. The copy must later
		/// be passed to ExceptionDestroy.
		/// </summary>
		[DllImport("msvcp80.dll",
			EntryPoint = "??0exception@std@@QAE@ABV01@@Z",
			SetLastError = true,
			CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe std.exception* ExceptionCopyConstruct(
				[Out] std.exception* p0, [In] std.exception* p1);

		[DllImport("msvcp80.dll",
			EntryPoint = "??1exception@std@@UAE@XZ",
			SetLastError = true,
			CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void ExceptionDestroy([In] std.exception* p0);

		/// <summary>
		/// p4 must point to a writable buffer of at least MAX_PATH (260) characters. The result is
		/// an HRESULT, where 0 means the path was written.
		/// </summary>
		[DllImport("shell32.dll",
			EntryPoint = "SHGetFolderPathA",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int SHGetFolderPathA(
				[In] HWND__* p0, [In] int p1, [In] void* p2, [In] uint p3, [In, Out] sbyte* p4);

		/// <summary>
		/// Returns the written length without the terminator. If p2 is too small, it returns the
		/// needed size including the terminator. A return of 0 means failure.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "GetShortPathNameA",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint GetShortPathNameA([In] sbyte* p0, [In] sbyte* p1, [In] uint p2);

		/// <summary>
		/// p0 is the code page and p1 the flags. A p3 of -1 converts through the source terminator
		/// and counts it. Passing 0 for p5 writes nothing and returns the size needed in
		/// characters.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "MultiByteToWideChar",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int MultiByteToWideChar(
				[In] uint p0, [In] uint p1, [In] sbyte* p2, [In] int p3, [In, Out] char* p4, [In] int p5);

		/// <summary>
		/// This is the reverse of MultiByteToWideChar. p6 is the replacement for unmappable
		/// characters and p7 receives whether it was used. A p5 of 0 returns the byte size needed.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "WideCharToMultiByte",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int WideCharToMultiByte(
				[In] uint p0, [In] uint p1, [In] char* p2, [In] int p3, [Out] sbyte* p4, [In] int p5, [In] sbyte* p6, [In, Out] int* p7);

		/// <summary>
		/// Appends at most p2 characters and always adds a terminator. The destination needs room
		/// for its current length plus p2 plus one.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "wcsncat",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe char* wcsncat([In] char* p0, [In] char* p1, [In] uint p2);

		/// <summary>
		/// Copies at most p2 characters and pads with zeros. A source of p2 or more characters
		/// leaves the destination unterminated.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "wcsncpy",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe char* wcsncpy([Out] char* p0, [In] char* p1, [In] uint p2);

		[DllImport("msvcrt.dll",
			EntryPoint = "strncat",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* strncat([In, Out] sbyte* p0, [In] sbyte* p1, [In] uint p2);

		/// <summary>
		/// Unbounded copy: the destination must hold the whole source plus its terminator.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "wcscpy",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe char* wcscpy([Out] char* p0, [In] char* p1);

		[DllImport("kernel32.dll",
			EntryPoint = "DeleteCriticalSection",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void DeleteCriticalSection([In] _RTL_CRITICAL_SECTION* p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "wcscmp",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int wcscmp([In] char* p0, [In] char* p1);

		/// <summary>
		/// Pair with CoTaskMemFree. A null return means the allocation failed.
		/// </summary>
		[DllImport("ole32.dll",
			EntryPoint = "CoTaskMemAlloc",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* CoTaskMemAlloc([In] uint p0);

		/// <summary>
		/// Reads the byte length stored in front of the string data, excluding the terminator, and
		/// returns 0 for a null string.
		/// </summary>
		[DllImport("oleaut32.dll",
			EntryPoint = "SysStringByteLen",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint SysStringByteLen([In] char* p0);

		/// <summary>
		/// Declared with StdCall, unlike the other C runtime imports here. It raises a native
		/// exception described by p1 and does not return to the caller.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "_CxxThrowException",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void _CxxThrowException([In] void* p0, [In] _s__ThrowInfo* p1);

		/// <summary>
		/// p1 carries the storage mode flags. On success p2 receives a stream holding one
		/// reference, which the caller must release. The result is an HRESULT.
		/// </summary>
		[DllImport("shlwapi.dll",
			EntryPoint = "SHCreateStreamOnFileA",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int SHCreateStreamOnFileA(
				[In] sbyte* p0, [In] uint p1, [In, Out] IStream** p2);

		[DllImport("ole32.dll",
			EntryPoint = "CoTaskMemFree",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CoTaskMemFree([In] void* p0);

		/// <summary>
		/// Copies p3 bytes only when they fit in p1. Otherwise it copies nothing useful and returns
		/// a nonzero error code.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "memcpy_s",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int memcpy_s(
				[Out] void* p0, [In] uint p1, [In] void* p2, [In] uint p3);

		/// <summary>
		/// Frees whatever the variant holds and leaves its type empty. The variant must already be
		/// initialised, as PropVariantInit does.
		/// </summary>
		[DllImport("ole32.dll",
			EntryPoint = "PropVariantClear",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int PropVariantClear([In, Out] tagPROPVARIANT* p0);

		/// <summary>
		/// Returns the count of UTF-16 characters before the terminator.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "wcslen",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint wcslen([In] char* p0);

		/// <summary>
		/// Allocates a string of p1 bytes, copies them from p0 unless p0 is null, and adds a
		/// terminator.
		/// </summary>
		[DllImport("oleaut32.dll",
			EntryPoint = "SysAllocStringByteLen",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe char* SysAllocStringByteLen([In] sbyte* p0, [In] uint p1);

		/// <summary>
		/// Clears p0 first and then deep-copies p1 into it. The result is an HRESULT.
		/// </summary>
		[DllImport("oleaut32.dll",
			EntryPoint = "VariantCopy",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int VariantCopy([In, Out] tagVARIANT* p0, [In] tagVARIANT* p1);

		[DllImport("msvcrt.dll",
			EntryPoint = "??_U@YAPAXI@Z",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* NewArray([In] uint p0);

		/// <summary>
		/// p0 is the class id, p1 the outer object, p2 the context flags and p3 the interface id.
		/// p4 receives the interface pointer with one reference. COM must already be initialised on
		/// the calling thread.
		/// </summary>
		[DllImport("ole32.dll",
			EntryPoint = "CoCreateInstance",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CoCreateInstance(
				[In] _GUID* p0, [In] IUnknown* p1, [In] uint p2, [In] _GUID* p3, [Out] void** p4);

		/// <summary>
		/// This and the other CA_ declarations have no DllImport and are marked Unmanaged with
		/// PreserveSig, so results come back unchanged. The CA_ pointer types are handled only as
		/// addresses on this side.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_UnlockUtteranceForInput([In] CA_Utterance* p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CA_InitUtteranceForFrontend(
				[In] CA_Utterance* p0, [In] front_parameters* p1);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_SetEndOfUtteranceByLevelTimeout(
				[In] CA_Utterance* p0, [In] int p1, [In] int p2);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_ResetVoicing([In] CA_Utterance* p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CA_SeekStartOfUtterance([In] CA_Utterance* p0);

		/// <summary>
		/// VadDestroy undoes this through CA_UnconfigureWave before it frees the wave.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_ConfigureWave([In] CA_Wave* p0, [In] CA_Frontend* p1);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_FreeFrontend([In] CA_Frontend* p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_ConditionSamples([In, Out] CA_Wave* p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_AttachCMStoUtterance([In] CA_Wave* p0, [In] CA_Utterance* p1);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_FreeUtterance([In] CA_Utterance* p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_UnconfigureFrontend([In] CA_Frontend* p0);

		/// <summary>
		/// Returns a parameter block. CA_FreeFrontendParameters takes the same pointer back.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe front_parameters* CA_AllocateFrontendParameters();

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_LoadCMSParameters(
				[In] CA_Wave* p0, [In] sbyte* p1,
				[In, Out] front_parameters* p2);

		/// <summary>
		/// Takes the frontend, utterance and wave together, with the first two [In, Out]. Its int
		/// result is returned as is because of PreserveSig.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CA_MakeFrame(
				[In, Out] CA_Frontend* p0, [In, Out] CA_Utterance* p1, [In] CA_Wave* p2);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CA_OpenWaveFromDevice(
				[In, Out] CA_Wave* p0, [In] int p1, [In] int p2, [In] int p3, [In] int p4);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_ConfigureFrontend(
				[In] CA_Frontend* p0, [In] front_parameters* p1);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CA_AdvanceUtteranceFrame([In] CA_Utterance* p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_UnconfigureWave([In] CA_Wave* p0);

		/// <summary>
		/// Takes a single sbyte argument and returns a wave pointer. VadDestroy later passes the
		/// stored wave pointer to CA_UnconfigureWave and then CA_FreeWave.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe CA_Wave* CA_AllocateWave([In] sbyte p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe CA_Utterance* CA_AllocateUtterance();

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_FreeFrontendParameters([In] front_parameters* p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_ConfigureVoicingAnalysis(
				[In] CA_Wave* p0, [In] front_parameters* p1);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CA_UtteranceHasVoicing([In] CA_Utterance* p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CA_LoadSamples(
				[In, Out] CA_Wave* p0, [In] short* p1, [In] int p2);

		/// <summary>
		/// VadDestroy releases a frontend from its state with CA_UnconfigureFrontend and later
		/// CA_FreeFrontend.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe CA_Frontend* CA_AllocateFrontend(
				[In] float p0, [In] int p1, [In] float p2);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void CA_FreeWave([In] CA_Wave* p0);

		/// <summary>
		/// The @ prefix lets the C# keyword new serve as the method name. Memory from it must be
		/// released with delete.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "??2@YAPAXI@Z",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* @new([In] uint p0);

		/// <summary>
		/// The scew imports form one parse sequence. scew_parser_create is called first, then
		/// scew_parser_ignore_whitespaces and scew_parser_load_file. scew_parser_tree and
		/// scew_tree_root give the root, and scew_element_next walks children with name and
		/// contents. Finally scew_tree_free and scew_parser_free release everything. The
		/// scew_error_expat functions report the failure location and message.
		/// </summary>
		[DllImport("scew.dll",
			EntryPoint = "scew_error_expat_column",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int scew_error_expat_column([In] _scew_parser* p0);

		/// <summary>
		/// Unbounded append: the destination must have room for both strings and one terminator.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "strcat",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* strcat([In, Out] sbyte* p0, [In] sbyte* p1);

		/// <summary>
		/// Returns nonzero on success. CloseOggFile and GetOggFileSize use it to release file and
		/// mapping handles.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "CloseHandle",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CloseHandle([In] void* p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("scew.dll",
			EntryPoint = "scew_tree_free",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void scew_tree_free([In] _scew_tree* p0);

		/// <summary>
		/// Imported under a prefixed name. The managed strpbrk in Module1.cs forwards here with the
		/// same arguments.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "strpbrk",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* native_strpbrk([In] sbyte* p0, [In] sbyte* p1);

		[DllImport("scew.dll",
			EntryPoint = "scew_element_name",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* scew_element_name([In] _scew_element* p0);

		/// <summary>
		/// p0 and p1 receive the read and write ends. p2 controls whether the handles can be
		/// inherited, and p3 is a buffer size hint. The call returns nonzero on success, and both
		/// handles must be closed.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "CreatePipe",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CreatePipe(
				[Out] void** p0, [Out] void** p1,
				[In] _SECURITY_ATTRIBUTES* p2, [In] uint p3);

		[DllImport("scew.dll",
			EntryPoint = "scew_element_contents",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* scew_element_contents([In] _scew_element* p0);

		/// <summary>
		/// toupper converts one character value. ToUpperString applies it to each byte of a string.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "toupper",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			int toupper([In] int p0);

		[DllImport("scew.dll",
			EntryPoint = "scew_error_expat_line",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int scew_error_expat_line([In] _scew_parser* p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "strrchr",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* native_strrchr([In] sbyte* p0, [In] int p1);

		/// <summary>
		/// Returns nonzero when the file parsed. When it returns 0, the scew_error_expat calls
		/// describe what failed.
		/// </summary>
		[DllImport("scew.dll",
			EntryPoint = "scew_parser_load_file",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint scew_parser_load_file([In] _scew_parser* p0, [In] sbyte* p1);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("scew.dll",
			EntryPoint = "scew_parser_ignore_whitespaces",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void scew_parser_ignore_whitespaces([In] _scew_parser* p0, [In] int p1);

		/// <summary>
		/// Returns the calling thread's last Win32 error code.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "GetLastError",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			uint GetLastError();

		[DllImport("msvcrt.dll",
			EntryPoint = "strcmp",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int strcmp([In] sbyte* p0, [In] sbyte* p1);

		[DllImport("msvcrt.dll",
			EntryPoint = "fopen",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe _iobuf* fopen([In] sbyte* p0, [In] sbyte* p1);

		[DllImport("msvcrt.dll",
			EntryPoint = "wcsstr",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe char* native_wcsstr([In] char* p0, [In] char* p1);

		/// <summary>
		/// Reads at most p1 - 1 characters, stops after a newline and keeps it, then adds a
		/// terminator. It returns null at end of file with nothing read, or on error.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "fgets",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* fgets([Out] sbyte* p0, [In] int p1, [In] _iobuf* p2);

		/// <summary>
		/// p1 is [In, Out] because the function may write into the command-line buffer, so that
		/// buffer must be writable. On success p9 receives process and thread handles that the
		/// caller must close.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "CreateProcessA",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int CreateProcessA(
				[In] sbyte* p0, [In, Out] sbyte* p1,
				[In] _SECURITY_ATTRIBUTES* p2, [In] _SECURITY_ATTRIBUTES* p3, [In] int p4,
				[In] uint p5, [In] void* p6, [In] sbyte* p7, [In] _STARTUPINFOA* p8,
				[In, Out] _PROCESS_INFORMATION* p9);

		[DllImport("msvcrt.dll",
			EntryPoint = "strncpy",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* strncpy([Out] sbyte* p0, [In] sbyte* p1, [In] uint p2);

		/// <summary>
		/// Turns an error code from scew_error_expat_code into a message string owned by the
		/// library.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("scew.dll",
			EntryPoint = "scew_error_expat_string",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* scew_error_expat_string([In] XML_Error p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("scew.dll",
			EntryPoint = "scew_error_expat_code",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe XML_Error scew_error_expat_code([In] _scew_parser* p0);

		/// <summary>
		/// Module1.FormatMessage forwards to this ANSI form. p4 and p6 are output buffers whose use
		/// depends on the flags in p0.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "FormatMessageA",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint FormatMessageA(
				[In] uint p0, [In] void* p1, [In] uint p2, [In] uint p3,
				[Out] sbyte* p4, [In] uint p5, [Out] sbyte** p6);

		/// <summary>
		/// Returns the tree built by a successful scew_parser_load_file. The tree is released with
		/// scew_tree_free, separately from the parser.
		/// </summary>
		[DllImport("scew.dll",
			EntryPoint = "scew_parser_tree",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe _scew_tree* scew_parser_tree([In] _scew_parser* p0);

		[DllImport("scew.dll",
			EntryPoint = "scew_tree_root",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe _scew_element* scew_tree_root([In] _scew_tree* p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "strcpy",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* strcpy([Out] sbyte* p0, [In] sbyte* p1);

		[DllImport("msvcrt.dll",
			EntryPoint = "strstr",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe sbyte* native_strstr([In] sbyte* p0, [In] sbyte* p1);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("scew.dll",
			EntryPoint = "scew_parser_create",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe _scew_parser* scew_parser_create();

		/// <summary>
		/// p1 is the timeout in milliseconds. The result tells whether the object was signalled,
		/// the wait timed out, or the call failed.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "WaitForSingleObject",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint WaitForSingleObject([In] void* p0, [In] uint p1);

		[DllImport("msvcrt.dll",
			EntryPoint = "strlen",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint strlen([In] sbyte* p0);

		/// <summary>
		/// p0 is the parent. Passing the previous child as p1 returns the next one, and null
		/// returns the first. The result is null after the last child.
		/// </summary>
		[DllImport("scew.dll",
			EntryPoint = "scew_element_next",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe _scew_element* scew_element_next([In] _scew_element* p0, [In] _scew_element* p1);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("scew.dll",
			EntryPoint = "scew_parser_free",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void scew_parser_free([In] _scew_parser* p0);

		/// <summary>
		/// Copies at most p2 bytes of multibyte text.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "_mbsnbcpy",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe byte* _mbsnbcpy([Out] byte* p0, [In] byte* p1, [In] uint p2);

		[DllImport("msvcrt.dll",
			EntryPoint = "wcscat",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe char* wcscat([In] char* p0, [In] char* p1);

		[DllImport("msvcrt.dll",
			EntryPoint = "feof",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int feof([In] _iobuf* p0);

		/// <summary>
		/// p0 is a file handle and p2 the page protection. p3 and p4 are the high and low parts of
		/// the mapping size, and p5 an optional name. Failure is a null return, not -1.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "CreateFileMappingA",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* CreateFileMappingA(
				[In] void* p0, [In] _SECURITY_ATTRIBUTES* p1, [In] uint p2,
				[In] uint p3, [In] uint p4, [In] sbyte* p5);

		/// <summary>
		/// Failure is reported as a handle of -1, and GetOggFileSize checks for exactly that before
		/// using the handle.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "CreateFileW",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* CreateFileW(
				[In] char* p0, [In] uint p1, [In] uint p2,
				[In] _SECURITY_ATTRIBUTES* p3, [In] uint p4, [In] uint p5, [In] void* p6);

		/// <summary>
		/// CloseOggFile calls this on a stored view address before it closes the owning handle.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "UnmapViewOfFile",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int UnmapViewOfFile([In] void* p0);

		/// <summary>
		/// p1 is the access mode, p2 and p3 the high and low offset, and p4 the byte count, where 0
		/// maps to the end. The call returns null on failure.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "MapViewOfFile",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* MapViewOfFile(
				[In] void* p0, [In] uint p1, [In] uint p2, [In] uint p3,
				[In] uint p4);

		/// <summary>
		/// Returns the low 32 bits of the size and writes the high part through p1 when it is not
		/// null.
		/// </summary>
		[DllImport("kernel32.dll",
			EntryPoint = "GetFileSize",
			SetLastError = true,
			CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe uint GetFileSize([In] void* p0, [Out] uint* p1);

		/// <summary>
		/// Returns nonzero when a full page is ready in p1, and 0 when more packets are needed
		/// first. ogg_stream_flush below forces out a page even when it is not full.
		/// </summary>
		[DllImport("libogg.dll",
			EntryPoint = "ogg_stream_pageout",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int ogg_stream_pageout([In, Out] ogg_stream_state* p0, [Out] ogg_page* p1);

		/// <summary>
		/// Nonzero when the page is the last of its stream, which ends a write loop.
		/// </summary>
		[DllImport("libogg.dll",
			EntryPoint = "ogg_page_eos",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int ogg_page_eos([In] ogg_page* p0);

		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_bitrate_addblock",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int vorbis_bitrate_addblock([In] vorbis_block* p0);

		/// <summary>
		/// Returns 1 while another packet is waiting, so it is called in a loop after each
		/// vorbis_bitrate_addblock.
		/// </summary>
		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_bitrate_flushpacket",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int vorbis_bitrate_flushpacket([In, Out] vorbis_dsp_state* p0, [In, Out] ogg_packet* p1);

		[DllImport("msvcrt.dll",
			EntryPoint = "_time64",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe long _time64([In, Out] long* p0);

		/// <summary>
		/// Must run before vorbis_analysis_headerout uses the comment struct. vorbis_comment_clear
		/// releases it.
		/// </summary>
		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_comment_init",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void vorbis_comment_init([In, Out] vorbis_comment* p0);

		/// <summary>
		/// Produces the three header packets, which go into the Ogg stream before any audio packet.
		/// </summary>
		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_analysis_headerout",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int vorbis_analysis_headerout([In, Out] vorbis_dsp_state* p0, [In] vorbis_comment* p1, [Out] ogg_packet* p2, [Out] ogg_packet* p3, [Out] ogg_packet* p4);

		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_block_clear",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int vorbis_block_clear([In, Out] vorbis_block* p0);

		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_dsp_clear",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void vorbis_dsp_clear([In, Out] vorbis_dsp_state* p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "ferror",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int ferror([In] _iobuf* p0);

		/// <summary>
		/// Returns 1 while a block of analysed audio is ready, so it is called in a loop after
		/// vorbis_analysis_wrote.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_analysis_blockout",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int vorbis_analysis_blockout([In, Out] vorbis_dsp_state* p0, [In] vorbis_block* p1);

		/// <summary>
		/// Returns one float array per channel, with room for p1 samples. The caller fills them and
		/// then reports the count through vorbis_analysis_wrote.
		/// </summary>
		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_analysis_buffer",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe float** vorbis_analysis_buffer([In, Out] vorbis_dsp_state* p0, [In] int p1);

		[DllImport("libogg.dll",
			EntryPoint = "ogg_stream_flush",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int ogg_stream_flush([In, Out] ogg_stream_state* p0, [Out] ogg_page* p1);

		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_analysis",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int vorbis_analysis([In, Out] vorbis_block* p0, [Out] ogg_packet* p1);

		[DllImport("msvcrt.dll",
			EntryPoint = "srand",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void srand([In] uint p0);

		/// <summary>
		/// p1 is the channel count, p2 the sample rate and p3 the quality level. A result of 0
		/// means the encoder is set up.
		/// </summary>
		[DllImport("libvorbisenc.dll",
			EntryPoint = "vorbis_encode_init_vbr",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int vorbis_encode_init_vbr(
				[In, Out] vorbis_info* p0, [In] int p1, [In] int p2, [In] float p3);

		/// <summary>
		/// Returns a value from 0 to RAND_MAX. The sequence repeats for the same srand seed.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("msvcrt.dll",
			EntryPoint = "rand",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			int rand();

		[DllImport("libogg.dll",
			EntryPoint = "ogg_stream_clear",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int ogg_stream_clear([In] ogg_stream_state* p0);

		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_info_clear",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void vorbis_info_clear([In, Out] vorbis_info* p0);

		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_comment_clear",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void vorbis_comment_clear([In, Out] vorbis_comment* p0);

		/// <summary>
		/// p1 is the serial number stamped on every page of the stream.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("libogg.dll",
			EntryPoint = "ogg_stream_init",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int ogg_stream_init([Out] ogg_stream_state* p0, [In] int p1);

		/// <summary>
		/// p1 is the number of samples just written into the analysis buffer. A value of 0 marks
		/// the end of input.
		/// </summary>
		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_analysis_wrote",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int vorbis_analysis_wrote([In, Out] vorbis_dsp_state* p0, [In] int p1);

		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_block_init",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int vorbis_block_init([In, Out] vorbis_dsp_state* p0, [Out] vorbis_block* p1);

		[DllImport("libogg.dll",
			EntryPoint = "ogg_stream_packetin",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int ogg_stream_packetin([In, Out] ogg_stream_state* p0, [In] ogg_packet* p1);

		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_info_init",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void vorbis_info_init([In, Out] vorbis_info* p0);

		/// <summary>
		/// Uses the info struct set up by vorbis_encode_init_vbr. vorbis_dsp_clear releases the
		/// state it creates.
		/// </summary>
		[DllImport("libvorbis.dll",
			EntryPoint = "vorbis_analysis_init",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int vorbis_analysis_init([Out] vorbis_dsp_state* p0, [In] vorbis_info* p1);

		/// <summary>
		/// Has no DllImport and is marked Unmanaged with PreserveSig, so the pointer it returns is
		/// passed back unchanged.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* _getFiberPtrId();

		/// <summary>
		/// Ends the process with a runtime error message chosen by the code p0.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "_amsg_exit",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void _amsg_exit([In] int p0);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void __security_init_cookie();

		/// <summary>
		/// Two overloads bind to the same export, and C# chooses between them at compile time by
		/// the number of arguments.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("msvcm80.dll",
			EntryPoint = "ThrowModuleLoadException",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void ThrowModuleLoadException([In] string p0, [In] Exception p1);

		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("msvcm80.dll",
			EntryPoint = "ThrowModuleLoadException",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void ThrowModuleLoadException([In] string p0);

		[DllImport("msvcm80.dll",
			EntryPoint = "NativeHook",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void NativeHook();

		[DllImport("msvcm80.dll",
			EntryPoint = "ThrowModuleLoadExceptionHandlerException",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void ThrowModuleLoadExceptionHandlerException([In] Exception p0, [In] Exception p1);

		/// <summary>
		/// The EventHandler is marshalled as a native function pointer. The delegate must stay
		/// reachable for as long as native code may call it.
		/// </summary>
		[DllImport("msvcm80.dll",
			EntryPoint = "RegisterDomainUnload",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void RegisterDomainUnload([In] EventHandler p0);

		/// <summary>
		/// Runs exit-time cleanup such as exit handlers and stream flushing, but leaves the process
		/// running.
		/// </summary>
		[DllImport("msvcrt.dll",
			EntryPoint = "_cexit",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void _cexit();

		[DllImport("msvcrt.dll",
			EntryPoint = "__FrameUnwindFilter",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe int __FrameUnwindFilter([In] _EXCEPTION_POINTERS* p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "terminate",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void terminate();

		/// <summary>
		/// ThisCall with p0 as the facet instance. The returned pointer comes back unchanged.
		/// </summary>
		[DllImport("msvcp80.dll",
			EntryPoint = "?_Decref@facet@locale@std@@QAEPAV123@XZ",
			SetLastError = true,
			CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe std.locale.facet* ReleaseFacet([In] std.locale.facet* p0);

		/// <summary>
		/// LockitLock and LockitUnlock are static Cdecl functions that each take an int.
		/// </summary>
		[DllImport("msvcp80.dll",
			EntryPoint = "?_Lockit_ctor@_Lockit@std@@SAXH@Z",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void LockitLock([In] int p0);

		[DllImport("msvcp80.dll",
			EntryPoint = "?_Lockit_dtor@_Lockit@std@@SAXH@Z",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void LockitUnlock([In] int p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "abort",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			void abort();

		/// <summary>
		/// _decode_pointer turns a pointer encoded here back into the original. _encoded_null gives
		/// the encoded form of null for comparisons.
		/// </summary>
		[method: MethodImplAttribute(MethodImplOptions.Unmanaged)]
		[DllImport("msvcrt.dll",
			EntryPoint = "_encode_pointer",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* _encode_pointer([In] void* p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "_decode_pointer",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* _decode_pointer([In] void* p0);

		[DllImport("msvcrt.dll",
			EntryPoint = "_encoded_null",
			SetLastError = true,
			CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		public static extern
			unsafe void* _encoded_null();
    }
}
