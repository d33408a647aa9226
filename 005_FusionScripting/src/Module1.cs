/*
 * Declares managed entry points into native code and supplies the managed helpers that native code
 * calls back into. Most members are extern declarations with raw pointer signatures over streams,
 * catalogues, scripting objects, views and GDI handles. The managed helpers send memory through
 * utBaseAllocPtr and utBaseFreePtr, and tear down native objects by casting them to an embedded
 * base type and calling its Destroy entry. Module load runs LoadLanguageSupport, which records a
 * phase message in a GCHandle-backed HandleRecord, raises the shared cwd counter and turns any
 * failure into a ModuleLoadException carrying that message. Process exit runs through
 * OnProcessExit or ReleaseLoadFailure; both lower cwd and call the app exit callback, and
 * unloadStarted makes OnProcessExit act once.
 */
[assembly: System.Reflection.AssemblyVersion("8.7.0.0")]

#pragma warning disable 436

internal partial class Module1
{
    /// <summary>
    /// KERNEL32 DecodePointer reverses EncodePointer, so any pointer stored in encoded form, such
    /// as the atexit list starts set by _initatexit_m and _initatexit_app_domain, must pass through
    /// it before it is dereferenced. The reliability contract declares that the call succeeds and
    /// corrupts no state, which lets it be called inside constrained execution regions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// KERNEL32 EncodePointer mixes a per-process secret into the pointer value, so the stored
    /// result is not a usable address until DecodePointer is applied. _initatexit_m and
    /// _initatexit_app_domain encode their freshly allocated list blocks with it before storing
    /// them.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Works as a 0/1 flag. OnProcessExit swaps it to 1 with Interlocked.Exchange and runs its body
    /// only when the old value was 0, so a second exit notification does nothing.
    /// ResetUnloadStarted is the only code shown that puts it back to 0. FixedAddressValueType
    /// keeps the field at one address for the whole process, so native code can hold a pointer to
    /// it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int unloadStarted;

    /// <summary>
    /// In the code shown, this is only written by ResetStartupProgress, which sets it to the zero
    /// value of b.Progress.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress startupProgress;

    /// <summary>
    /// In the code shown, this is only written by ResetExitProgress, which sets it to the zero
    /// value of b.Progress.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress exitProgress;

    /// <summary>
    /// Gates OnProcessExit: while this is 0, exit notifications are ignored and unloadStarted stays
    /// untouched. ResetUnloadRegistered clears it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int unloadRegistered;

    /// <summary>
    /// In the code shown, this is only written by ResetInitialised, which sets it to false.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool isInitialised;

    /// <summary>
    /// End marker of the app-domain exit list. _initatexit_app_domain sets it equal to
    /// __onexitbegin_app_domain, so begin equal to end means the list holds no entries. Both values
    /// are in encoded form.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Holds the raw value of a GCHandle, or null when none has been recorded.
    /// GetManagedHandleTarget rebuilds the handle from it, and SetManagedHandleTarget clears it
    /// before storing a new target through drc.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* managedHandlePointer;

    /// <summary>
    /// In the code shown, this is only written by ResetLoadProgress, which sets it to zero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress loadProgress;

    /// <summary>
    /// In the code shown, this is only written by ResetRegisterProgress, which sets it to zero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress registerProgress;

    /// <summary>
    /// Counts EnsureManagedHandle calls minus ReleaseManagedHandle calls. IncrementAtexitCount
    /// resets it to 0 whenever it has to create a fresh managed object, and DecrementAtexitCount
    /// calls dre() when it falls back to 0. Both updates are plain read-modify-write operations,
    /// not interlocked.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int atexitRefCount;

    /// <summary>
    /// Capacity of the app-domain exit list in entries. _initatexit_app_domain sets it to 32, which
    /// matches the 256-byte block divided by 8-byte function pointers.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list as an EncodePointer result. It points at a 256-byte
    /// Marshal.AllocHGlobal block once _initatexit_app_domain has succeeded.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Returns a narrow-character pointer taken from the ag object passed in. SetLastError=true
    /// makes the marshaller save the thread's last error after the call, so
    /// Marshal.GetLastWin32Error can read it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe sbyte* StreamBufGetPosition(NativeInterop.ag* p0);

    /// <summary>
    /// p0 is storage for the ai object and p1 the ag buffer it is built over. The bool goes across
    /// as one byte (U1) instead of the default four-byte BOOL, so native code sees exactly 0 or 1.
    /// DestroyCharStream is the matching teardown entry for an ai pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.ai* ConstructCharStream(NativeInterop.ai* p0, NativeInterop.ag* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, int p3);

    /// <summary>
    /// Builds into caller storage and returns a pointer of the same type. DestroyCharIos is the
    /// matching teardown entry for an aj pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.aj* ConstructCharIos(NativeInterop.aj* p0);

    /// <summary>
    /// The int and the one-byte bool pass straight through to native code. No result comes back, so
    /// a caller that needs to know the outcome must read the object's state afterwards.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetCharIosState(NativeInterop.aj* p0, int p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Passes four narrow-pointer slots and two int slots by address, so native code works on the
    /// caller's variables rather than on copies. Those variables must stay pinned or on the stack
    /// for as long as the native side uses them.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void InitStreamBuf(NativeInterop.ag* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

    /// <summary>
    /// Overload that takes only the buffer object. C# chooses between the two InitStreamBuf
    /// declarations by argument count.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void InitStreamBuf(NativeInterop.ag* p0);

    /// <summary>
    /// Passes three narrow-character pointers by value together with the ag object. Their order in
    /// the call is the order native code receives them.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void StreamBufSetGet(NativeInterop.ag* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    /// <summary>
    /// The int result is the only status returned. p4 is a pointer to a pointer, so native code can
    /// write a position back into the caller's variable.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int CodecvtUnshift(NativeInterop.ah* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);

    /// <summary>
    /// p1 is caller storage for a locale object, and the result is a locale pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.locale* StreamBufGetLocale(NativeInterop.ag* p0, NativeInterop.locale* p1);

    /// <summary>
    /// Construct-into-storage shape: p0 is memory the caller owns. DestroyStreamBuf is the matching
    /// teardown entry for an ag pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.ag* ConstructStreamBuf(NativeInterop.ag* p0);

    /// <summary>
    /// Writes a facet pointer through p0 (a facet**) and returns a 64-bit unsigned value
    /// separately.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ulong GetCodecvtFacet(NativeInterop.locale.facet** p0, NativeInterop.locale* p1);

    /// <summary>
    /// Builds into caller storage with an int argument. DestroyLockit is the matching teardown
    /// entry for the same pointer type.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop._Lockit* ConstructLockit(NativeInterop._Lockit* p0, int p1);

    /// <summary>
    /// Takes the same _Lockit pointer that ConstructLockit filled in.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyLockit(NativeInterop._Lockit* p0);

    /// <summary>
    /// Reads a 64-bit unsigned value from the id object passed in.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ulong GetLocaleIdValue(NativeInterop.locale.id* p0);

    /// <summary>
    /// Takes no arguments and returns a pointer to a _Locimp object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.locale._Locimp* GetGlobalLocale();

    /// <summary>
    /// Takes a UTF-16 path pointer (char*) and two ints, and returns an _iobuf pointer that fclose
    /// accepts.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe _iobuf* OpenWideFile(char* p0, int p1, int p2);

    /// <summary>
    /// Takes a narrow message pointer and returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void RaiseLengthError(sbyte* p0);

    /// <summary>
    /// Under the C runtime fclose contract, returns 0 on success and a nonzero EOF value on
    /// failure. The _iobuf pointer must not be used after the call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int fclose(_iobuf* p0);

    /// <summary>
    /// With the UCRT signature, writes the addresses of the stream's buffer base, current-position
    /// and count fields into p1, p2 and p3 (each a pointer to a pointer slot), and returns 0 on
    /// success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int _get_stream_buffer_pointers(_iobuf* p0, sbyte*** p1, sbyte*** p2, int** p3);

    /// <summary>
    /// The return is marshalled as one byte (U1), so any nonzero byte from native code reads as
    /// true.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool CodecvtAlwaysNoconv(NativeInterop.codecvt_base* p0);

    /// <summary>
    /// Teardown for the ai object that ConstructCharStream built. It releases nothing that the
    /// caller allocated for the storage itself.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyCharStream(NativeInterop.ai* p0);

    /// <summary>
    /// Teardown for an ag object built by ConstructStreamBuf.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyStreamBuf(NativeInterop.ag* p0);

    /// <summary>
    /// Reads up to p2 narrow characters into p1 and returns a 64-bit count. The caller's buffer
    /// must hold at least p2 bytes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe long StreamBufGetN(NativeInterop.ag* p0, sbyte* p1, long p2);

    /// <summary>
    /// Under the C runtime fwrite contract, writes p2 items of p1 bytes each from p0 to the stream
    /// and returns the number of whole items written. A result below p2 signals an error or a short
    /// write.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ulong fwrite(void* p0, ulong p1, ulong p2, _iobuf* p3);

    /// <summary>
    /// Writes up to p2 narrow characters from p1 and returns a 64-bit count that the caller can
    /// compare with p2.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe long StreamBufPutN(NativeInterop.ag* p0, sbyte* p1, long p2);

    /// <summary>
    /// Teardown for an aj object built by ConstructCharIos.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyCharIos(NativeInterop.aj* p0);

    /// <summary>
    /// Without a DllImport, this is bound to native code through MethodImplOptions.Unmanaged, and
    /// PreserveSig stops the runtime from turning failure codes into exceptions. Its five pointer
    /// arguments include a CutProgress, which NullFeedbackCreateProgress shows how to build.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void CompareCatalogues(CcaxCompareCats* p0, CfuFileSpec* p1, CfuFileSpec* p2, CutProgress* p3, NativeInterop.ai* p4);

    /// <summary>
    /// Teardown for a CutProgress. NullFeedbackCreateProgress builds such objects in 48-byte blocks
    /// from utBaseAllocPtr.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyProgress(CutProgress* p0);

    /// <summary>
    /// NullFeedbackCreateProgress calls this on a fresh 48-byte block with p1 false and treats the
    /// returned pointer as the object. If the call throws, that method frees the block through
    /// FreeBytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CutProgress* ConstructProgress(CutProgress* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Teardown for a CcaxCompareCats built by ConstructCompareCats.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyCompareCats(CcaxCompareCats* p0);

    /// <summary>
    /// Builds a CcaxCompareCats into caller storage with no further arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcaxCompareCats* ConstructCompareCats(CcaxCompareCats* p0);

    /// <summary>
    /// Copy construction: p1 is the source, and p0 receives the copy.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuGUID* ConstructGuidCopy(CfuGUID* p0, CfuGUID* p1);

    /// <summary>
    /// Teardown for a CfuGUID built by either ConstructGuid overload.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyGuid(CfuGUID* p0);

    /// <summary>
    /// Default construction of a CfuGUID into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuGUID* ConstructGuid(CfuGUID* p0);

    /// <summary>
    /// The int result is the status. p1 is a pointer to a pointer, through which native code hands
    /// back a CcgInstance.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int cgNewCat(CfuFileSpec* p0, CcgInstance** p1, ecgCatalogueType p2, int p3, CfuGUID* p4, NativeInterop.ad* p5);

    /// <summary>
    /// Returns the CcgInstance held by a CcgSSCatalogue without taking any other argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgInstance* GetCatalogueInstance(CcgSSCatalogue* p0);

    /// <summary>
    /// Takes the instance together with a progress object and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int cgCloseCat(CcgInstance* p0, CutProgress* p1);

    /// <summary>
    /// Builds a CcgSSCatalogue over an existing CcgInstance. The trailing bool goes across as a
    /// single byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgSSCatalogue* ConstructSSCatalogue(CcgSSCatalogue* p0, CcgInstance* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Sets a single one-byte flag on a CgrDataBase and returns nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetDataBaseOption(CgrDataBase* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Like cgNewCat, this returns an int status and hands the CcgInstance back through p1. The
    /// three enum arguments pass as their underlying integer values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int cgOpenCat(CfuFileSpec* p0, CcgInstance** p1, essOpenModeFlag p2, ecgBaseOpenFlag p3, ecgChildOpenFlag p4, CcgInstance* p5, NativeInterop.ad* p6, BlockBuffer* p7, CfuFileSpec* p8);

    /// <summary>
    /// Takes no arguments and returns a CcgFileLibrary pointer. FindCatalogueInLibrary,
    /// GetLibraryEntry and the other library calls take such a pointer first.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgFileLibrary* cgGetCatLib();

    /// <summary>
    /// Looks up a file spec in a library and returns an int that GetCatalogueDetails and
    /// GetLibraryFileSpec take as their int argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int FindCatalogueInLibrary(CcgFileLibrary* p0, CfuFileSpec* p1);

    /// <summary>
    /// Teardown for a CfuFileSpec. DestroyEventCustomActionEntry and
    /// DestroyEventCustomMenuActionEntry call it on entries whose file spec sits at offset zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyFileSpec(CfuFileSpec* p0);

    /// <summary>
    /// Builds a CfuFileSpec from a j string object. The other overloads copy from another spec or
    /// build an empty one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuFileSpec* ConstructFileSpec(CfuFileSpec* p0, NativeInterop.j* p1);

    /// <summary>
    /// With the C runtime memmove contract, copies p2 bytes from p1 to p0, works correctly when the
    /// two ranges overlap, and returns p0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void* memmove(void* p0, void* p1, ulong p2);

    /// <summary>
    /// Takes a narrow message pointer and returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void RaiseOutOfRange(sbyte* p0);

    /// <summary>
    /// The @ prefix lets the C# keyword serve as a name. AllocateWideChars calls it for nonzero
    /// requests below 4096 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void* @new(ulong p0);

    /// <summary>
    /// Takes a pointer and a 64-bit size.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void FreeSized(void* p0, ulong p1);

    /// <summary>
    /// Releases what __std_exception_copy placed in an __std_exception_data record.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// Under the MSVC runtime contract, the first argument is the source record and the second the
    /// destination.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// Under the MSVC runtime contract, raises a C++ exception for object p0 described by throw
    /// info p1, and does not return normally.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Under the MSVC CRT contract, reports an invalid parameter and does not return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Overload of the unmanaged delete that takes a pointer and a size. The managed delete
    /// overloads further down take a placement tag instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void delete(void* p0, ulong p1);

    /// <summary>
    /// Copy construction from p1 into p0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CutNewClass* ConstructNewClass(CutNewClass* p0, CutNewClass* p1);

    /// <summary>
    /// Many Destroy helpers below cast their argument to CutNewClass and call this. That
    /// reinterprets the address unchanged, so it relies on CutNewClass being at offset zero of each
    /// of those types.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyNewClass(CutNewClass* p0);

    /// <summary>
    /// Teardown for a CcgFileLibrary.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyFileLibrary(CcgFileLibrary* p0);

    /// <summary>
    /// Reads entry p1 of the library. p2 to p7 are output slots passed by address, and the result
    /// is an int status. p7 is a raw bool*, so native code writes a single byte into it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int GetLibraryEntry(CcgFileLibrary* p0, ulong p1, CfuFileSpec* p2, int* p3, NativeInterop.j* p4, ecgCatalogueType* p5, int* p6, bool* p7);

    /// <summary>
    /// Fills the tcgCatDetails record at p2 for the entry selected by the int p1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void GetCatalogueDetails(CcgFileLibrary* p0, int p1, tcgCatDetails* p2);

    /// <summary>
    /// Adds an entry to the library. The trailing bool crosses as one byte, and the result is an
    /// int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int AddLibraryEntry(CcgFileLibrary* p0, CfuFileSpec* p1, int p2, NativeInterop.j* p3, ecgCatalogueType p4, int p5, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p6);

    /// <summary>
    /// Writes the path of entry p1 into the spec at p2 and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int GetLibraryEntryPath(CcgFileLibrary* p0, ulong p1, CfuFileSpec* p2);

    /// <summary>
    /// Builds an empty CfuFileSpec into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuFileSpec* ConstructFileSpec(CfuFileSpec* p0);

    /// <summary>
    /// ToManagedString passes its result to czi, so the returned j pointer is what becomes the
    /// managed string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* GetFileSpecPath(CfuFileSpec* p0);

    /// <summary>
    /// Returns a CfuFileSpec pointer and also takes caller storage p1 together with an int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuFileSpec* GetLibraryFileSpec(CcgFileLibrary* p0, CfuFileSpec* p1, int p2);

    /// <summary>
    /// Removes entry p1 of the library and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int RemoveLibraryEntry(CcgFileLibrary* p0, ulong p1);

    /// <summary>
    /// Returns the entry count as a 64-bit unsigned value; entries are addressed by the ulong index
    /// that GetLibraryEntry takes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ulong GetLibraryCount(CcgFileLibrary* p0);

    /// <summary>
    /// Builds a CcgFileLibrary over the given file spec. DestroyFileLibrary is the matching
    /// teardown.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgFileLibrary* ConstructFileLibrary(CcgFileLibrary* p0, CfuFileSpec* p1);

    /// <summary>
    /// Builds a script string object from a j string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssStringObject* ConstructStringObject(CssStringObject* p0, NativeInterop.j* p1);

    /// <summary>
    /// Builds a script distance object from a CutDistance. GetDistanceValue reads a CutDistance
    /// pointer back from such an object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssDist* ConstructDistObject(CssDist* p0, CutDistance* p1);

    /// <summary>
    /// Builds a script date-time object from a tutDateAndTime record.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssDateTime* ConstructDateTimeObject(CssDateTime* p0, tutDateAndTime* p1);

    /// <summary>
    /// Builds a script float object from a double passed by value. GetFloatValue reads a double
    /// back out.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssFloatObject* ConstructFloatObject(CssFloatObject* p0, double p1);

    /// <summary>
    /// Builds a script integer object from an int passed by value. GetIntegerValue reads an int
    /// back out.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssIntegerObject* ConstructIntegerObject(CssIntegerObject* p0, int p1);

    /// <summary>
    /// Builds a script boolean object. The bool crosses as one byte, and GetBooleanValue reads it
    /// back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssBooleanObject* ConstructBooleanObject(CssBooleanObject* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Stores a 32-bit unsigned id on the action. GetCustomActionId reads a uint back out.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetCustomActionId(CffCustomAction* p0, uint p1);

    /// <summary>
    /// Takes two j strings, two icon handles, two more j strings and a one-byte bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CffEventCustomAction* ConstructEventCustomAction(CffEventCustomAction* p0, NativeInterop.j* p1, HICON__* p2, HICON__* p3, NativeInterop.j* p4, NativeInterop.j* p5, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p6);

    /// <summary>
    /// Under the Win32 contract, returns a new icon handle that the caller owns separately from p1.
    /// p0 is not used by that API.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe HICON__* DuplicateIcon(HINSTANCE__* p0, HICON__* p1);

    /// <summary>
    /// Copy overload: builds p0 as a copy of the spec p1. ConstructFileSpecAt uses this overload.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuFileSpec* ConstructFileSpec(CfuFileSpec* p0, CfuFileSpec* p1);

    /// <summary>
    /// The result is marshalled as one byte, so any nonzero byte reads as true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool FileSpecExists(CfuFileSpec* p0);

    /// <summary>
    /// Fills caller storage p1 and returns it as a ByteBuffer pointer. DestroyByteBuffer tears such
    /// a buffer down through czw.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ByteBuffer* GetEventEntries(CffEventCustomAction* p0, ByteBuffer* p1);

    /// <summary>
    /// Returns a single-byte flag for the action.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool IsCustomActionEnabled(CffCustomAction* p0);

    /// <summary>
    /// Writes the name into caller storage p1 and returns a j pointer. The description and tooltip
    /// getters have the same shape.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* GetCustomActionName(CffCustomAction* p0, NativeInterop.j* p1);

    /// <summary>
    /// Same output-through-p1 shape as GetCustomActionName.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* GetCustomActionDescription(CffCustomAction* p0, NativeInterop.j* p1);

    /// <summary>
    /// Returns an icon handle without taking a storage argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe HICON__* GetCustomActionIcon(CffCustomAction* p0);

    /// <summary>
    /// Same shape as GetCustomActionIcon.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe HICON__* GetCustomActionSmallIcon(CffCustomAction* p0);

    /// <summary>
    /// Same output-through-p1 shape as GetCustomActionName.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* GetCustomActionTooltip(CffCustomAction* p0, NativeInterop.j* p1);

    /// <summary>
    /// Returns the uint id stored on the action.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe uint GetCustomActionId(CffCustomAction* p0);

    /// <summary>
    /// Under the MSVC RTTI contract, p0 is the object, p1 the offset of its vftable, p2 and p3 the
    /// source and target type descriptors, and p4 is nonzero for a reference cast. A failed pointer
    /// cast returns null, and a failed reference cast throws.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    /// <summary>
    /// Takes an event action, a file spec, two ints and an untyped pointer that passes through
    /// unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void RunEventCustomAction(CffEventCustomAction* p0, CfuFileSpec* p1, int p2, int p3, void* p4);

    /// <summary>
    /// Builds a menu action from a j string into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CffCustomMenuAction* ConstructCustomMenuAction(CffCustomMenuAction* p0, NativeInterop.j* p1);

    /// <summary>
    /// Writes the name into caller storage p1 and returns a j pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* GetMenuActionName(CffCustomMenuAction* p0, NativeInterop.j* p1);

    /// <summary>
    /// Returns the uint id of the menu action.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe uint GetMenuActionId(CffCustomMenuAction* p0);

    /// <summary>
    /// Fills caller storage p1 and returns it. DestroyChunkBuffer tears such a buffer down through
    /// dac.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ChunkBuffer* GetMenuActionEntries(CffCustomMenuAction* p0, ChunkBuffer* p1);

    /// <summary>
    /// Same argument shape as RunEventCustomAction, but for a menu action.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void RunCustomMenuAction(CffCustomMenuAction* p0, CfuFileSpec* p1, int p2, int p3, void* p4);

    /// <summary>
    /// Compares two doubles passed by address, with a third double passed by value. The one-byte
    /// return reads as a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool utLessThanEqual(double* p0, double* p1, double p2);

    /// <summary>
    /// Same shape as utLessThanEqual.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool utLessThan(double* p0, double* p1, double p2);

    /// <summary>
    /// Same shape as utLessThanEqual.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool utGreaterThanEqual(double* p0, double* p1, double p2);

    /// <summary>
    /// Same shape as utLessThanEqual.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool utGreaterThan(double* p0, double* p1, double p2);

    /// <summary>
    /// Takes two doubles by address and no third value, unlike the ordered comparisons above.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool utIsEqual(double* p0, double* p1);

    /// <summary>
    /// p0 is caller storage for the result string. The four bools each cross as one byte, and p4 is
    /// a 16-bit unsigned value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* utIUGetStringFromDistance(NativeInterop.j* p0, CutDistance* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3, ushort p4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p5, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p6);

    /// <summary>
    /// Returns a double for the distance, with a short argument passed by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe double GetDistanceInUnits(CutDistance* p0, short p1);

    /// <summary>
    /// Fills the spec from a j string and returns a single-byte success flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool FileSpecFromString(CfuFileSpec* p0, NativeInterop.j* p1);

    /// <summary>
    /// Changes p0 in place using the j string. The bool argument and the result are each one byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool FileSpecAppendPath(CfuFileSpec* p0, NativeInterop.j* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Writes into the spec at p0 and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int utGetApplicationDirectory(CfuFileSpec* p0);

    /// <summary>
    /// Takes a subview, a catalogue instance, two ints and a one-byte bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetSubViewCatalogue(CfnDrawingSubView* p0, CcgInstance* p1, int p2, int p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Returns a CcgDrawProvider for the instance. DestroyDrawProvider is the matching teardown.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgDrawProvider* GetDrawProvider(CcgInstance* p0);

    /// <summary>
    /// p1 is an int passed by address, so native code can read or update the caller's value. p4
    /// points to an XYZ record.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DrawSubViewUnit(CfnDrawingSubView* p0, int* p1, CcgInstance* p2, CcgDrawProvider* p3, tutRealXYZ* p4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p5);

    /// <summary>
    /// Passes the rectangle by address.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetSubViewRect(CfnDrawingSubView* p0, tutRect* p1);

    /// <summary>
    /// Teardown for a CrrRenderQuality, such as one filled in by ffConvertRenderQuality.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyRenderQuality(CrrRenderQuality* p0);

    /// <summary>
    /// p0 is caller storage for the result. Two enums pass by their integer values and two bools
    /// cross as one byte each.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CrrRenderQuality* ffConvertRenderQuality(CrrRenderQuality* p0, errRenderMode p1, errDefaultLightingType p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Builds a tutAngle from a value in degrees. utGetAngleInUnits reads an angle back out in a
    /// chosen unit.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe tutAngle* utCreateAngleDegrees(tutAngle* p0, double p1);

    /// <summary>
    /// Passes the size record by address.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetDrawProvSize(CfgDrawProv* p0, tutRealXYZ* p1);

    /// <summary>
    /// p1 is an XYZ record by address, so native code can write the computed size into it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void ComputeDrawingSize(CfgDrawing* p0, tutRealXYZ* p1, CfgDrawProv* p2);

    /// <summary>
    /// Sets a single one-byte flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetDrawProvFlag(CfgDrawProv* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Three one-byte flags, in argument order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetDrawProvOptions(CfgDrawProv* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Teardown for a CcgDrawProvider.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyDrawProvider(CcgDrawProvider* p0);

    /// <summary>
    /// Stores the colour provider pointer on the draw provider.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetDrawProvColourProvider(CfgDrawProv* p0, CfgColourProvider* p1);

    /// <summary>
    /// Passes an int mode by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetDrawProvMode(CfgDrawProv* p0, int p1);

    /// <summary>
    /// Builds a draw provider over a catalogue instance. The bool crosses as one byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgDrawProvider* ConstructDrawProvider(CcgDrawProvider* p0, CcgInstance* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Builds a renderer manager into caller storage. InitRendererManager and
    /// DestroyRendererManager take the same pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CrrdDLLRendererManager* ConstructRendererManager(CrrdDLLRendererManager* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Teardown for a renderer manager.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyRendererManager(CrrdDLLRendererManager* p0);

    /// <summary>
    /// Takes a module instance handle and a log provider.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void InitRendererManager(CrrdDLLRendererManager* p0, HINSTANCE__* p1, CulLogFileProvider* p2);

    /// <summary>
    /// Copy construction of a colour from p1 into p0. The other ConstructColour overloads build
    /// from three floats or from a flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CulColour* ConstructColour(CulColour* p0, CulColour* p1);

    /// <summary>
    /// Teardown for a CulColour.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyColour(CulColour* p0);

    /// <summary>
    /// Teardown for a CulAngle.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyAngle(CulAngle* p0);

    /// <summary>
    /// DestroyNativeBlock24C and DestroyNativeBlock24E call this after casting, so a CulDegreeAngle
    /// must sit at offset zero of those blocks.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyDegreeAngle(CulDegreeAngle* p0);

    /// <summary>
    /// Default construction of a CutNewClass. The copy overload takes a second pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CutNewClass* ConstructNewClass(CutNewClass* p0);

    /// <summary>
    /// Writes an int to the fc stream and returns an fc pointer, so calls can be chained.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.fc* WideStreamWriteInt(NativeInterop.fc* p0, int p1);

    /// <summary>
    /// Builds an fc stream over the fe buffer. The bool crosses as one byte, and DestroyWideStream
    /// is the matching teardown.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.fc* ConstructWideStream(NativeInterop.fc* p0, NativeInterop.fe* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, int p3);

    /// <summary>
    /// Builds an fg object into caller storage. DestroyWideIos is the matching teardown.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.fg* ConstructWideIos(NativeInterop.fg* p0);

    /// <summary>
    /// The return is a single UTF-16 code unit, marshalled as U2.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
    internal extern static unsafe char GetWideIosFill(NativeInterop.fg* p0);

    /// <summary>
    /// Returns the fe buffer held by the fg object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.fe* GetWideIosBuffer(NativeInterop.fg* p0);

    /// <summary>
    /// The int and the one-byte bool pass straight through. No status comes back.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetWideIosState(NativeInterop.fg* p0, int p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Returns an fc pointer, so calls can be chained.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.fc* WideStreamFlush(NativeInterop.fc* p0);

    /// <summary>
    /// Takes the fc stream and returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void WideStreamFinishWrite(NativeInterop.fc* p0);

    /// <summary>
    /// Returns an fc pointer read from the fg object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.fc* GetWideIosTie(NativeInterop.fg* p0);

    /// <summary>
    /// Builds an fe buffer into caller storage. DestroyWideStreamBuf is the matching teardown.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.fe* ConstructWideStreamBuf(NativeInterop.fe* p0);

    /// <summary>
    /// Returns a UTF-16 pointer into the buffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe char* WideStreamBufPutPointer(NativeInterop.fe* p0);

    /// <summary>
    /// Takes one narrow character and returns one UTF-16 code unit (U2).
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
    internal extern static unsafe char WidenChar(NativeInterop.fi* p0, sbyte p1);

    /// <summary>
    /// Same shape as GetCodecvtFacet: the facet pointer comes back through p0 and a 64-bit value is
    /// returned.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ulong GetWideCtypeFacet(NativeInterop.locale.facet** p0, NativeInterop.locale* p1);

    /// <summary>
    /// One-argument overload that reads a 64-bit value. The two-argument overload also passes a new
    /// value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe long StreamWidth(NativeInterop.ios_base* p0);

    /// <summary>
    /// Passes a 64-bit value as well as the ios_base, and returns a 64-bit value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe long StreamWidth(NativeInterop.ios_base* p0, long p1);

    /// <summary>
    /// The character crosses as a two-byte code unit, and the result comes back as a 16-bit
    /// unsigned value rather than a char.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ushort WideStreamBufPutChar(NativeInterop.fe* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

    /// <summary>
    /// The one-byte result reads as a bool.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool IsStreamGood(NativeInterop.ios_base* p0);

    /// <summary>
    /// Takes no arguments; the one-byte result reads as a bool.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static bool IsUncaughtException();

    /// <summary>
    /// Takes a pointer and an int and returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// Takes no arguments and returns an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static int __CxxQueryExceptionSize();

    /// <summary>
    /// Takes a pointer and returns an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// Takes two pointers and returns an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Takes three pointers around an int and returns an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Returns an int read from the ios_base.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int GetStreamFlags(NativeInterop.ios_base* p0);

    /// <summary>
    /// p1 is caller storage for the locale, and the result is a locale pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.locale* GetStreamLocale(NativeInterop.ios_base* p0, NativeInterop.locale* p1);

    /// <summary>
    /// Takes a catalogue instance, a progress object and a storage-mode enum, and returns an int
    /// status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int cgCompactCat(CcgInstance* p0, CutProgress* p1, CgrDataBase.eStorageMode p2);

    /// <summary>
    /// Reads the flag stored by ConstructBooleanObject. The one-byte result reads as a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool GetBooleanValue(CssBooleanObject* p0);

    /// <summary>
    /// UTF-16 overload. A second overload takes a narrow string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void utOutputDebugStr(char* p0);

    /// <summary>
    /// Teardown for the fc stream built by ConstructWideStream.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyWideStream(NativeInterop.fc* p0);

    /// <summary>
    /// Returns a UTF-16 pointer read from the buffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe char* WideStreamBufGetEnd(NativeInterop.fe* p0);

    /// <summary>
    /// Teardown for the fe buffer built by ConstructWideStreamBuf.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyWideStreamBuf(NativeInterop.fe* p0);

    /// <summary>
    /// Returns a UTF-16 pointer read from the buffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe char* WideStreamBufGetBase(NativeInterop.fe* p0);

    /// <summary>
    /// Returns a UTF-16 pointer read from the buffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe char* WideStreamBufGetNext(NativeInterop.fe* p0);

    /// <summary>
    /// Returns a UTF-16 pointer read from the buffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe char* WideStreamBufGetBegin(NativeInterop.fe* p0);

    /// <summary>
    /// Returns a UTF-16 pointer read from the buffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe char* WideStreamBufGetReadEnd(NativeInterop.fe* p0);

    /// <summary>
    /// Passes three UTF-16 pointers in argument order.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void WideStreamBufSetGet(NativeInterop.fe* p0, char* p1, char* p2, char* p3);

    /// <summary>
    /// Passes two UTF-16 pointers in argument order.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void WideStreamBufSetPut(NativeInterop.fe* p0, char* p1, char* p2);

    /// <summary>
    /// Teardown for the fg object built by ConstructWideIos.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyWideIos(NativeInterop.fg* p0);

    /// <summary>
    /// Builds a script object wrapping a file spec. GetFileSpecValue reads a spec pointer back out.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssFileSpecObject* ConstructFileSpecObject(CssFileSpecObject* p0, CfuFileSpec* p1);

    /// <summary>
    /// Teardown for a CssEngine built by ConstructEngine.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyEngine(CssEngine* p0);

    /// <summary>
    /// Takes ten arguments: a function table, five one-byte flags split around an ownership enum, a
    /// document and a j string. The flag positions must be kept when calling.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssEngine* ConstructEngine(CssEngine* p0, CssFunctionTable* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, CssEngine.eOwnsFuncTable p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4, CfuDocument* p5, NativeInterop.j* p6, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p7, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p8, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p9);

    /// <summary>
    /// Takes no arguments and returns a CssEngine pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssEngine* GetCurrentEngine();

    /// <summary>
    /// Builds into caller storage with no further arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgCatalogueObjectCreator* ConstructCatalogueObjectCreator(CcgCatalogueObjectCreator* p0);

    /// <summary>
    /// Builds into caller storage with no further arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgCatalogueFuncBlock* ConstructCatalogueFuncBlock(CcgCatalogueFuncBlock* p0);

    /// <summary>
    /// Builds into caller storage with no further arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssBaseObjectCreator* ConstructBaseObjectCreator(CssBaseObjectCreator* p0);

    /// <summary>
    /// Adds a creator to a function table. The table is built by ConstructFunctionTable.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void AddObjectCreator(CssFunctionTable* p0, CssObjectCreator* p1);

    /// <summary>
    /// Builds into caller storage with no further arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssFunctionBlock* ConstructFunctionBlock(CssFunctionBlock* p0);

    /// <summary>
    /// Adds a block to a function table, taking it as the base block type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void AddFunctionBlock(CssFunctionTable* p0, CssFunctionBlockBase* p1);

    /// <summary>
    /// Builds a CssFunctionTable into caller storage. ConstructEngine takes such a table as its
    /// first extra argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssFunctionTable* ConstructFunctionTable(CssFunctionTable* p0);

    /// <summary>
    /// Takes no arguments and returns the enum by value. utSetUserFoldersMode takes the same enum
    /// by address.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static eutUserFoldersMode utGetUserFoldersMode();

    /// <summary>
    /// Under the Win32 contract, sends a zero-terminated narrow string to an attached debugger.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void OutputDebugStringA(sbyte* p0);

    /// <summary>
    /// UTF-16 counterpart of OutputDebugStringA.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void OutputDebugStringW(char* p0);

    /// <summary>
    /// Under the C runtime wcscat_s contract, p1 is the full capacity of p0 in characters including
    /// the terminator. The result is 0 on success and an error code otherwise.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int wcscat_s(char* p0, ulong p1, char* p2);

    /// <summary>
    /// Teardown for a CfuGUIDFactory. The constructor further down builds a CwuGUIDFactory.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyGuidFactory(CfuGUIDFactory* p0);

    /// <summary>
    /// Builds a CwuGUIDFactory into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CwuGUIDFactory* ConstructGuidFactory(CwuGUIDFactory* p0);

    /// <summary>
    /// Takes a record by address and a one-byte flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void iuStart(tutINTLRec* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Two one-byte flags and a file spec; the result is an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int rmStart([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1, CfuFileSpec* p2);

    /// <summary>
    /// Passes a double by address, so native code can read or write the caller's value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void utMathsStart(double* p0);

    /// <summary>
    /// Takes a buffer, a flag enum, two file specs and a one-byte bool, and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int cgLibraryStart(BlockBuffer* p0, ecgCatLibFlag p1, CfuFileSpec* p2, CfuFileSpec* p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Takes one int by value and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static int cgStart(int p0);

    /// <summary>
    /// Takes a definition record and a buffer, and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int grGuruStart(CgrInternalGuruDef* p0, SpanBuffer* p1);

    /// <summary>
    /// p0 is caller storage for the message, and the result is a j pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* licGetLicensorErrorMessage(NativeInterop.j* p0, PairBuffer* p1);

    /// <summary>
    /// Takes the licensor and a feature enum; the one-byte result reads as a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool HasLicensedFeature(CutLicensor* p0, eutFeatureFlagType p1);

    /// <summary>
    /// Takes no arguments and returns a CutLicensor pointer, which HasLicensedFeature accepts.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CutLicensor* utGetSystemLicensor();

    /// <summary>
    /// p3 is a raw bool* that native code can write a single byte through. The return and p2 are
    /// each one byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool licStartSystemLicensor(PairBuffer* p0, CutLicensorCallback* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, bool* p3);

    /// <summary>
    /// Takes two j strings and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int wuStartupDefaultPrefFile(NativeInterop.j* p0, NativeInterop.j* p1);

    /// <summary>
    /// Takes one one-byte flag and returns one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static bool wuInitUserStringResources([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p0);

    /// <summary>
    /// Takes a one-byte flag followed by two j strings.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void wuInitialiseTempDir([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p0, NativeInterop.j* p1, NativeInterop.j* p2);

    /// <summary>
    /// Takes a feedback pointer and a one-byte flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void fuSetDefaultFeedback(CfuFeedback* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Takes a single one-byte flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static void utMemoryStart([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p0);

    /// <summary>
    /// Takes no arguments and returns nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static void dbSetUp();

    /// <summary>
    /// Takes a UTF-16 path and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int utSetApplicationDirectory(char* p0);

    /// <summary>
    /// Under the Win32 contract, writes the current directory into p1. If p0 characters are enough,
    /// it returns the count written without the terminator; otherwise it returns the size needed
    /// including the terminator. It returns 0 on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe uint GetCurrentDirectoryW(uint p0, char* p1);

    /// <summary>
    /// Takes a single base-system pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void ssSetBaseSystem(CssBaseSystem* p0);

    /// <summary>
    /// Passes a bool by address, so native code can keep a pointer to the caller's flag rather than
    /// a copy.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void wuSetRunInvisiblePtr(bool* p0);

    /// <summary>
    /// Takes a single RangeBuffer pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void ssSetOpenCatalogueList(RangeBuffer* p0);

    /// <summary>
    /// Takes the base factory type, so a CwuGUIDFactory built by ConstructGuidFactory would need a
    /// cast before being passed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void fuSetGuruFactory(CfuGUIDFactory* p0);

    /// <summary>
    /// Takes the licensor and a one-byte flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void utSetSystemLicensor(CutLicensor* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Takes the record by address.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void utSetInternationalRecord(tutINTLRec* p0);

    /// <summary>
    /// Takes the list and a one-byte flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void utSetDefaultPrefList(CutPrefList* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Takes a UTF-16 path.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void utInitApplicationDirectory(char* p0);

    /// <summary>
    /// Takes a single string-library pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void utSetUserStringLib(CutStringLib* p0);

    /// <summary>
    /// Takes the mode by address, while utGetUserFoldersMode returns it by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void utSetUserFoldersMode(eutUserFoldersMode* p0);

    /// <summary>
    /// The one-byte result reads as a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool IsPPSystemStarted(CffPPSystem* p0);

    /// <summary>
    /// Sets the one-byte flag that IsPPSystemStarted reads.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetPPSystemStarted(CffPPSystem* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Value form of the flag. wuSetRunInvisiblePtr passes a pointer instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static void wuSetRunInvisible([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p0);

    /// <summary>
    /// Returns the CfnDocument for a room. GetDocumentRoom goes the other way but returns a
    /// CrmRoom.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfnDocument* GetRoomDocument(CfnRoom* p0);

    /// <summary>
    /// Takes a single library pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void cgCopyCatLib(CcgFileLibrary* p0);

    /// <summary>
    /// Stores a pref list on the system. GetPPSystemPrefList reads one back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetPPSystemPrefList(CffPPSystem* p0, CssPrefList* p1);

    /// <summary>
    /// Returns the pref list pointer held by the system.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssPrefList* GetPPSystemPrefList(CffPPSystem* p0);

    /// <summary>
    /// Under the Win32 contract, creates a bitmap of p1 by p2 pixels in the format of the DC p0.
    /// The caller releases it with DeleteObject.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);

    /// <summary>
    /// Under the Win32 contract, computes p0 times p1 divided by p2 with a 64-bit intermediate and
    /// rounds the result. It returns -1 when p2 is 0 or the result overflows an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static int MulDiv(int p0, int p1, int p2);

    /// <summary>
    /// Under the Win32 contract, returns the object previously selected into the DC. That object
    /// should be selected back before the DC is deleted.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void* SelectObject(HDC__* p0, void* p1);

    /// <summary>
    /// Under the Win32 contract, creates a memory DC matching p0 (or the screen when p0 is null).
    /// It is released with DeleteDC, not ReleaseDC.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe HDC__* CreateCompatibleDC(HDC__* p0);

    /// <summary>
    /// Copy construction from p1 into p0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CrmSolveTraProduct* ConstructSolveTraProduct(CrmSolveTraProduct* p0, CrmSolveTraProduct* p1);

    /// <summary>
    /// Teardown for a CrmSolveTraProduct.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroySolveTraProduct(CrmSolveTraProduct* p0);

    /// <summary>
    /// Under the Win32 contract, a DC obtained here is given back with ReleaseDC on the same
    /// window, not DeleteDC.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe HDC__* GetDC(HWND__* p0);

    /// <summary>
    /// Takes the output provider and returns nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DetachOutputProvider(CwuWindowsOutputProvider* p0);

    /// <summary>
    /// Builds a CwuWindowsBMP into caller storage. DestroyWindowsBmp is the matching teardown.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CwuWindowsBMP* ConstructWindowsBmp(CwuWindowsBMP* p0);

    /// <summary>
    /// Writes the bitmap handle through p1 (an HBITMAP__**) rather than returning it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void GetWindowsBmpHandle(CwuWindowsBMP* p0, HBITMAP__** p1);

    /// <summary>
    /// Takes a double and returns a 16-bit int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static short utShortRound(double p0);

    /// <summary>
    /// Copy construction from p1 into p0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe Json.Value* ConstructJsonValue(Json.Value* p0, Json.Value* p1);

    /// <summary>
    /// Teardown for a Json.Value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyJsonValue(Json.Value* p0);

    /// <summary>
    /// Under the Win32 contract, stock objects belong to the system and need not be deleted with
    /// DeleteObject.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void* GetStockObject(int p0);

    /// <summary>
    /// Teardown for a CulPoint.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyPoint(CulPoint* p0);

    /// <summary>
    /// Declared with SetLastError=true like the others, so the marshaller also saves the value this
    /// call leaves behind.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static uint GetLastError();

    /// <summary>
    /// Under the Win32 contract, returns the device capability selected by the index p1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int GetDeviceCaps(HDC__* p0, int p1);

    /// <summary>
    /// Copy construction from p1 into p0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CulDate* ConstructDate(CulDate* p0, CulDate* p1);

    /// <summary>
    /// Teardown for a CulDate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyDate(CulDate* p0);

    /// <summary>
    /// Under the Win32 contract, the arguments are left, top, right and bottom, with the right and
    /// bottom edges excluded. The region is released with DeleteObject.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe HRGN__* CreateRectRgn(int p0, int p1, int p2, int p3);

    /// <summary>
    /// Under the Win32 contract, a DC from CreateCompatibleDC is released here, not through
    /// ReleaseDC.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int DeleteDC(HDC__* p0);

    /// <summary>
    /// pmPPColourFromSysColour calls this only for indices 0 to 20. The COLORREF result keeps red
    /// in the low byte, green next and blue in the third byte.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static uint GetSysColor(int p0);

    /// <summary>
    /// Assignment from p1 into the already built p0. The result is a CfuFileSpec pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuFileSpec* AssignFileSpec(CfuFileSpec* p0, CfuFileSpec* p1);

    /// <summary>
    /// Copy construction from p1 into p0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuImageImplemented* ConstructImage(CfuImageImplemented* p0, CfuImageImplemented* p1);

    /// <summary>
    /// Teardown for a CfuImageImplemented.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyImage(CfuImageImplemented* p0);

    /// <summary>
    /// Under the Win32 contract, a null p0 loads a system cursor, and cursors loaded this way are
    /// shared and not destroyed by the caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

    /// <summary>
    /// Under the Win32 contract, the DC receives a copy of the region, so the caller still owns p1
    /// and deletes it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int SelectClipRgn(HDC__* p0, HRGN__* p1);

    /// <summary>
    /// Takes a name string, a short size, four one-byte flags and two ints. The copy overload takes
    /// another CfuFontInfo.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuFontInfo* ConstructFontInfo(CfuFontInfo* p0, NativeInterop.j* p1, short p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p5, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p6, int p7, int p8);

    /// <summary>
    /// Copy construction from p1 into p0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuFontInfo* ConstructFontInfo(CfuFontInfo* p0, CfuFontInfo* p1);

    /// <summary>
    /// Teardown for a CfuFontInfo.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyFontInfo(CfuFontInfo* p0);

    /// <summary>
    /// Returns the short size value stored in the font info.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe short GetFontSize(CfuFontInfo* p0);

    /// <summary>
    /// Under the Win32 contract, returns the previous cursor so it can be put back later.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe HICON__* SetCursor(HICON__* p0);

    /// <summary>
    /// Builds a 3D line from two points passed by address.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe Cul3DLine* ConstructLine3D(Cul3DLine* p0, Cul3DPoint* p1, Cul3DPoint* p2);

    /// <summary>
    /// Under the Win32 contract, a GDI object must not be deleted while it is still selected into a
    /// DC.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int DeleteObject(void* p0);

    /// <summary>
    /// Copy construction from p1 into p0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CulTransform* ConstructTransform(CulTransform* p0, CulTransform* p1);

    /// <summary>
    /// Teardown for a CulTransform.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyTransform(CulTransform* p0);

    /// <summary>
    /// Teardown for a Cul2DPoint.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyPoint2D(Cul2DPoint* p0);

    /// <summary>
    /// Teardown for a CrmSolveTraCatalogue.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroySolveTraCatalogue(CrmSolveTraCatalogue* p0);

    /// <summary>
    /// Builds a CulRect from a tutRect passed by address.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CulRect* ConstructRect(CulRect* p0, tutRect* p1);

    /// <summary>
    /// Builds a colour from three floats passed by address and a one-byte flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CulColour* ConstructColour(CulColour* p0, float* p1, float* p2, float* p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Builds a colour from a one-byte flag only. SetColourRgb can then set its components.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CulColour* ConstructColour(CulColour* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// pmPPColourFromSysColour passes the three low bytes of a COLORREF here in the order red,
    /// green, blue.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetColourRgb(CulColour* p0, byte p1, byte p2, byte p3);

    /// <summary>
    /// Under the Win32 contract, returns 1 when the DC from GetDC was released and 0 otherwise.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

    /// <summary>
    /// Takes an event type, a file spec, two ints and an untyped pointer that passes through
    /// unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void RaiseSystemEvent(CffPPSystem* p0, essSystemEventType p1, CfuFileSpec* p2, int p3, int p4, void* p5);

    /// <summary>
    /// Same as RaiseSystemEvent without the second int and the pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void NotifySystemEvent(CffPPSystem* p0, essSystemEventType p1, CfuFileSpec* p2, int p3);

    /// <summary>
    /// Fills caller storage p1 for the given event type and returns it. DestroyKeyRecord tears such
    /// a record down through dmg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe KeyRecord* GetEventHandlers(CffPPSystem* p0, KeyRecord* p1, essSystemEventType p2);

    /// <summary>
    /// Takes a UTF-16 resource name and a one-byte flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void LoadImageResource(CfuImageImplemented* p0, char* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Writes the name into caller storage p1 and returns a j pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* GetFileSpecName(CfuFileSpec* p0, NativeInterop.j* p1);

    /// <summary>
    /// p1 is an int passed by address. Two one-byte flags come before the image and the target
    /// spec, and the result is an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int SaveBitmap(CutBitmap* p0, int* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3, CfuImage* p4, CfuFileSpec* p5);

    /// <summary>
    /// Default construction of an image into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuImageImplemented* ConstructImage(CfuImageImplemented* p0);

    /// <summary>
    /// Takes the target size as two uints and a camera position. The one-byte result reads as a
    /// bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool RenderViewToBitmap(View* p0, CutBitmap* p1, uint p2, uint p3, CgwCameraPosition* p4);

    /// <summary>
    /// Takes five ints split around an untyped pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void CreateWindowsBmp(CwuWindowsBMP* p0, int p1, int p2, int p3, void* p4, int p5, int p6, int p7);

    /// <summary>
    /// Teardown for the CwuWindowsBMP built by ConstructWindowsBmp.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyWindowsBmp(CwuWindowsBMP* p0);

    /// <summary>
    /// Takes the new size as two uints and a one-byte flag. The result is one byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool ResizeView(View* p0, uint p1, uint p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Builds a perspective view from an output provider, a renderer manager and a render quality,
    /// plus a one-byte flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CgwPerspectiveView* ConstructPerspectiveView(CgwPerspectiveView* p0, CutOutputProvider* p1, CrrRendererManager* p2, CrrRenderQuality* p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4);

    /// <summary>
    /// p1 is caller storage for the result, and the view is passed last.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.op* AddGraphicsView(CgwGraphicsSystem* p0, NativeInterop.op* p1, View* p2);

    /// <summary>
    /// Same shape as ConstructPerspectiveView with an extra CulReal argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CgwElevationView* ConstructElevationView(CgwElevationView* p0, CutOutputProvider* p1, CrrRendererManager* p2, CrrRenderQuality* p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4, CulReal* p5);

    /// <summary>
    /// Returns the subview type enum by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe efnDrawSubViewType GetSubViewType(CfnDrawingSubView* p0);

    /// <summary>
    /// Returns the output provider held by the subview.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CutOutputProvider* GetSubViewOutputProvider(CfnDrawingSubView* p0);

    /// <summary>
    /// Returns the world info held by the subview.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfnGraphicWorldInfo* GetSubViewWorldInfo(CfnDrawingSubView* p0);

    /// <summary>
    /// Writes the centre through p1. The one-byte result reads as a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool GetSubViewCentre(CfnDrawingSubView* p0, Cul3DPoint* p1);

    /// <summary>
    /// Stores the provider on the subview.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void SetSubViewOutputProvider(CfnDrawingSubView* p0, CutOutputProvider* p1);

    /// <summary>
    /// Teardown for a CfnDrawingSubView.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyDrawingSubView(CfnDrawingSubView* p0);

    /// <summary>
    /// Builds a subview from a type enum, a render quality and a lighting enum.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfnDrawingSubView* ConstructDrawingSubView(CfnDrawingSubView* p0, efnDrawSubViewType p1, CrrRenderQuality* p2, errDefaultLightingType p3);

    /// <summary>
    /// Builds a CwuWindowsOutputProvider into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CwuWindowsOutputProvider* ConstructWindowsOutputProvider(CwuWindowsOutputProvider* p0);

    /// <summary>
    /// Teardown for a CwuWindowsOutputProvider.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyWindowsOutputProvider(CwuWindowsOutputProvider* p0);

    /// <summary>
    /// Reads from a registry root key with three j strings. The result is one byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool ReadRegistryString(HKEY__* p0, NativeInterop.j* p1, NativeInterop.j* p2, NativeInterop.j* p3);

    /// <summary>
    /// Maps a j string to a root key handle.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe HKEY__* GetRegistryRoot(NativeInterop.j* p0);

    /// <summary>
    /// Returns the room held by a document.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CrmRoom* GetDocumentRoom(CfnDocument* p0);

    /// <summary>
    /// Takes the room and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int rmCloseRoom(CrmRoom* p0);

    /// <summary>
    /// Builds a CfnRoom over a document. The bool crosses as one byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfnRoom* ConstructRoom(CfnRoom* p0, CfnDocument* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Takes a spec, a memory block and a one-byte flag, and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int OpenDocument(CfnDocument* p0, CfuFileSpec* p1, MemoryBlock* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Takes a feedback object, two one-byte flags and a registration enum, and returns a
    /// CfnDocument pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfnDocument* CreateDocument(CfuFeedback* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, CfnDocument.eRegisterStatus p3);

    /// <summary>
    /// Fills the corners record at p1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void rmGetObjectCorners(CrmObject* p0, trmCuboidCorners* p1);

    /// <summary>
    /// Writes three distances through p1 to p3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void GetObjectPosition(CrmObject* p0, CutDistance* p1, CutDistance* p2, CutDistance* p3);

    /// <summary>
    /// Same shape as GetObjectPosition.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void GetObjectSize(CrmObject* p0, CutDistance* p1, CutDistance* p2, CutDistance* p3);

    /// <summary>
    /// Converts the angle to the unit chosen by the enum and returns a double.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe double utGetAngleInUnits(tutAngle* p0, eutAUnits p1);

    /// <summary>
    /// Writes three angles through p1 to p3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void GetObjectRotation(CrmObject* p0, tutAngle* p1, tutAngle* p2, tutAngle* p3);

    /// <summary>
    /// Returns the CrmObject held by a room object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CrmObject* GetRoomObject(CfnRoomObj* p0);

    /// <summary>
    /// Adds p1 to the end of the array.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void AppendArrayItem(CssArrayObject* p0, CssObject* p1);

    /// <summary>
    /// Takes a spec; the one-byte result reads as a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool wuSetTempDirectory(CfuFileSpec* p0);

    /// <summary>
    /// Reads back the int stored by ConstructIntegerObject.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int GetIntegerValue(CssIntegerObject* p0);

    /// <summary>
    /// Returns a j pointer from the string object, without caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* GetStringValue(CssStringObject* p0);

    /// <summary>
    /// Returns a spec pointer from the object built by ConstructFileSpecObject.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CfuFileSpec* GetFileSpecValue(CssFileSpecObject* p0);

    /// <summary>
    /// Reads item p1 of the array. GetArrayCount bounds the index.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* GetArrayItem(CssArrayObject* p0, int p1);

    /// <summary>
    /// Returns the item count as an int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int GetArrayCount(CssArrayObject* p0);

    /// <summary>
    /// Takes three ints and returns a j pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* utViewUserString(int p0, int p1, int p2);

    /// <summary>
    /// Narrow overload that takes an sbyte* instead of a char*.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void utOutputDebugStr(sbyte* p0);

    /// <summary>
    /// Under the C runtime wcsncpy_s contract, p1 is the capacity of p0 in characters including the
    /// terminator and p3 the maximum number to copy. The result is 0 on success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int wcsncpy_s(char* p0, ulong p1, char* p2, ulong p3);

    /// <summary>
    /// Returns the record pointer. utSetInternationalRecord stores one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe tutINTLRec* utGetInternationalRecord();

    /// <summary>
    /// p0 is caller storage for the text of the int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* fuCreateStringFromLong(NativeInterop.j* p0, int p1);

    /// <summary>
    /// Takes a 64-bit amount, two one-byte flags and a currency enum, and returns a j pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* iuAllocDisplayCurrency(long p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, eutCurrencyType p3);

    /// <summary>
    /// Writes into caller storage p1 in the format chosen by the enum.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe NativeInterop.j* FormatDateTime(CutDateTime* p0, NativeInterop.j* p1, eutDateFormat p2);

    /// <summary>
    /// Teardown for a CutDateTime.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void DestroyDateTime(CutDateTime* p0);

    /// <summary>
    /// Default construction of a CutDateTime into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CutDateTime* ConstructDateTime(CutDateTime* p0);

    /// <summary>
    /// Changes the j string in place; there is no return value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void fuStripLeadTrailWhiteSpace(NativeInterop.j* p0);

    /// <summary>
    /// Changes p0 in place using p1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void fuRemoveSubString(NativeInterop.j* p0, NativeInterop.j* p1);

    /// <summary>
    /// Writes field p2 of p0, split by the delimiters in p1, into p3. The one-byte result reads as
    /// a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal extern static unsafe bool fuGetNthDelimitedField(NativeInterop.j* p0, NativeInterop.j* p1, ulong p2, NativeInterop.j* p3);

    /// <summary>
    /// Counts the fields of p0 split by p1 and returns a 64-bit count.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ulong fuCountDelimitedFields(NativeInterop.j* p0, NativeInterop.j* p1);

    /// <summary>
    /// Default construction of a script array. AppendArrayItem, GetArrayItem and GetArrayCount
    /// operate on it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssArrayObject* ConstructArrayObject(CssArrayObject* p0);

    /// <summary>
    /// Returns the CutDateTime held by the script object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CutDateTime* GetDateTimeValue(CssDateTime* p0);

    /// <summary>
    /// Returns the CutDistance held by the script object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CutDistance* GetDistanceValue(CssDist* p0);

    /// <summary>
    /// The numbered CreateRecordObject entries each take an OffsetRecord and return a CssObject
    /// pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject01(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject02(OffsetRecord* p0);

    /// <summary>
    /// Builds an id object from an int. GetIdValue reads it back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssIdObject* ConstructIdObject(CssIdObject* p0, int p1);

    /// <summary>
    /// Reads back the int stored by ConstructIdObject.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int GetIdValue(CssIdObject* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject03(OffsetRecord* p0);

    /// <summary>
    /// Takes an OffsetRecord and returns a manager pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgBlockGroupTitleManagerMain* GetBlockGroupTitleManager(OffsetRecord* p0);

    /// <summary>
    /// Takes an OffsetRecord and returns a manager pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CffBlockInfoManager* GetBlockInfoManager(OffsetRecord* p0);

    /// <summary>
    /// Takes an OffsetRecord and returns a summary pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CffSSBlockSummary* GetBlockSummary(OffsetRecord* p0);

    /// <summary>
    /// Reads back the double stored by ConstructFloatObject.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe double GetFloatValue(CssFloatObject* p0);

    /// <summary>
    /// Reads entry p1 of the table. GetDLTEntryCount bounds the index.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgSSDLTEntry* GetDLTEntry(CfnDLTTable* p0, ulong p1);

    /// <summary>
    /// Returns the entry count as a 64-bit value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ulong GetDLTEntryCount(CfnDLTTable* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject04(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject05(OffsetRecord* p0);

    /// <summary>
    /// Takes an OffsetRecord and returns a manager pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgExchangeMarkTitleManagerMain* GetExchangeMarkTitleManager(OffsetRecord* p0);

    /// <summary>
    /// Takes an OffsetRecord and returns a manager pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgFactorGroupTitleManagerMain* GetFactorGroupTitleManager(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject06(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject07(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject08(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject09(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject10(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject11(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject12(OffsetRecord* p0);

    /// <summary>
    /// Takes an OffsetRecord and returns a colour type pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgColourType* GetColourType(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject13(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject14(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject15(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject16(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject17(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject18(OffsetRecord* p0);

    /// <summary>
    /// Returns a 64-bit value from the handle object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe long GetHandleValue(CssHandleObject* p0);

    /// <summary>
    /// Reads table p1 of the list. GetPriceTableCount bounds the index.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgSSTable* GetPriceTable(CcgSSPriceTableList* p0, ulong p1);

    /// <summary>
    /// Returns the table count as a 64-bit value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe ulong GetPriceTableCount(CcgSSPriceTableList* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject19(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject20(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject21(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject22(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject23(OffsetRecord* p0);

    /// <summary>
    /// Copy construction from p1 into p0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CcgSSTileInfo* ConstructSSTileInfo(CcgSSTileInfo* p0, CcgSSTileInfo* p1);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject24(OffsetRecord* p0);

    /// <summary>
    /// Same signature as CreateRecordObject01.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssObject* CreateRecordObject25(OffsetRecord* p0);

    /// <summary>
    /// Takes an OffsetRecord and returns an XYZ distance object pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe CssXYZDistObject* GetXYZDistObject(OffsetRecord* p0);

    /// <summary>
    /// Takes no arguments and returns an untyped pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void* _getFiberPtrId();

    /// <summary>
    /// Under the C runtime contract, runs registered exit handlers and flushes streams without
    /// ending the process. RunExitCallbacks calls it only while cwf is set, then clears cwf, so it
    /// runs at most once per setting of that flag.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static void _cexit();

    /// <summary>
    /// Under the Win32 contract, suspends the calling thread for p0 milliseconds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static void Sleep(uint p0);

    /// <summary>
    /// Under the C runtime contract, ends the process abnormally and does not return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static void abort();

    /// <summary>
    /// Under the MSVC runtime contract, sets the stack-protection cookie. It has to run before any
    /// code that checks that cookie.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static void __security_init_cookie();

    /// <summary>
    /// Takes the exception pointers record and returns an int filter result.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Returns a pointer to a pointer slot.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void** __current_exception_context();

    /// <summary>
    /// Under the C++ runtime contract, ends the program and does not return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static void terminate();

    /// <summary>
    /// Returns a pointer to a pointer slot, like __current_exception_context.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Fusion.Native", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static unsafe void** __current_exception();

    #region Managed fragments

    /// <summary>
    /// Forwards the byte count unchanged to utBaseAllocPtr. FreeBytes releases through
    /// utBaseFreePtr, and NullFeedbackCreateProgress uses FreeBytes to undo a block from
    /// utBaseAllocPtr, so memory from here goes back through utBaseFreePtr.
    /// </summary>
    internal unsafe static void* AllocateBytes(ulong theSize)
    {
        return utBaseAllocPtr(theSize);
    }

    internal unsafe static void DestroyStringStorage(NativeInterop.bv._Bxty* e)
    {
    }

    internal unsafe static void DestroyStringValue(NativeInterop.bg* e)
    {
    }

    /// <summary>
    /// Release counterpart of AllocateBytes. NullFeedbackCreateProgress passes its address as the
    /// cleanup routine when a constructor throws.
    /// </summary>
    internal unsafe static void FreeBytes(void* thePointer)
    {
        utBaseFreePtr(thePointer);
    }

    /// <summary>
    /// Ignores its argument and always returns 0x7FFFFFFFFFFFFFFE, which is 2^63 − 2.
    /// </summary>
    internal unsafe static ulong MaxAllocatableSize(NativeInterop.j* e)
    {
        return 0x7FFFFFFFFFFFFFFE;
    }

    internal unsafe static char* AllocateWideChars(NativeInterop.bf* e, ulong _Count)
    {
        // Any count at or below this bound doubles to at most 0xFFFFFFFFFFFFFFFE, so the
        // multiplication below cannot wrap for such counts. Larger counts go to czb() first.
        if (_Count > 0x7FFFFFFFFFFFFFFF)
        {
            czb();
        }

        // Bytes needed at two per UTF-16 unit. For example, 100 characters give 200 bytes.
        var h = _Count * 2;
        void* p;

        // 0x1000 is 4096 bytes, so 2048 characters take this branch through cyt, while 2047
        // characters (4094 bytes) go to @new.
        if (h >= 0x1000)
        {
            p = cyt(h);
        }
        else if (h != 0)
        {
            p = @new(h);
        }
        else
        {
            // A zero count allocates nothing and returns null, so callers must accept a null
            // buffer for an empty request.
            p = null;
        }

        return (char*)(p);
    }

    /// <summary>
    /// Reads the path out of the spec with GetFileSpecPath and returns whatever czi makes of that
    /// native string.
    /// </summary>
    internal unsafe static string ToManagedString(CfuFileSpec* value)
    {
        return czi(GetFileSpecPath(value));
    }

    internal unsafe static void DestroyDistance(CutDistance* e)
    {
    }

    /// <summary>
    /// The cast passes the same address on, so the buffer's layout must begin with a cb.
    /// </summary>
    internal unsafe static void DestroyByteBuffer(ByteBuffer* e)
    {
        czw((NativeInterop.cb*)(e));
    }

    /// <summary>
    /// The entry's address is reinterpreted as a CfuFileSpec, so its file spec must sit at offset
    /// zero. Nothing else in the entry is released here.
    /// </summary>
    internal unsafe static void DestroyEventCustomActionEntry(CffEventCustomActionEntry* e)
    {
        DestroyFileSpec((CfuFileSpec*)(e));
    }

    /// <summary>
    /// Passes the same address on as a ci to dac.
    /// </summary>
    internal unsafe static void DestroyChunkBuffer(ChunkBuffer* e)
    {
        dac((NativeInterop.ci*)(e));
    }

    /// <summary>
    /// Same offset-zero reliance as DestroyEventCustomActionEntry: only the leading file spec is
    /// torn down.
    /// </summary>
    internal unsafe static void DestroyEventCustomMenuActionEntry(CffEventCustomMenuActionEntry* e)
    {
        DestroyFileSpec((CfuFileSpec*)(e));
    }

    /// <summary>
    /// Reinterprets the record as its leading CutNewClass and destroys that.
    /// </summary>
    internal unsafe static void DestroyBackgroundIntensityChange(View.CBackgroundIntensityChange* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Reinterprets the block as a CulDegreeAngle at offset zero.
    /// </summary>
    internal unsafe static void DestroyNativeBlock24C(NativeInterop.NativeBlock24C* e)
    {
        DestroyDegreeAngle((CulDegreeAngle*)(e));
    }

    /// <summary>
    /// Takes the address of the static Cleanup1 as a managed function pointer and passes it to
    /// _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup1()
    {
        _atexit_m((delegate* <void>)&Cleanup1);
    }

    internal static void Cleanup1()
    {
    }

    /// <summary>
    /// Same registration pattern as RegisterCleanup1, for Cleanup2.
    /// </summary>
    internal unsafe static void RegisterCleanup2()
    {
        _atexit_m((delegate* <void>)&Cleanup2);
    }

    internal static void Cleanup2()
    {
    }

    /// <summary>
    /// Same registration pattern, for Cleanup3.
    /// </summary>
    internal unsafe static void RegisterCleanup3()
    {
        _atexit_m((delegate* <void>)&Cleanup3);
    }

    internal static void Cleanup3()
    {
    }

    /// <summary>
    /// Same registration pattern, for Cleanup4.
    /// </summary>
    internal unsafe static void RegisterCleanup4()
    {
        _atexit_m((delegate* <void>)&Cleanup4);
    }

    internal static void Cleanup4()
    {
    }

    /// <summary>
    /// Same registration pattern, for Cleanup5.
    /// </summary>
    internal unsafe static void RegisterCleanup5()
    {
        _atexit_m((delegate* <void>)&Cleanup5);
    }

    internal static void Cleanup5()
    {
    }

    /// <summary>
    /// Same registration pattern, for Cleanup6.
    /// </summary>
    internal unsafe static void RegisterCleanup6()
    {
        _atexit_m((delegate* <void>)&Cleanup6);
    }

    internal static void Cleanup6()
    {
    }

    /// <summary>
    /// Reinterprets the value as its leading CutNewClass and destroys that.
    /// </summary>
    internal unsafe static void Destroy3DReal(Cul3DReal* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Passes the same address on to dce as a NativeBlock24H.
    /// </summary>
    internal unsafe static void DestroyMatrixRecord(MatrixRecord* e)
    {
        dce((NativeInterop.NativeBlock24H*)(e));
    }

    /// <summary>
    /// Returns the block's own address typed as the fd allocator. There is no offset, so the
    /// allocator view and the block share storage.
    /// </summary>
    internal unsafe static fd* GetMatrixAllocator(NativeInterop.NativeBlock24H* e)
    {
        return (fd*)(e);
    }

    internal unsafe static void DestroyMatrixRange(NativeInterop.NativeBlock24H* e, CssObject*** _First, CssObject*** _Last)
    {
    }

    /// <summary>
    /// Frees p through utBaseFreePtr and skips null. The element count argument is not consulted.
    /// </summary>
    internal unsafe static void DeallocateMatrix(fd* e, void* p, ulong __unnamed001)
    {
        if (p != null)
        {
            utBaseFreePtr(p);
        }
    }

    /// <summary>
    /// Remaps the bits of _Mode into a new flag set. Bit 1 chooses 0 or 4 as the base, a clear bit
    /// 2 adds 2, and bits 8 and 4 add 8 and 16. Traces: _Mode 1 gives 2, _Mode 2 gives 4, _Mode 3
    /// gives 0, _Mode 0 gives 6, and _Mode 13 (8|4|1) gives 2|8|16 = 26.
    /// </summary>
    internal static int ConvertOpenMode(int _Mode)
    {
        var e = 0;
        int h;

        // With bit 1 set the base stays 0; otherwise it becomes 4.
        if ((_Mode & 1) != 0)
        {
            h = e;
        }
        else
        {
            h = 4;
        }

        e = h;

        // This tests for the bit being absent, so 2 is added when bit 2 of the input is clear.
        if ((_Mode & 2) == 0)
        {
            e = e | 2;
        }

        // Bit 8 passes through at the same position.
        if ((_Mode & 8) != 0)
        {
            e = e | 8;
        }

        // Input bit 4 moves to output bit 16, so output bit 4 only ever comes from the base chosen
        // above.
        if ((_Mode & 4) != 0)
        {
            e = e | 16;
        }

        return e;
    }

    /// <summary>
    /// Reinterprets the buffer as its fo storage and hands it to DestroyPairStorage, which also
    /// frees the storage block.
    /// </summary>
    internal unsafe static void DestroyPairBuffer(PairBuffer* e)
    {
        DestroyPairStorage((NativeInterop.fo*)(e));
    }

    /// <summary>
    /// Reinterprets the null feedback object as its leading CutNewClass and destroys that.
    /// </summary>
    internal unsafe static void DestroyNullFeedback(Fusion.Scripting.NullFeedback* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Same reinterpretation as DestroyNullFeedback, for the feedback base type.
    /// </summary>
    internal unsafe static void DestroyFeedback(CfuFeedback* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// The first 8 bytes of the fo hold a pointer to the pair storage. ddf gets that pointer along
    /// with the object, then the block is freed through utBaseFreePtr when it is not null.
    /// </summary>
    internal unsafe static void DestroyPairStorage(NativeInterop.fo* e)
    {
        // ddf runs before the free, so it still sees the storage intact.
        ddf((fp*)(e), *(long*)(e));

        // Rereads the first slot rather than reusing a saved value, so this frees whatever the
        // slot holds after ddf returns.
        NativeInterop.fq* h = (NativeInterop.fq*)(*(long*)(e));

        if (h != null)
        {
            utBaseFreePtr((void*)(h));
        }
    }

    internal unsafe static void delete(void* A_0, void* A_1, d.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Answers every question with eNoResponse, whatever the text, reason or ask type.
    /// </summary>
    internal unsafe static CfuFeedback.eAskResponse NullFeedbackAskMessage(Fusion.Scripting.NullFeedback* e, NativeInterop.j* A_0, NativeInterop.j* A_1, CfuFeedback.eMesssageReason A_2, CfuFeedback.eAskTypes A_3)
    {
        return CfuFeedback.eAskResponse.eNoResponse;
    }

    /// <summary>
    /// Also answers eNoResponse, ignoring all prompts and the parent-window flag.
    /// </summary>
    internal unsafe static CfuFeedback.eAskResponse NullFeedbackAskPrompts(Fusion.Scripting.NullFeedback* e, CfuFeedback.eAskTypes __unnamed000, NativeInterop.j* __unnamed001, NativeInterop.j* __unnamed002, NativeInterop.j* prompt2, NativeInterop.j* prompt3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool screenWindowAsParent)
    {
        return CfuFeedback.eAskResponse.eNoResponse;
    }

    /// <summary>
    /// The one null feedback member that creates something. It allocates a 48-byte block from
    /// utBaseAllocPtr and constructs a CutProgress in it with the flag false. The caller receives
    /// ownership, and DestroyProgress is the matching teardown for the object.
    /// </summary>
    internal unsafe static CutProgress* NullFeedbackCreateProgress(Fusion.Scripting.NullFeedback* e, NativeInterop.j* A_0)
    {
        // 48 bytes is the block size this code gives a CutProgress. If the size of that type
        // changes, this constant has to change with it.
        void* h = utBaseAllocPtr(48);
        CutProgress* p;
        CutProgress* t = (CutProgress*)(h);
        // Set only after construction finishes, so the finally block can tell whether it is
        // unwinding from an exception.
        var v = false;

        try
        {
            // A null block skips construction and returns null rather than calling
            // ConstructProgress on null.
            if (h != null)
            {
                p = ConstructProgress((CutProgress*)(h), false);
            }
            else
            {
                p = null;
            }

            v = true;
        }
        finally
        {
            // On the exception path the block is handed to ___CxxCallUnwindDelDtor together with
            // FreeBytes, so the half-built object's memory goes back through utBaseFreePtr. On the
            // normal path nothing is freed.
            if (v == false)
            {
                ___CxxCallUnwindDelDtor((delegate* <void*, void>)&FreeBytes, (void*)(t));
            }
        }

        return p;
    }

    /// <summary>
    /// Returns 0 for any prompt. The bool* argument is neither read nor written.
    /// </summary>
    internal unsafe static int NullFeedbackAskInteger(Fusion.Scripting.NullFeedback* e, NativeInterop.j* A_0, NativeInterop.j* A_1, int A_2, bool* A_3)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0.0 for any prompt or default value.
    /// </summary>
    internal unsafe static double NullFeedbackAskReal(Fusion.Scripting.NullFeedback* e, NativeInterop.j* A_0, NativeInterop.j* A_1, double A_2)
    {
        return 0;
    }

    internal unsafe static void NullFeedbackBeep(Fusion.Scripting.NullFeedback* e, CfuFeedback.eBeepType A_0)
    {
    }

    internal unsafe static void NullFeedbackShowBusy(Fusion.Scripting.NullFeedback* e)
    {
    }

    internal unsafe static void NullFeedbackHideBusy(Fusion.Scripting.NullFeedback* e)
    {
    }

    internal unsafe static void NullFeedbackShowMessage(Fusion.Scripting.NullFeedback* e, char* message)
    {
    }

    /// <summary>
    /// Answers scrolling prompts with eNoResponse, the same as the other ask members.
    /// </summary>
    internal unsafe static CfuFeedback.eAskResponse NullFeedbackAskScrolling(Fusion.Scripting.NullFeedback* e, CfuFeedback.eAskTypes standType, NativeInterop.j* title, NativeInterop.j* prompt1, FieldRecord* scrollingPrompt2, NativeInterop.j* prompt3)
    {
        return CfuFeedback.eAskResponse.eNoResponse;
    }

    /// <summary>
    /// Passes the record's address on to ddu as a NativeBlock24F.
    /// </summary>
    internal unsafe static void DestroyTripleRecord(TripleRecord* e)
    {
        ddu((NativeInterop.NativeBlock24F*)(e));
    }

    /// <summary>
    /// Same rule as DeallocateMatrix: frees p through utBaseFreePtr, skips null and ignores the
    /// count.
    /// </summary>
    internal unsafe static void DeallocateFileSpecs(fz* e, void* p, ulong __unnamed001)
    {
        if (p != null)
        {
            utBaseFreePtr(p);
        }
    }

    /// <summary>
    /// Copy-constructs the spec at _Ptr from e through the two-spec ConstructFileSpec overload. The
    /// allocator argument is not read.
    /// </summary>
    internal unsafe static void ConstructFileSpecAt(fz* _Al, CfuFileSpec* _Ptr, CfuFileSpec* e)
    {
        ConstructFileSpec(_Ptr, e);
    }

    internal unsafe static void delete(void* A_0, void* A_1, c.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Reinterprets the record as its leading CutNewClass and destroys that.
    /// </summary>
    internal unsafe static void DestroyCreatorTypeVersion(CgrCreatorTypeVersion* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Same reinterpretation, for the page-number pair.
    /// </summary>
    internal unsafe static void DestroyPairSplitByManfPageNumbers(CssLayoutSection.CPairSplitByManfPageNumbers* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Same reinterpretation, for the vector.
    /// </summary>
    internal unsafe static void Destroy3DVector(Cul3DVector* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Passes the same address on to dfp as a NativeBlock104A.
    /// </summary>
    internal unsafe static void DestroyNativeBlock112A(NativeInterop.NativeBlock112A* e)
    {
        dfp((NativeInterop.NativeBlock104A*)(e));
    }

    /// <summary>
    /// Passes the same address on to dft as a NativeBlock64C.
    /// </summary>
    internal unsafe static void DestroyNativeBlock72A(NativeInterop.NativeBlock72A* e)
    {
        dft((NativeInterop.NativeBlock64C*)(e));
    }

    /// <summary>
    /// Reinterprets the block as its leading CutNewClass.
    /// </summary>
    internal unsafe static void DestroyNativeBlock32A(NativeInterop.NativeBlock32A* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Reinterprets the id as its leading CutNewClass.
    /// </summary>
    internal unsafe static void DestroyDLTTypeEntryID(CcgDLTTypeEntryID* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Reinterprets the id as its leading CutNewClass.
    /// </summary>
    internal unsafe static void DestroyColourTypeEntryID(CcgColourTypeEntryID* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Reinterprets the stage type as its leading CutNewClass.
    /// </summary>
    internal unsafe static void DestroyPriceTableStageType(CcgPriceTableStageType* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Passes the same address on to dhg as the extra-details type.
    /// </summary>
    internal unsafe static void DestroyNativeBlock96C(NativeInterop.NativeBlock96C* e)
    {
        dhg((CrmSolveTraCatalogueExtraDetails*)(e));
    }

    /// <summary>
    /// Passes the same address on to dhx as a CrmColourEntry.
    /// </summary>
    internal unsafe static void DestroyColourEntryHolder(NativeInterop.ii* e)
    {
        dhx((CrmColourEntry*)(e));
    }

    /// <summary>
    /// Passes the same address on to dik as a NativeBlock104B.
    /// </summary>
    internal unsafe static void DestroyNativeBlock120A(NativeInterop.NativeBlock120A* e)
    {
        dik((NativeInterop.NativeBlock104B*)(e));
    }

    /// <summary>
    /// Registers Cleanup7 through _atexit_m, like the earlier registrations.
    /// </summary>
    internal unsafe static void RegisterCleanup7()
    {
        _atexit_m((delegate* <void>)&Cleanup7);
    }

    internal static void Cleanup7()
    {
    }

    internal unsafe static void DestroyNativeBlock32D(NativeInterop.NativeBlock32D* e)
    {
    }

    /// <summary>
    /// Reinterprets the clash object as its leading CutNewClass.
    /// </summary>
    internal unsafe static void DestroyClashObject(CrmClashObject* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Reinterprets the value as its leading CutNewClass.
    /// </summary>
    internal unsafe static void DestroyNativeValue5(NativeInterop.je* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Passes the same address on to dmk as a NativeBlock24O.
    /// </summary>
    internal unsafe static void DestroyNativeBlock24B(NativeInterop.NativeBlock24B* e)
    {
        dmk((NativeInterop.NativeBlock24O*)(e));
    }

    /// <summary>
    /// Reinterprets the block as a CulDegreeAngle, like DestroyNativeBlock24C.
    /// </summary>
    internal unsafe static void DestroyNativeBlock24E(NativeInterop.NativeBlock24E* e)
    {
        DestroyDegreeAngle((CulDegreeAngle*)(e));
    }

    /// <summary>
    /// Registers Cleanup8 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup8()
    {
        _atexit_m((delegate* <void>)&Cleanup8);
    }

    internal static void Cleanup8()
    {
    }

    /// <summary>
    /// Registers Cleanup9 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup9()
    {
        _atexit_m((delegate* <void>)&Cleanup9);
    }

    internal static void Cleanup9()
    {
    }

    /// <summary>
    /// Reinterprets the info as its leading CutNewClass.
    /// </summary>
    internal unsafe static void DestroyExtraSOLVETRAInfo(CrmExtraSOLVETRAInfo* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Reinterprets the info as its leading CutNewClass.
    /// </summary>
    internal unsafe static void DestroyBlockSurchargesInfo(CrmBlockSurchargesInfo* e)
    {
        DestroyNewClass((CutNewClass*)(e));
    }

    /// <summary>
    /// Passes the same address on to dhj as the manufacturer-info type.
    /// </summary>
    internal unsafe static void DestroyNativeBlock280A(NativeInterop.NativeBlock280A* e)
    {
        dhj((CrmSolveTraManufacturerInfo*)(e));
    }

    internal unsafe static void DestroyNativeBlock88C(NativeInterop.NativeBlock88C* e)
    {
    }

    /// <summary>
    /// Passes the same address on to dmh as a NativeBlock24N.
    /// </summary>
    internal unsafe static void DestroyNativeBlock24A(NativeInterop.NativeBlock24A* e)
    {
        dmh((NativeInterop.NativeBlock24N*)(e));
    }

    /// <summary>
    /// Passes the same address on to diy as a CrmClashRecord.
    /// </summary>
    internal unsafe static void DestroyClashRecord(CffClashRecord* e)
    {
        diy((CrmClashRecord*)(e));
    }

    /// <summary>
    /// Passes the same address on to dmg as a NativeBlock24J.
    /// </summary>
    internal unsafe static void DestroyKeyRecord(KeyRecord* e)
    {
        dmg((NativeInterop.NativeBlock24J*)(e));
    }

    /// <summary>
    /// Copies a system colour into ppColour, but only for indices 0 to 20. Any other index,
    /// negatives included, leaves ppColour as it was and reports nothing.
    /// </summary>
    internal static unsafe void pmPPColourFromSysColour(int sysColour, CulColour* ppColour)
    {
        int ordinaryColourSysIndex;

        // The cast to uint turns negative indices into large values, so one comparison rejects
        // both ends. For example, -1 becomes 4294967295, which is above 20.
        if ((uint)sysColour <= 20)
        {
            ordinaryColourSysIndex = 1;
        }
        else
        {
            ordinaryColourSysIndex = 0;
        }

        if (ordinaryColourSysIndex != 0)
        {
            // GetSysColor runs only after the range check, so it never sees an index outside 0 to
            // 20.
            uint colourVal = GetSysColor(sysColour);

            // Splits the COLORREF into its low three bytes. 0x00C08040 yields 0x40, 0x80 and 0xC0,
            // passed as red, green and blue. The top byte is dropped.
            SetColourRgb(ppColour, (byte)(colourVal), (byte)(colourVal >> 8), (byte)(colourVal >> 16));
        }
    }

    /// <summary>
    /// Always reports success, whatever rectangle is given.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool BmpProviderStartDrawing(CpmWindowsBMPProvider* e, tutRect* theRect)
    {
        return true;
    }

    internal unsafe static void BmpProviderEndDrawing(CpmWindowsBMPProvider* e, tutRect* theRect)
    {
    }

    internal unsafe static void BmpProviderInvalidate(CpmWindowsBMPProvider* e, tutRect* theRect)
    {
    }

    internal unsafe static void DestroyNativeValue1(NativeInterop.ln* e)
    {
    }

    internal unsafe static void DestroyNativeValue2(NativeInterop.lo* e)
    {
    }

    internal unsafe static void DestroyNativeValue3(NativeInterop.lp* e)
    {
    }

    internal unsafe static void DestroyNativeValue4(NativeInterop.lq* e)
    {
    }

    /// <summary>
    /// Registers Cleanup10 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup10()
    {
        _atexit_m((delegate* <void>)&Cleanup10);
    }

    internal static void Cleanup10()
    {
    }

    /// <summary>
    /// Registers Cleanup11 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup11()
    {
        _atexit_m((delegate* <void>)&Cleanup11);
    }

    internal static void Cleanup11()
    {
    }

    /// <summary>
    /// Registers Cleanup12 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup12()
    {
        _atexit_m((delegate* <void>)&Cleanup12);
    }

    internal static void Cleanup12()
    {
    }

    /// <summary>
    /// Registers Cleanup13 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup13()
    {
        _atexit_m((delegate* <void>)&Cleanup13);
    }

    internal static void Cleanup13()
    {
    }

    /// <summary>
    /// Registers Cleanup14 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup14()
    {
        _atexit_m((delegate* <void>)&Cleanup14);
    }

    internal static void Cleanup14()
    {
    }

    /// <summary>
    /// Registers Cleanup15 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup15()
    {
        _atexit_m((delegate* <void>)&Cleanup15);
    }

    internal static void Cleanup15()
    {
    }

    /// <summary>
    /// Tears down a script manager that lives in another application domain. It disposes the
    /// object, unloads that domain, then forces a full collection and waits for finalizers. When
    /// the manager belongs to the current domain, nothing happens.
    /// </summary>
    internal static void DisposeScriptManager(Fusion.Scripting.ScriptManager obj)
    {
        // The domain is read first because the comparison below, and the unload after Dispose,
        // both need it.
        var domain = obj.GetDomain();

        // The current domain is never unloaded here, since that would unload the calling code
        // itself.
        if (domain != System.AppDomain.CurrentDomain)
        {
            if (obj != null)
            {
                ((System.IDisposable)obj).Dispose();
            }

            // Dispose runs before the unload, while calls into that domain can still reach the
            // object.
            System.AppDomain.Unload(domain);
            // Collect followed by WaitForPendingFinalizers blocks until the finalizers of objects
            // freed by the unload have run, so this method returns only after that cleanup.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
    }

    /// <summary>
    /// Assigns _Right into e and returns e, so assignments can be chained. cyo is applied to e
    /// first and czq then copies from _Right.
    /// </summary>
    internal unsafe static NativeInterop.j* AssignString(NativeInterop.j* e, NativeInterop.j* _Right)
    {
        // The self-assignment check stops cyo from acting on e before czq could read it as its own
        // source.
        if (e != _Right)
        {
            cyo(e);
            czq(e, _Right);
        }

        return e;
    }

    /// <summary>
    /// Registers Cleanup16 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup16()
    {
        _atexit_m((delegate* <void>)&Cleanup16);
    }

    internal static void Cleanup16()
    {
    }

    /// <summary>
    /// Registers Cleanup17 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup17()
    {
        _atexit_m((delegate* <void>)&Cleanup17);
    }

    internal static void Cleanup17()
    {
    }

    /// <summary>
    /// Registers Cleanup18 through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup18()
    {
        _atexit_m((delegate* <void>)&Cleanup18);
    }

    internal static void Cleanup18()
    {
    }

    /// <summary>
    /// Passes the same address on to dpb as a NativeBlock24I.
    /// </summary>
    internal unsafe static void DestroyOffsetRecord(OffsetRecord* e)
    {
        dpb((NativeInterop.NativeBlock24I*)(e));
    }

    /// <summary>
    /// Returns the block's own address typed as the ox allocator, with no offset.
    /// </summary>
    internal unsafe static ox* GetOffsetAllocator(NativeInterop.NativeBlock24I* e)
    {
        return (ox*)(e);
    }

    internal unsafe static void DestroyOffsetRange(NativeInterop.NativeBlock24I* e, CssObject** _First, CssObject** _Last)
    {
    }

    /// <summary>
    /// Frees p through utBaseFreePtr, skips null and ignores the count, like the other deallocate
    /// helpers.
    /// </summary>
    internal unsafe static void DeallocateOffsets(ox* e, void* p, ulong __unnamed001)
    {
        if (p != null)
        {
            utBaseFreePtr(p);
        }
    }

    /// <summary>
    /// Raised when cleanup after a failed load throws again. It carries both the original failure
    /// and the cleanup failure, which may be null.
    /// </summary>
    internal static void ThrowNestedLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Wraps a plain message in b.ModuleLoadException. It always throws.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new b.ModuleLoadException(errorMessage);
    }

    /// <summary>
    /// Like ThrowModuleLoadException but keeps the cause as the inner exception.
    /// LoadLanguageSupport uses this form.
    /// </summary>
    internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, System.Exception innerException)
    {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to the static event of b.ModuleUninitializer. RegisterUnloadEvents
    /// subscribes OnProcessExit this way.
    /// </summary>
    internal static void RegisterUninitializer(System.EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Returns false when __scrt_native_dllmain_reason is 0 or 1, and true for any other value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        var e = __scrt_native_dllmain_reason;
        return e switch
        {
            0 or 1 => false,
            _ => true,
        };
    }

    /// <summary>
    /// Returns 0 for any cookie.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static int KeepAliveExitCallback(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Returns true in two cases: when dpr() holds and cwc is false, or when dps() holds, cwi is
    /// false and the native startup state is 0. RunExitCallbacks clears both cwc and cwi, so after
    /// it runs the answer depends only on dpr(), dps() and the startup state.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ShouldRunManagedShutdown()
    {
        int h;

        // && binds tighter than ||, so this reads as (dpr() && !cwc) || (dps() && !cwi && state ==
        // 0). For example, if dpr() is false and dps() is true with cwi false, the result follows
        // the state: 0 gives true, and any other value gives false.
        if (dpr() && cwc == false || dps() && cwi == false && __scrt_current_native_startup_state == 0)
        {
            h = 1;
        }
        else
        {
            h = 0;
        }

        return h != 0;
    }

    /// <summary>
    /// Returns cwa unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsManagedStartupComplete()
    {
        return cwa;
    }

    /// <summary>
    /// Clears unloadRegistered, which makes OnProcessExit ignore later notifications.
    /// </summary>
    internal static void ResetUnloadRegistered()
    {
        unloadRegistered = 0;
    }

    /// <summary>
    /// Clears unloadStarted, so the next OnProcessExit can win the Interlocked.Exchange again.
    /// </summary>
    internal static void ResetUnloadStarted()
    {
        unloadStarted = 0;
    }

    internal static void ResetInitialised()
    {
        isInitialised = false;
    }

    internal static void ResetLoadProgress()
    {
        loadProgress = (b.Progress)(0);
    }

    internal static void ResetStartupProgress()
    {
        startupProgress = (b.Progress)(0);
    }

    internal static void ResetRegisterProgress()
    {
        registerProgress = (b.Progress)(0);
    }

    internal static void ResetExitProgress()
    {
        exitProgress = (b.Progress)(0);
    }

    /// <summary>
    /// Stores the default-domain failure message in the handle before calling dpv. If dpv throws,
    /// LoadLanguageSupport reports that exception with this message.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static void InitializeDefaultDomain(b.LanguageSupport* e)
    {
        SetHandleErrorMessage((HandleRecord*)(e), "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        dpv();
    }

    /// <summary>
    /// Records its own failure message first, then subscribes OnProcessExit to the module
    /// uninitializer event through RegisterUninitializer.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void RegisterUnloadEvents(b.LanguageSupport* e)
    {
        SetHandleErrorMessage((HandleRecord*)(e), "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializer(new System.EventHandler(OnProcessExit));
    }

    /// <summary>
    /// Thin wrapper so OnProcessExit and ReleaseLoadFailure share one call site for
    /// _app_exit_callback.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback, then clears cwc. If cwf is set, it also runs _cexit, resets the native
    /// startup state to 0 and clears cwf. It always clears cwi and returns 0, whatever the cookie.
    /// </summary>
    [System.Security.SecurityCritical]
    internal unsafe static int RunExitCallbacks(void* cookie)
    {
        _exit_callback();
        cwc = false;

        // Checking and clearing cwf together keeps _cexit from running twice for one setting of
        // the flag.
        if (cwf)
        {
            _cexit();
            __scrt_current_native_startup_state = (__scrt_native_startup_state)(0);
            cwf = false;
        }

        cwi = false;
        return 0;
    }

    /// <summary>
    /// Handler for the module uninitializer event. It acts only once unloadRegistered is set, and
    /// only for the first caller. The reliability attributes and PrePrepareMethod let the runtime
    /// prepare it ahead of time for a constrained region.
    /// </summary>
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    internal static void OnProcessExit(object A_0, System.EventArgs A_1)
    {
        // The test on unloadRegistered comes first, so unloadStarted is not changed while unload
        // handling is off. The exchange then lets exactly one caller through, even with concurrent
        // notifications.
        if (unloadRegistered != 0 && System.Threading.Interlocked.Exchange(ref unloadStarted, 1) == 0)
        {
            // The decrement is taken before the callback, so h records whether this was the last
            // holder at that point. For example, cwd at 1 drops to 0 and h is true; at 2 it drops
            // to 1 and dqm is skipped.
            var h = System.Threading.Interlocked.Decrement(ref cwd) == 0;
            RunAppExitCallback();

            // dqm runs only for the last holder, and only after the app exit callback.
            if (h)
            {
                dqm();
            }
        }
    }

    /// <summary>
    /// Undoes the cwd increment from a failed LoadLanguageSupport the same way OnProcessExit does,
    /// with the decrement, the callback and dqm on reaching zero. Any exception it raises is
    /// rethrown as a nested load exception that keeps the original failure.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void ReleaseLoadFailure(b.LanguageSupport* e, System.Exception innerException)
    {
        try
        {
            // Same last-holder test as OnProcessExit. There is no unloadRegistered check here,
            // because the caller only comes here when it performed the increment.
            var h = System.Threading.Interlocked.Decrement(ref cwd) == 0;
            RunAppExitCallback();

            if (h)
            {
                dqm();
            }
        }
        catch (System.Exception ex)
        {
            // Keeps the cleanup failure so both exceptions reach the caller.
            var h = ex;
            ThrowNestedLoadException(innerException, h);
        }
        catch
        {
            // A throw that does not derive from System.Exception gets a null nested exception.
            ThrowNestedLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Allocates a fresh GCHandle into the first slot of the support record and returns the same
    /// pointer.
    /// </summary>
    [System.Security.SecurityCritical]
    internal unsafe static b.LanguageSupport* AllocateLanguageSupportHandle(b.LanguageSupport* e)
    {
        AllocateHandle((HandleRecord*)(e));
        return (e);
    }

    /// <summary>
    /// Frees the record's GCHandle and zeroes its slot. After that, GetHandleErrorMessage and
    /// SetHandleErrorMessage throw on the zero handle.
    /// </summary>
    [System.Security.SecurityCritical]
    internal unsafe static void FreeLanguageSupportHandle(b.LanguageSupport* e)
    {
        FreeHandle((HandleRecord*)(e));
    }

    /// <summary>
    /// Loads the module support for e. It records a phase message, raises cwd, then calls dqj. Any
    /// failure is reported as a ModuleLoadException carrying whatever message the handle holds at
    /// that moment, after undoing the cwd increment if it happened.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal unsafe static void LoadLanguageSupport(b.LanguageSupport* e)
    {
        // Tracks whether cwd was raised, so the failure path only undoes an increment that really
        // happened.
        var h = false;
        // Marks the following try as a constrained region, so its handlers are prepared before the
        // try runs.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();

        try
        {
            // This is the fallback message. Later steps such as InitializeDefaultDomain and
            // RegisterUnloadEvents replace it, so the message reported names the last phase
            // reached.
            SetHandleErrorMessage((HandleRecord*)(e), "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();

            // The empty try with the work in its finally keeps the increment and the flag
            // together: under .NET Framework, a thread abort does not interrupt a finally, so cwd
            // never rises without h becoming true.
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref cwd);
                h = true;
            }

            // The message stored in the handle can change during this call.
            dqj(e);
        }
        catch (System.Exception ex)
        {
            var p = ex;

            // The increment always happens before dqj, so this test fails only if setting the
            // message threw.
            if (h)
            {
                ReleaseLoadFailure(e, p);
            }

            // The message is read back from the handle instead of using the default text, so the
            // exception names the phase that failed.
            ThrowModuleLoadExceptionWithInner(GetHandleErrorMessage((HandleRecord*)(e)), p);
        }
        catch
        {
            // Catches throws that do not derive from System.Exception and reports them with a null
            // inner exception.
            if (h)
            {
                ReleaseLoadFailure(e, null);
            }

            ThrowModuleLoadExceptionWithInner(GetHandleErrorMessage((HandleRecord*)(e)), (System.Exception)(null));
        }
    }

    /// <summary>
    /// The record's first 8 bytes hold a GCHandle value. Converting that value back to a GCHandle
    /// throws InvalidOperationException when the slot is zero. A target that is still null, as
    /// after AllocateHandle, gives a null string.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static string GetHandleErrorMessage(HandleRecord* e)
    {
        // Reads the raw slot as a 64-bit value, so the record layout relies on 8-byte pointers.
        var h = new System.IntPtr(*(long*)(e));
        System.Runtime.InteropServices.GCHandle p = (System.Runtime.InteropServices.GCHandle)(h);
        return (string)(p.Target);
    }

    /// <summary>
    /// Replaces the target of the record's GCHandle with t, which keeps the string alive until the
    /// next replacement or FreeHandle, and returns e for chaining.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static HandleRecord* SetHandleErrorMessage(HandleRecord* e, string t)
    {
        var h = new System.IntPtr(*(long*)(e));
        System.Runtime.InteropServices.GCHandle p = (System.Runtime.InteropServices.GCHandle)(h);
        // Setting Target changes the object the existing handle refers to. No new handle is
        // allocated, so the value in the slot stays the same.
        p.Target = t;
        return (e);
    }

    /// <summary>
    /// Frees the GCHandle, then writes 0 to the slot, so a later read fails clearly instead of
    /// using a freed handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void FreeHandle(HandleRecord* e)
    {
        var h = new System.IntPtr(*(long*)(e));
        System.Runtime.InteropServices.GCHandle p = (System.Runtime.InteropServices.GCHandle)(h);
        p.Free();
        *(long*)(e) = 0;
    }

    /// <summary>
    /// Creates a normal GCHandle with a null target and stores its value in the record's first 8
    /// bytes. The handle must be released with FreeHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static HandleRecord* AllocateHandle(HandleRecord* e)
    {
        // Alloc(null) gives a valid handle that has no target yet, so SetHandleErrorMessage can
        // fill it in later.
        System.IntPtr h = (System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *(long*)(e) = (long)h.ToPointer();
        return (e);
    }

    /// <summary>
    /// Registers dqx through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterCleanup19()
    {
        _atexit_m((delegate* <void>)&dqx);
    }

    /// <summary>
    /// Rebuilds a GCHandle from managedHandlePointer and returns it boxed as a ValueType, or null
    /// when no pointer is stored. GCHandle is a struct, so the caller gets a boxed copy of the
    /// handle, not its target.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static System.ValueType GetManagedHandleTarget()
    {
        if (managedHandlePointer != null)
        {
            var h = new System.IntPtr(managedHandlePointer);
            // FromIntPtr is never reached with a null pointer because of the check above, so the
            // zero-handle exception cannot come from here.
            return (System.ValueType)(System.Runtime.InteropServices.GCHandle.FromIntPtr(h));
        }

        return null;
    }

    /// <summary>
    /// Clears managedHandlePointer before handing value to drc, so the old raw pointer is dropped
    /// first.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void SetManagedHandleTarget(object value)
    {
        managedHandlePointer = null;
        drc(value);
    }

    /// <summary>
    /// Returns whether drd() returns an object. IncrementAtexitCount and the TryEnter and TryExit
    /// helpers use it to check that a lock object exists before using one.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasManagedHandle()
    {
        int h;

        if (drd() == null)
        {
            h = 0;
        }
        else
        {
            h = 1;
        }

        return h != 0;
    }

    /// <summary>
    /// Creates the managed object on first use and restarts the count at 0 in that case, then adds
    /// one. Two calls on a fresh state leave atexitRefCount at 2.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void IncrementAtexitCount()
    {
        // When the object is missing, a fresh one is stored and the count restarts, so an earlier
        // count is dropped rather than carried over.
        if (HasManagedHandle() == false)
        {
            SetManagedHandleTarget(new object());
            atexitRefCount = 0;
        }

        atexitRefCount = atexitRefCount + 1;
    }

    /// <summary>
    /// Subtracts one and calls dre() when the count reaches 0. A count of 1 becomes 0 and calls
    /// dre(); a count of 3 becomes 2 and does nothing else.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void DecrementAtexitCount()
    {
        atexitRefCount = atexitRefCount + -1;

        if (atexitRefCount == 0)
        {
            dre();
        }
    }

    /// <summary>
    /// Enters the monitor of the object drd() returns. ExitHandleLock must be called on the same
    /// thread to leave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterHandleLock()
    {
        System.Threading.Monitor.Enter(drd());
    }

    /// <summary>
    /// Exits the monitor of the drd() object. Called without a matching Enter on this thread,
    /// Monitor.Exit throws SynchronizationLockException.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitHandleLock()
    {
        System.Threading.Monitor.Exit(drd());
    }

    /// <summary>
    /// Enters the lock only when a handle object exists and reports whether it did, so the caller
    /// knows whether an exit is owed.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterHandleLock()
    {
        var h = false;

        if (HasManagedHandle())
        {
            EnterHandleLock();
            h = true;
        }

        return h;
    }

    /// <summary>
    /// Mirrors TryEnterHandleLock: exits only when a handle object exists and reports whether it
    /// did.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitHandleLock()
    {
        var h = false;

        if (HasManagedHandle())
        {
            ExitHandleLock();
            h = true;
        }

        return h;
    }

    /// <summary>
    /// Takes a reference through IncrementAtexitCount, then reports whether the object now exists.
    /// _initatexit_m and _initatexit_app_domain call it before building their lists.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool EnsureManagedHandle()
    {
        IncrementAtexitCount();
        return HasManagedHandle();
    }

    /// <summary>
    /// Gives back one reference taken by EnsureManagedHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ReleaseManagedHandle()
    {
        DecrementAtexitCount();
    }

    /// <summary>
    /// Builds an empty exit list: a 256-byte block holds 32 eight-byte function pointers. The
    /// encoded start goes into both cwx and cxb, and cwy gets the capacity 32. It returns 1 when
    /// built and 0 when no handle object exists.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
        bool h = true;
        var p = 0;

        // Comparing with the local h, which is true, is the same as testing the result directly.
        // The reference is taken even when this check fails.
        if (EnsureManagedHandle() == h)
        {
            // Marshal.AllocHGlobal throws OutOfMemoryException instead of returning zero, so the
            // block is valid when the next line runs.
            System.IntPtr e = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            // The stored start is the EncodePointer form, so it must pass through DecodePointer
            // before any entry is read or written.
            cwx = (delegate* <void>*)EncodePointer(e.ToPointer());
            // Start and end are equal, which is how an empty list is marked.
            cxb = cwx;
            // 32 entries times 8 bytes fills the 256-byte block exactly.
            cwy = 32;
            p = 1;
        }

        return p;
    }

    /// <summary>
    /// App-domain counterpart of _initatexit_m. It fills __onexitbegin_app_domain,
    /// __onexitend_app_domain and __exit_list_size_app_domain with an empty 32-entry list.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static int _initatexit_app_domain()
    {
        bool h = true;

        if (EnsureManagedHandle() == h)
        {
            System.IntPtr e = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate* <void>*)EncodePointer(e.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }

        // Returns 1 whether or not the list was built, unlike _initatexit_m, which returns 0 when
        // EnsureManagedHandle reports no object.
        return 1;
    }

    /// <summary>
    /// Returns the handle of the module that defines b.ThisModule. ResolveMethodPointer resolves
    /// tokens against that module.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetModuleHandle()
    {
        System.ModuleHandle h;
        h = typeof(b.ThisModule).Module.ModuleHandle;
        return h;
    }

    /// <summary>
    /// Treats the value of methodToken as a 32-bit metadata token in this module, resolves it to a
    /// method, and returns that method's native entry point as a callable function pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static delegate* <void*> ResolveMethodPointer(delegate* <void*> methodToken)
    {
        System.IntPtr e;
        System.RuntimeMethodHandle h;
        System.ModuleHandle p = GetModuleHandle();
        // The cast keeps only the low 32 bits of the pointer value. ResolveMethodHandle throws if
        // those bits do not name a method of this module.
        h = p.ResolveMethodHandle((int)(methodToken));
        // GetFunctionPointer gives the method's native code address, so the result can be called
        // directly.
        e = h.GetFunctionPointer();
        return ((delegate* <void*>)(e.ToPointer()));
    }

    #endregion
}

#pragma warning restore 436
