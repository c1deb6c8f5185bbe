/*
 * Bridges managed code to a native library through unmanaged imports, and runs the module's load
 * and unload bookkeeping around those calls. Initialize increments a domain count and keeps a
 * failure message in a GC handle stored at the LanguageSupport pointer. It then goes through
 * InitializeAppDomain, which sets the default-domain flags and registers ModuleExitHandler. That
 * handler, or Cleanup on a failed load, drops the count and runs the exit lists, and it tears down
 * process state when the count reaches zero. Exit lists are blocks of encoded function pointers
 * that the _initatexit methods allocate, _atexit_m_appdomain appends to and RunExitList drains in
 * reverse. A reference-counted lock object, a facet list freed at exit, raw-offset helpers for
 * small native structures and bit tests on 32-bit flag words complete the class, and all of it
 * shares static fields marked FixedAddressValueType.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

/// <summary>
/// Every member is static, so the class has no instance state; the native structures it handles are
/// reached only through raw pointers and fixed byte offsets.
/// </summary>
class Module1
{
    /// <summary>
    /// Unlike the imports below, this one and __security_init_cookie carry no DllImport attribute,
    /// only the Unmanaged and PreserveSig implementation flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();
    /// <summary>
    /// Each DllImport here binds to the same native library with SetLastError set, so
    /// Marshal.GetLastWin32Error after a call returns the error code the native side left; the
    /// declared calling convention must match each export, Cdecl for most runtime helpers and
    /// StdCall for Sleep.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void Sleep([In] uint p0);
    /// <summary>
    /// Initialize calls this overload in both of its catch blocks, with the message read back from
    /// the handle and either the caught exception or null when the thrown object was not an
    /// Exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0, Exception p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void InitializeNative();

    /// <summary>
    /// Cleanup calls this when teardown itself fails, passing the original load failure first and
    /// the teardown failure second.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);
    /// <summary>
    /// InitializeUninitializer passes ModuleExitHandler here; that handler later runs the
    /// app-domain exit list and, for the last domain, the process teardown.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void RegisterModuleUninitializer(EventHandler p0);
    /// <summary>
    /// Called only from UninitializeDefaultDomain, and only while nativeStartupOwned is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// ThisCall imports take the object pointer as their first argument; DestroyFacNode passes the
    /// facet stored at byte 4 of a node and deletes the pointer this returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern std.locale.facet* ReleaseFacet([In] std.locale.facet* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern std.basic_string* CopyString([Out] std.basic_string* p0, [In] std.basic_string* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void DestroyString([In] std.basic_string* p0);
    /// <summary>
    /// LogicErrorWhat and RuntimeErrorWhat call this on the string member found at byte 12 of an
    /// exception object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern sbyte* GetStringChars([In] std.basic_string* p0);
    /// <summary>
    /// RegisterFacet allocates its 8-byte list nodes here, and DeleteFacNode frees them with
    /// delete; the two-argument overload further down allocates nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* @new([In] uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void delete([In] void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void FreeBlock([In] void* p0);
    /// <summary>
    /// _Fac_tidy_m takes lock number 0 here and releases it with UnlockCrt in a finally block, and
    /// only when the lock was taken.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void LockCrt([In] int p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void UnlockCrt([In] int p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern std.exception* CopyException([Out] std.exception* p0, [In] std.exception* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void DestroyException([In] std.exception* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void abort();
    /// <summary>
    /// Exit-list begin and end pointers and every stored entry pass through _encode_pointer when
    /// written and _decode_pointer when read, so a raw pointer must never be stored in those
    /// fields.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* _encode_pointer([In] void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* _decode_pointer([In] void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* _encoded_null();
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int __FrameUnwindFilter([In] _EXCEPTION_POINTERS* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern std.ds* CopyDs([Out] std.ds* p0, [In] std.ds* p1);
    /// <summary>
    /// Bool results and bool arguments of these imports are marshaled as one byte (U1) instead of
    /// the default four-byte form, so the native side must use a one-byte boolean.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool autoWait();
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int __CxxDetectRethrow(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void qfree([In] void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void __CxxUnregisterExceptionObject([In] void* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int __CxxExceptionFilter([In] void* p0, [In] void* p1, int p2, [In] void* p3);
    /// <summary>
    /// CopyDn asks for count * 4 bytes here, so copying 3 elements requests 12 bytes; ClearDn and
    /// ClearDp give the block back through qfree.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* qalloc_or_throw([In] uint p0);
    /// <summary>
    /// AssignIdcValue writes the first byte of the target before it hands both pointers to this
    /// import.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void VarAssign([Out] idc_value_t* p0, [In] idc_value_t* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int __CxxRegisterExceptionObject([In] void* p0, [In] void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern sbyte* GetExceptionMessage([In] std.exception* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern sbyte* areacb_t_get_area_cmt([In] areacb_t* p0, [In] area_t* p1, [MarshalAs(UnmanagedType.U1)] bool p2);
    /// <summary>
    /// Addresses in these imports are 32-bit uint values, which matches the int-sized fields that
    /// ConstructArea and ConstructNetnode write.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern int analyze_area(uint p0, uint p1);
    /// <summary>
    /// Buffer-filling imports such as this one take a caller-owned sbyte buffer and its size as
    /// separate arguments; the caller allocates and frees the buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern sbyte* get_func_name(uint p0, sbyte* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void del_dref(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern struc_t* get_struc(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern func_t* get_next_func(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern int del_cref(uint p0, uint p1, [MarshalAs(UnmanagedType.U1)] bool p2);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_next_cref_from(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_struc_idx(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern int func_setstart(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool del_func(uint p0);
    /// <summary>
    /// The named ConstructNetnode overload calls this with the node pointer and discards the bool
    /// it returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool netnode_check(netnode* p0, sbyte* p1, uint p2, [MarshalAs(UnmanagedType.U1)] bool p3);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool add_func(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool set_cmt(uint p0, sbyte* p1, [MarshalAs(UnmanagedType.U1)] bool p2);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool add_dref(uint p0, uint p1, dref_t p2);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool areacb_t_set_area_cmt([In] areacb_t* p0, [In] area_t* p1, [In] sbyte* p2, [MarshalAs(UnmanagedType.U1)] bool p3);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern func_t* get_func(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool make_ascii_string(uint p0, uint p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_struc_qty();
    /// <summary>
    /// NetnodeName reads the id from the first four bytes of a node and passes it here, not the
    /// node pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int netnode_name(uint p0, sbyte* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_first_struc_idx();
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint get_operand_immvals(uint p0, int p1, [Out] uint* p2);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_func_qty();
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_first_dref_to(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int netnode_supstr(uint p0, uint p1, sbyte* p2, uint p3, sbyte p4);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool add_func_ex([In] func_t* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool get_ascii_contents(uint p0, uint p1, int p2, sbyte* p3, uint p4);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void reanalyze_function([In] func_t* p0, uint p1, uint p2, [MarshalAs(UnmanagedType.U1)] bool p3);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool func_setend(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern void setFlags(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_next_dref_from(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int get_cmt(uint p0, [MarshalAs(UnmanagedType.U1)] bool p1, sbyte* p2, uint p3);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern func_t* getn_func(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_struc_by_idx(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool areacb_t_update([In] areacb_t* p0, [In] area_t* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_first_cref_from(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_first_dref_from(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int get_true_segm_name([In] segment_t* p0, sbyte* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_max_ascii_length(uint p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern int create_insn(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_last_struc_idx();
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern func_t* get_prev_func(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_next_cref_to(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_next_struc_idx(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_next_dref_to(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern int get_func_num(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool add_cref(uint p0, uint p1, cref_t p2);
    /// <summary>
    /// getFlags calls this with 0 as the second argument, and the flag predicates below test the
    /// word it returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_flags_ex(uint p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern area_t* areacb_t_get_area([In] areacb_t* p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool get_func_limits([In] func_t* p0, area_t* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public static extern uint get_first_cref_to(uint p0);
    /// <summary>
    /// msg, info and warning each declare a single byte-string pointer with Cdecl, so the text must
    /// be complete when passed; no extra arguments are marshaled.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int msg([In] sbyte* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void info([In] sbyte* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void warning([In] sbyte* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool jumpto(uint p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern sbyte* get_func_cmt([In] func_t* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool set_func_cmt([In] func_t* p0, [In] sbyte* p1, [MarshalAs(UnmanagedType.U1)] bool p2);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void del_func_cmt([In] func_t* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool update_func([In] func_t* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("ida", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern uint get_struc_id([In] sbyte* p0);
	/// <summary>
	/// __native_dllmain_reason starts at 4294967295 (uint.MaxValue), and any other value, including
	/// 0 and 1, makes this true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInDllMain()
	{
		int ret;
		if (__native_dllmain_reason == 4294967295U)
		{
			ret = 0;
		}
		else
		{
			ret = 1;
		}


		return ret != 0;
	}

	/// <summary>
	/// True only for reason 1; both the start value 4294967295 and reason 0 give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInProcessAttach()
	{
		return __native_dllmain_reason == 1U;
	}

	/// <summary>
	/// True only for reason 0, so it stays false until the field is first set, because the field
	/// starts at 4294967295, not 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInProcessDetach()
	{
		return __native_dllmain_reason == 0U;
	}

	/// <summary>
	/// Same test as IsInDllMain, applied to __native_vcclrit_reason.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInVcclrit()
	{

		int ret;

		if (__native_vcclrit_reason == 4294967295U)
		{
			ret = 0;
		}
		else
		{
			ret = 1;
		}

	return ret != 0;
	}

	/// <summary>
	/// Combines both reason fields. Example: dllmain 1 with vcclrit unset reaches the last test and
	/// gives false, while dllmain 2 with vcclrit unset gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		int ret;

		if (__native_dllmain_reason == 4294967295U)
		{
			ret = 0;
		}
		else
		{
			ret = 1;
		}

		// An unset dllmain reason ends the check here with true.
		if (ret == 0)
		{
			return true;
		}

		if (__native_vcclrit_reason == 4294967295U)
		{
			ret = 0;
		}
		else
		{
			ret = 1;
		}

		// A set vcclrit reason gives true, whatever the dllmain reason is.
		if (ret != 0)
		{
			return true;
		}

		// Only here does the exact value matter: dllmain reasons 0 and 1 give false, and any other
		// set value gives true.
		if (__native_dllmain_reason != 1U && __native_dllmain_reason != 0U)
		{
			ret = 1;
		}
		else
		{
			ret = 0;
		}

		return ret != 0;
		
	}

	/// <summary>
	/// Ignores its cookie argument and returns 0 on every call.
	/// </summary>
	internal unsafe static int DoNothing(void* cookie)
	{
		GC.KeepAlive(Int32.MaxValue);
		return 0;
	}

	/// <summary>
	/// Whether per-process and native initializers exist; this build has none.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPerProcessInitializers()
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasNativeInitializers()
	{
		return false;
	}

	/// <summary>
	/// Both Has* methods return false, so both halves of the condition are false and this returns
	/// false whatever the flags and startup state hold.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int ret;
		// Because && binds tighter than ||, the startup-state check applies only to the native
		// branch. The per-process branch needs initialization whatever that state is.
		if (HasPerProcessInitializers() && perProcessInitialized == false || HasNativeInitializers() && nativeInitialized == false && (int)__native_startup_state == 0)
		{
			ret = 1;
		}
		else
		{
			ret = 0;
		}
		return ret != 0;
	}

	/// <summary>
	/// InitializeDefaultDomain sets this flag; UninitializeDefaultDomain clears the other two flags
	/// but leaves this one set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsUninitialization()
	{
		return defaultDomainEntered;
	}

	/// <summary>
	/// Each Reset method writes zero or false to one field with no locking, and none of them undoes
	/// the work that field recorded.
	/// </summary>
	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetVtablesState()
	{
		vtablesState = ((c.Progress.State)0);
	}

	internal static void ResetNativeState()
	{
		nativeState = ((c.Progress.State)0);
	}
	internal static void ResetPerProcessState()
	{
		perProcessState = ((c.Progress.State)0);
	}

	internal static void ResetPerAppDomainState()
	{
		perAppDomainState = ((c.Progress.State)0);
	}

	/// <summary>
	/// The stored message is replaced first, so if a later step fails, Initialize reads this
	/// default-domain text back from the handle.
	/// </summary>
	internal unsafe static void InitializeDefaultAppDomain(c.LanguageSupport* this_ptr)
	{
		SetHandleTarget((gcroot*)this_ptr, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultDomain();
	}

	internal static void InitializeDefaultDomain()
	{
		// With no initializers to run, the per-process and native parts count as initialized.
		perProcessInitialized = true;
		nativeInitialized = true;
		defaultDomainEntered = true;
	}

	/// <summary>
	/// Same pattern: the message is swapped before registration, so a registration failure is
	/// reported with the unload-event text.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(c.LanguageSupport* this_ptr)
	{
		SetHandleTarget((gcroot*)this_ptr, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(ModuleExitHandler));
	}

	/// <summary>
	/// Runs only the app-domain exit list; process-wide teardown is left to UninitializeProcess.
	/// </summary>
	internal static void UninitializeAppDomain()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Drains the list that _initatexit_app_domain created and _atexit_m_appdomain fills.
	/// </summary>
	internal unsafe static void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
	}

	/// <summary>
	/// Drains the process list that _initatexit_m created.
	/// </summary>
	internal unsafe static void _exit_callback()
	{
		RunExitList(ref __onexitbegin_m, ref __onexitend_m);
	}

	/// <summary>
	/// Calls the encoded entries from the last to the first, then frees the list.
	/// </summary>
	internal unsafe static void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end)
	{
		// A begin that was never set, or that an earlier run cleared below, makes a second call do
		// nothing.
		if (begin == null)
		{
			return;
		}

		delegate*<void>* first = (delegate*<void>*)_decode_pointer(begin);
		delegate*<void>* last = (delegate*<void>*)_decode_pointer(end);
		// end points one past the last entry, so the pre-decrement starts at the final entry and
		// runs the entries newest first. Example: entries at first, first+1 and first+2 with end
		// at first+3 run as +2, +1, +0; when begin equals end the body never runs.
		while (--last >= first)
		{
			((delegate*<void>)_decode_pointer(*last))();
		}

		// The block came from Marshal.AllocHGlobal in an _initatexit method, so it is freed with
		// the matching FreeHGlobal. Clearing both refs makes later runs return at once and later
		// _atexit_m_appdomain calls return -1.
		Marshal.FreeHGlobal((IntPtr)first);
		begin = null;
		end = null;
	}

	internal unsafe static int UninitializeDefaultDomain(void* cookie)
	{
		// The exit callbacks run before the flags are reset. _cexit and the startup-state reset
		// happen only when nativeStartupOwned was set, and it is then cleared so a second call
		// skips them.
		_exit_callback();

		perProcessInitialized = false;
		if (nativeStartupOwned)
		{
			_cexit();
			__native_startup_state = ((__enative_startup_state)0);
			nativeStartupOwned = false;
		}
			
		nativeInitialized = false;
		return 0;
	}

	/// <summary>
	/// Passes a null cookie, which UninitializeDefaultDomain never reads.
	/// </summary>
	internal unsafe static void UninitializeProcess()
	{
		UninitializeDefaultDomain(null);
	}

	/// <summary>
	/// The reliability contract and PrePrepareMethod mark this handler for preparation as a
	/// constrained execution region, so it is ready to run during unload.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), PrePrepareMethod]
	internal static void ModuleExitHandler(object source, EventArgs arguments)
	{
		// A domain where InitializeAppDomain did not finish keeps initialized at 0 and skips all
		// teardown here.
		if (initialized != 0)
		{
			// Interlocked.Exchange writes 1 and returns the old value, so only the first unload
			// event in a domain gets through, and any later one sees 1 and does nothing.
			if (Interlocked.Exchange(ref uninitialized, 1) == 0)
			{
				// The counter is decremented before the app-domain callbacks run. The process-wide
				// teardown through UninitializeProcess runs only when this was the last user, that is,
				// when domainCount reached zero.
				bool flag = Interlocked.Decrement(ref domainCount) == 0;
				_app_exit_callback();
				if (flag)
				{
					UninitializeProcess();
				}
			}
	
		}
		
	}

	[DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Cleanup(c.LanguageSupport* this_ptr, Exception innerException)
	{

		try
		{
			// This mirrors ModuleExitHandler. The count taken in Initialize is dropped, and
			// UninitializeProcess runs only when it reaches zero.
			bool flag = Interlocked.Decrement(ref domainCount) == 0;
			UninitializeAppDomain();

			if (flag)
			{
				UninitializeProcess();
			}
		
		}
		catch (Exception ex)
		{
			// A failure during teardown becomes a nested load exception that carries the original
			// error as well, so the caller sees both.
			ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			// Reached for thrown objects that are not Exception, so no teardown error is passed
			// on.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Only the default domain runs the per-process setup, but every domain registers the exit
	/// handler. initialized is set last, so ModuleExitHandler does nothing in a domain where an
	/// earlier step threw.
	/// </summary>
	internal unsafe static void InitializeAppDomain(c.LanguageSupport* this_ptr)
	{
		isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
		if (isDefaultDomain)
		{
			InitializeDefaultAppDomain(this_ptr);
		}

		InitializeUninitializer(this_ptr);
		initialized = 1;
	}

	[DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Initialize(c.LanguageSupport* this_ptr)
	{
		// This records whether domainCount was incremented, so that Cleanup decrements it only when
		// the increment really happened.
		bool ready = false;

		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleTarget((gcroot*)this_ptr, "The C++ module failed to load.\n");

			// The work sits in the finally of an empty try because the runtime does not break into
			// a finally block with a thread abort, so the increment and the ready flag are set
			// together or not at all.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref domainCount);
				ready = true;
			}

			// Any exception from here on finds ready set, so Cleanup runs before the failure is
			// rethrown as a module load exception.
			InitializeAppDomain(this_ptr);
		}
		catch (Exception ex)
		{
			if (ready)
			{
				Cleanup(this_ptr, ex);
			}
			// GetHandleTarget returns the message stored last, so the reported text names the step
			// that was running when the failure happened.
			ThrowModuleLoadException(GetHandleTarget((gcroot*)this_ptr), ex);
		}
		catch
		{
			if (ready)
			{
				Cleanup(this_ptr, null);
			}
			ThrowModuleLoadException(GetHandleTarget((gcroot*)this_ptr), (Exception)null);
		}
	}

	/// <summary>
	/// Must run before Initialize, because every SetHandleTarget and GetHandleTarget call reads the
	/// handle this stores in the first four bytes of the LanguageSupport object.
	/// </summary>
	internal unsafe static c.LanguageSupport* ConstructLanguageSupport(c.LanguageSupport* this_ptr)
	{
		AllocHandle((gcroot*)this_ptr);
		return this_ptr;
	}

	/// <summary>
	/// Frees the handle that ConstructLanguageSupport allocated; the stored message goes with it.
	/// </summary>
	internal unsafe static void DestroyLanguageSupport(c.LanguageSupport* this_ptr)
	{
		FreeHandle((gcroot*)this_ptr);
	}

	[DebuggerStepThrough]
	internal unsafe static gcroot* AllocHandle(gcroot* pMeta)
	{
		// The handle starts with a null target and is stored as an int in the first four bytes of
		// pMeta; the other handle helpers rebuild the GCHandle from those four bytes.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)pMeta = (int)value.ToPointer();
		return pMeta;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(gcroot* pMeta)
	{

		// After Free the slot is set to 0, and turning a zero IntPtr back into a GCHandle throws,
		// so the other handle helpers cannot be used on a freed slot.
		IntPtr value = new IntPtr(*(int*)pMeta);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)pMeta = 0;
	}

	/// <summary>
	/// Changes the target in place: the handle value in pMeta stays the same and only the string it
	/// points to changes.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static gcroot* SetHandleTarget(gcroot* pMeta, string expression)
	{
		IntPtr value = new IntPtr(*(int*)pMeta);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = expression;

		return pMeta;
	}

	/// <summary>
	/// Casts the target to string; every target this class stores is either the initial null or a
	/// message string.
	/// </summary>
	internal unsafe static string GetHandleTarget(gcroot* pMeta)
	{
		IntPtr value = new IntPtr(*(int*)pMeta);
		GCHandle gCHandle = (GCHandle)value;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Returns the target without copying anything from rhs.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Container_base_aux* AssignContainerBase(std._Container_base_aux* o, std._Container_base_aux* rhs)
	{
		return o;
	}

	/// <summary>
	/// Both what helpers read the message string at byte 12 of the exception object, so both
	/// layouts must keep it at that offset.
	/// </summary>
	internal unsafe static sbyte* LogicErrorWhat(std.logic_error* this_ptr)
	{
		return GetStringChars((std.basic_string*)((byte*)this_ptr + 12));
	}

	internal unsafe static sbyte* RuntimeErrorWhat(std.runtime_error* this_ptr)
	{
		return GetStringChars((std.basic_string*)((byte*)this_ptr + 12));
	}

	/// <summary>
	/// Returns -1 when the list was never set up or is full. With the capacity of 32 set by
	/// _initatexit_app_domain, end - begin reaches 32 after 32 entries, so the 33rd registration is
	/// refused.
	/// </summary>
	internal unsafe static int _atexit_m_appdomain(delegate*<void> pf)
	{
		delegate*<void>* begin = (delegate*<void>*)_decode_pointer(__onexitbegin_app_domain);
		delegate*<void>* end = (delegate*<void>*)_decode_pointer(__onexitend_app_domain);
		if (begin == null || end - begin >= __exit_list_size_app_domain)
		{
			return -1;
		}

		*end = (delegate*<void>)_encode_pointer(pf);
		// end is advanced only after the entry is written, so the new slot already holds its
		// encoded pointer before the list counts it.
		__onexitend_app_domain = (delegate*<void>*)_encode_pointer(end + 1);
		return 0;
	}

	/// <summary>
	/// A refused registration ends the process through abort instead of returning an error, so
	/// callers such as RegisterFacet do not check a result.
	/// </summary>
	internal unsafe static void _AtModuleExit_m(delegate*<void> pf)
	{
		if (_atexit_m_appdomain(pf) != 0)
		{
			abort();
		}
	}

	/// <summary>
	/// Node layout of the facet list: next pointer at byte 0 and facet pointer at byte 4, 8 bytes
	/// in all, which is the size RegisterFacet allocates.
	/// </summary>
	internal unsafe static std._Fac_node* ConstructFacNode(std._Fac_node* this_ptr, std._Fac_node* _Nextarg, std.locale.facet* _Facptrarg)
	{
		*(std._Fac_node**)this_ptr = _Nextarg;
		*(std.locale.facet**)((byte*)this_ptr + 4) = _Facptrarg;
		return this_ptr;
	}

	/// <summary>
	/// RegisterFacet puts this on the app-domain exit list when the first facet arrives; it empties
	/// the whole list while holding CRT lock 0.
	/// </summary>
	internal unsafe static void _Fac_tidy_m()
	{
		std._Fac_node* x = null;
		int lockNumber = 0;
		bool flag = false;

		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// Same empty-try pattern as Initialize: taking the lock and setting flag cannot be
			// split by an abort, so the finally below unlocks only a lock that was taken.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				LockCrt(lockNumber);
				flag = true;
			}

			// Each node is unlinked before it is deleted, so facetList always points to the nodes
			// still left; the argument 1 frees the node memory as well as its facet.
			while (facetList != null)
			{
				x = facetList;
				facetList = *(std._Fac_node**)facetList;
				DeleteFacNode(x, 1u);
			}
		}
		finally
		{
			if (flag)
			{
				UnlockCrt(lockNumber);
			}

		}
	}

	internal unsafe static void* DeleteFacNode(std._Fac_node* this_ptr, uint flags)
	{

		DestroyFacNode(this_ptr);
		// Only bit 0 of the argument decides whether the memory is freed. The destructor through
		// DestroyFacNode runs either way.
		if ((flags & 1U) != 0U)
		{
			delete((void*)this_ptr);
		}

		return this_ptr;
	}

	/// <summary>
	/// Deletes the pointer that ReleaseFacet returns, not the facet pointer stored in the node.
	/// </summary>
	internal unsafe static void DestroyFacNode(std._Fac_node* this_ptr)
	{
		delete(ReleaseFacet(*(std.locale.facet**)((byte*)this_ptr + 4)));
	}

	internal unsafe static void RegisterFacet(std.locale.facet* x)
	{
		// The tidy routine is registered only when the list is empty, so it is added once per fill
		// of the list, and again after _Fac_tidy_m has emptied it.
		if (facetList == null)
		{
			_AtModuleExit_m((delegate*<void>)(&_Fac_tidy_m));
		}

		// New nodes are pushed at the head, so _Fac_tidy_m deletes facets newest first.
		std._Fac_node* ptr = (std._Fac_node*)@new(8u);
		std._Fac_node* ptr2;

		bool flag = false;

		try
		{
			// If allocation returned null, the list head becomes null. Any nodes already in the
			// list are then no longer reachable from facetList.
			if (ptr != null)
			{
				*(std._Fac_node**)ptr = facetList;

				*(std.locale.facet**)((byte*)ptr + 4) = x;
				ptr2 = ptr;
				flag = true;
			}
			else
			{
				ptr2 = null;
				flag = true;
			}

		}
		finally
		{
			// flag stays false only when an exception leaves the try early; the node is then
			// deleted before the exception goes on.
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
		facetList = ptr2;
	}

	/// <summary>
	/// Returns the target without copying anything from rhs.
	/// </summary>
	[SpecialName]
	internal unsafe static std.bb* AssignBb(std.bb* o, std.bb* rhs)
	{
		return o;
	}


	/// <summary>
	/// Returns the GCHandle boxed as ValueType so that null can stand for "no lock object"; callers
	/// unbox it with a cast.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static System.ValueType GetLockHandle()
	{
		if(lockHandle != null)
		{
			IntPtr iptr = new IntPtr(lockHandle);

			return (System.ValueType)GCHandle.FromIntPtr(iptr);
		}

		return null;
	}

	[DebuggerStepThrough]
	internal unsafe static void SetLockObject(object value)
	{
		// lockHandle is cleared before AllocLockHandle stores the new object, so GetLockHandle
		// returns null until AllocLockHandle sets it.
		lockHandle = null;

		AllocLockHandle(value);
	}

	/// <summary>
	/// Stores the handle in its IntPtr form; GetLockHandle turns that value back into a handle with
	/// GCHandle.FromIntPtr.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void AllocLockHandle(object value)
	{
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	/// <summary>
	/// Null when no handle is stored, otherwise the object the handle keeps alive.
	/// </summary>
	[DebuggerStepThrough]
	internal static object GetLockObject()
	{
		System.ValueType handle = GetLockHandle();
		return (handle == null) ? null : ((GCHandle)handle).Target;
	}

	/// <summary>
	/// Precondition: a handle is stored. RemoveLockRef and ReleaseLockRef call this only when the
	/// count returns to 0.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeLockHandle()
	{
		((GCHandle)GetLockHandle()).Free();
		lockHandle = null;
	}

	/// <summary>
	/// True from the moment AddLockRef or SetLockObject stores a non-null object until
	/// FreeLockHandle clears lockHandle.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		return GetLockObject() != null;
	}

	[DebuggerStepThrough]
	internal unsafe static void AddLockRef()
	{
		// On first use this creates the lock object and resets the count, and the count then rises
		// to 1. Each AddLockRef must be matched by one RemoveLockRef or ReleaseLockRef, because
		// FreeLockHandle runs only when the count returns to exactly 0.
		if (IsLockInitialized() == false)
		{
			object value = new object();

			lockHandle = null;

			AllocLockHandle(value);
			lockRefCount = 0;
		}

		lockRefCount = lockRefCount + 1;
	}

	[DebuggerStepThrough]
	internal static void RemoveLockRef()
	{
		// This matches AddLockRef. Calling it more times than AddLockRef drives the count below
		// zero, and FreeLockHandle then never runs again.
		lockRefCount = lockRefCount - 1;
		if (lockRefCount == 0)
		{
			FreeLockHandle();
		}
	}

	/// <summary>
	/// Unlike TryEnterLock, EnterLock and ExitLock do not check IsLockInitialized first;
	/// Monitor.Enter and Monitor.Exit throw ArgumentNullException when no lock object exists.
	/// </summary>
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(GetLockObject());
	}

	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(GetLockObject());
	}

	/// <summary>
	/// Returns false at once when no lock object exists; otherwise it blocks until the monitor is
	/// free and returns true.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result;
		if (IsLockInitialized())
		{
			Monitor.Enter(GetLockObject());
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Exits only when a lock object exists; Monitor.Exit still throws SynchronizationLockException
	/// if the calling thread does not hold the monitor.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result;
		if (IsLockInitialized())
		{
			Monitor.Exit(GetLockObject());
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Counts a reference, then reports whether the lock object exists; AddLockRef creates it when
	/// missing, so this returns true and the _initatexit methods take their setup branch.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AcquireLockRef()
	{
		AddLockRef();
		return IsLockInitialized();
	}

	/// <summary>
	/// Same steps as RemoveLockRef: decrement, and free the handle only when the count is exactly
	/// 0.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReleaseLockRef()
	{
		lockRefCount = lockRefCount - 1;
		if (lockRefCount == 0)
		{
			FreeLockHandle();
		}
	}

	/// <summary>
	/// Allocates 128 bytes for the process exit list and records a capacity of 32 entries. begin
	/// and end start equal, so the list starts empty, and 1 is returned when the setup ran. The
	/// lock reference taken here is not released in this method.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (AcquireLockRef() == flag)
		{
			IntPtr value = Marshal.AllocHGlobal(128);
			__onexitbegin_m = (delegate*<void>*)_encode_pointer(value.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the app-domain list that _atexit_m_appdomain appends to; unlike
	/// _initatexit_m, this returns 1 whether or not the setup branch ran.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (AcquireLockRef() == flag)
		{
			IntPtr value = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(value.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Tokens passed to ResolveFunctionPointer are resolved in this module, the one that holds
	/// c.ThisModule.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(c.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The argument carries a method metadata token: its value is cast to int, resolved in this
	/// module, and the method's native entry point is returned as a function pointer.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
	/// <summary>
	/// Placement form: it allocates nothing and ignores size, and it returns _Where, so
	/// construction happens in memory the caller already owns.
	/// </summary>
	internal unsafe static void* @new(uint size, void* _Where)
	{

		return _Where;
	}
	/// <summary>
	/// Treats cy as dp and copies it through AssignDp, so cy must start with the same three int
	/// fields.
	/// </summary>
	[SpecialName]
	internal unsafe static cy* AssignCy(cy* o, cy* rhs)
	{
		AssignDp((dp*)o, (dp*)rhs);

		return o;
	}
	/// <summary>
	/// The first byte of the target is set to 2 before VarAssign copies rhs into it.
	/// </summary>
	[SpecialName]
	internal unsafe static idc_value_t* AssignIdcValue(idc_value_t* o, idc_value_t* rhs)
	{
		*(sbyte*)o = 2;
		VarAssign(o, rhs);
		return o;
	}
	/// <summary>
	/// Pointer, count and capacity are zeroed first; CopyDn returns early on an empty rhs without
	/// writing, so that case leaves o empty.
	/// </summary>
	[SpecialName]
	internal unsafe static dn* AssignDn(dn* o, dn* rhs)
	{
		*(int*)o = 0;

		*(int*)((byte*)o + 4) = 0;

		*(int*)((byte*)o + 8) = 0;

		CopyDn(o, rhs);
		return o;
	}

	internal unsafe static void CopyDn(dn* o, dn* rhs)
	{
		// Copies the 4-byte elements into a new buffer; the count and capacity sit at offsets 4
		// and 8, where TruncateDn and ClearDn read them.
		int count = *(int*)((byte*)rhs + 4);
		// With a count of 0 nothing is written, and the target keeps what AssignDn or AssignDp
		// zeroed.
		if (count == 0)
		{
			return;
		}

		// Example: a count of 5 asks for 20 bytes, and the capacity is later set equal to the
		// count, so the new buffer is exactly full.
		int* buffer = (int*)qalloc_or_throw((uint)(count * 4));
		for (int i = 0; i < count; i++)
		{
			// The source buffer pointer is read again from the first four bytes of rhs on each
			// pass.
			buffer[i] = ((int*)(*(int*)rhs))[i];
		}

		*(int*)o = (int)buffer;
		*(int*)((byte*)o + 4) = count;
		*(int*)((byte*)o + 8) = count;
	}
	/// <summary>
	/// The elements are plain ints, so destroying a dn only means freeing the buffer.
	/// </summary>
	internal unsafe static void DestroyDn(dn* this_ptr)
	{
		ClearDn(this_ptr);
	}
	/// <summary>
	/// A zero buffer pointer makes this do nothing, so a second clear is harmless. Otherwise the
	/// pointer is saved, TruncateDn sets the count to 0, the block is freed, and the pointer and
	/// capacity are zeroed.
	/// </summary>
	internal unsafe static void ClearDn(dn* this_ptr)
	{
		if (*(int*)this_ptr != 0)
		{
			int num = *(int*)this_ptr;
			TruncateDn(this_ptr);
			qfree((void*)num);
			*(int*)this_ptr = 0;
			*(int*)((byte*)this_ptr + 8) = 0;
		}
	}
	/// <summary>
	/// dp has the same layout as dn; CopyDp reuses CopyDn through a cast.
	/// </summary>
	[SpecialName]
	internal unsafe static dp* AssignDp(dp* o, dp* rhs)
	{
		*(int*)o = 0;

		*(int*)((byte*)o + 4) = 0;

		*(int*)((byte*)o + 8) = 0;

		CopyDp(o, rhs);
		return o;
	}

	internal unsafe static void CopyDp(dp* o, dp* rhs)
	{
		CopyDn((dn*)o, (dn*)rhs);
	}
	internal unsafe static void DestroyDp(dp* this_ptr)
	{
		ClearDp(this_ptr);
	}
	/// <summary>
	/// Lowers the count at byte 4 one step at a time until it is 0, and leaves the buffer and
	/// capacity untouched. Example: a count of 3 takes three passes.
	/// </summary>
	internal unsafe static void TruncateDn(dn* this_ptr)
	{
		while ((uint)(*(int*)((byte*)this_ptr + 4)) > 0u)
		{
			*(int*)((byte*)this_ptr + 4) = *(int*)((byte*)this_ptr + 4) - 1;
		}
	}
	/// <summary>
	/// Same steps as ClearDn, using TruncateDp for the count.
	/// </summary>
	internal unsafe static void ClearDp(dp* this_ptr)
	{
		if (*(int*)this_ptr != 0)
		{
			int num = *(int*)this_ptr;
			TruncateDp(this_ptr);
			qfree((void*)num);
			*(int*)this_ptr = 0;
			*(int*)((byte*)this_ptr + 8) = 0;
		}
	}
	internal unsafe static void TruncateDp(dp* this_ptr)
	{
		while ((uint)(*(int*)((byte*)this_ptr + 4)) > 0u)
		{
			*(int*)((byte*)this_ptr + 4) = *(int*)((byte*)this_ptr + 4) - 1;
		}
	}

	/// <summary>
	/// Writes ea1 at byte 0 and ea2 at byte 4; the area helpers below hand such area_t pointers
	/// straight to the native imports.
	/// </summary>
	internal unsafe static area_t* ConstructArea(area_t* this_ptr, uint ea1, uint ea2)
	{
		*(int*)this_ptr = (int)ea1;
		*(int*)((byte*)this_ptr + 4) = (int)ea2;
		return this_ptr;
	}
	/// <summary>
	/// UpdateArea, GetArea, SetAreaComment and GetAreaComment pass their arguments unchanged to the
	/// matching areacb_t imports and return the native result as it is.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UpdateArea(areacb_t* this_ptr, area_t* info)
	{
		bool result = areacb_t_update(this_ptr, info);
		return result;
	}
	internal unsafe static area_t* GetArea(areacb_t* this_ptr, uint ea)
	{
		area_t* result = areacb_t_get_area(this_ptr, ea);
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetAreaComment(areacb_t* this_ptr, area_t* a, sbyte* cmt, [MarshalAs(UnmanagedType.U1)] bool repeatable)
	{
		bool result = areacb_t_set_area_cmt(this_ptr, a, cmt, repeatable);
		return result;
	}
	internal unsafe static sbyte* GetAreaComment(areacb_t* this_ptr, area_t* a, [MarshalAs(UnmanagedType.U1)] bool repeatable)
	{
		sbyte* result = areacb_t_get_area_cmt(this_ptr, a, repeatable);
		return result;
	}
	/// <summary>
	/// A netnode is its 32-bit id kept in the first four bytes; NetnodeId reads it back as uint.
	/// </summary>
	internal unsafe static netnode* ConstructNetnode(netnode* this_ptr, uint num)
	{
		*(int*)this_ptr = (int)num;
		return this_ptr;
	}
	internal unsafe static uint NetnodeId(netnode* this_ptr)
	{
		uint result = (uint)(*(int*)this_ptr);
		return result;
	}
	/// <summary>
	/// This overload leaves the id to netnode_check, which gets the node pointer, and drops its
	/// bool result, so the return value does not show whether the node was found or created.
	/// </summary>
	internal unsafe static netnode* ConstructNetnode(netnode* this_ptr, sbyte* name, uint namlen, [MarshalAs(UnmanagedType.U1)] bool do_create)
	{
		_ = netnode_check(this_ptr, name, namlen, do_create);
		return this_ptr;
	}
	/// <summary>
	/// NetnodeName and NetnodeSupstr pass the stored id, not the node pointer, together with the
	/// caller's buffer and size.
	/// </summary>
	internal unsafe static int NetnodeName(netnode* this_ptr, sbyte* buf, uint bufsize)
	{
		int result = netnode_name(NetnodeId(this_ptr), buf, bufsize);
		return result;
	}
	internal unsafe static int NetnodeSupstr(netnode* this_ptr, uint alt, sbyte* buf, uint bufsize, sbyte tag)
	{
		int result = netnode_supstr(NetnodeId(this_ptr), alt, buf, bufsize, tag);
		return result;
	}
	/// <summary>
	/// Returns the 32-bit flag word that the predicates below test; the second argument to
	/// get_flags_ex is always 0.
	/// </summary>
	internal static uint getFlags(uint ea)
	{
		uint flags_ex = get_flags_ex(ea, 0);
		return flags_ex;
	}
	/// <summary>
	/// Tests bit 0x100 on its own.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hasValue(uint F)
	{
		return (F & 256U) != 0U;
	}
	/// <summary>
	/// isCode, isData, isTail and isUnknown test the same two bits, mask 1536 = 0x600, and each
	/// matches one value: 0x600, 0x400, 0x200 and 0. Example: flags 0x700 masked give 0x600, so
	/// isCode is true and the other three are false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isCode(uint F)
	{
		return (F & 1536U) == 1536U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isData(uint F)
	{
		return (F & 1536U) == 1024U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isTail(uint F)
	{
		return (F & 1536U) == 512U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isUnknown(uint F)
	{
		return (F & 1536U) == 0U;
	}
	/// <summary>
	/// Tests 0x400 alone, so it is true for both the 0x600 and the 0x400 state and false for 0x200
	/// and 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isHead(uint F)
	{
		return (F & 1024U) != 0U;
	}
	/// <summary>
	/// isFlow, isVar, hasExtra, has_cmt, hasRef and has_name each test a single bit: 0x10000,
	/// 0x80000, 0x2000, 0x800, 0x1000 and 0x4000.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isFlow(uint F)
	{
		return (F & 65536U) != 0U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isVar(uint F)
	{
		return (F & 524288U) != 0U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hasExtra(uint F)
	{
		return (F & 8192U) != 0U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool has_cmt(uint F)
	{
		return (F & 2048U) != 0U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hasRef(uint F)
	{
		return (F & 4096U) != 0U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool has_name(uint F)
	{
		return (F & 16384U) != 0U;
	}
	/// <summary>
	/// The name helpers read mask 49152 = 0xC000: 0x4000 alone matches has_user_name, 0x8000 alone
	/// has_dummy_name, both bits has_auto_name, and any set bit has_any_name. has_name tests 0x4000
	/// only, so it is true in the user and auto cases but false in the dummy case.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool has_dummy_name(uint F)
	{
		return (F & 49152U) == 32768U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool has_auto_name(uint F)
	{
		return (F & 49152U) == 49152U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool has_any_name(uint F)
	{
		return (F & 49152U) != 0U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool has_user_name(uint F)
	{
		return (F & 49152U) == 16384U;
	}
	/// <summary>
	/// Each size helper requires isData and then compares the top four bits, mask 0xF0000000, with
	/// one value: 0 byte, 0x1 word, 0x2 dword, 0x3 qword, 0x4 tbyt, 0x5 ASCII, 0x6 struct, 0x7
	/// oword, 0x8 float, 0x9 double, 0xA packed real, 0xB align, 0xC 3-byte, each shifted into the
	/// top nibble. Example: flags 0x20000400 give 0x20000000, so only isDwrd is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isByte(uint F)
	{
		return isData(F) && (F & 4026531840U) == 0U;
	}
	/// <summary>
	/// isData is checked first, so the top bits count only for data: flags 0x20000600 fall in the
	/// 0x600 state, and isDwrd is false even though the top bits match.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isWord(uint F)
	{
		return isData(F) && (F & 4026531840U) == 268435456U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isDwrd(uint F)
	{
		return isData(F) && (F & 4026531840U) == 536870912U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isQwrd(uint F)
	{
		return isData(F) && (F & 4026531840U) == 805306368U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isOwrd(uint F)
	{
		return isData(F) && (F & 4026531840U) == 1879048192U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isTbyt(uint F)
	{
		return isData(F) && (F & 4026531840U) == 1073741824U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isFloat(uint F)
	{
		return isData(F) && (F & 4026531840U) == 2147483648U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isDouble(uint F)
	{
		return isData(F) && (F & 4026531840U) == 2415919104U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isPackReal(uint F)
	{
		return isData(F) && (F & 4026531840U) == 2684354560U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isASCII(uint F)
	{
		return isData(F) && (F & 4026531840U) == 1342177280U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isStruct(uint F)
	{
		return isData(F) && (F & 4026531840U) == 1610612736U;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isAlign(uint F)
	{
		return isData(F) && (F & 4026531840U) == 2952790016u;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool is3byte(uint F)
	{
		return isData(F) && (F & 4026531840U) == 3221225472u;
	}
	/// <summary>
	/// Steps an index back by one, except that 4294967295 (uint.MaxValue) comes back unchanged.
	/// Index 0 also gives 4294967295 through unsigned wraparound, so stepping back from 0 yields
	/// the same value.
	/// </summary>
	internal static uint get_prev_struc_idx(uint idx)
	{
		uint result;
		if (idx == unchecked((uint)(-1)))
		{
			result = idx;
		}
		else
		{
			result = idx - 1U;
		}
		return result;
	}

	/// <summary>
	/// FixedAddressValueType keeps each of these statics at one address, so native code and raw
	/// pointers can refer to them. uninitialized is set to 1 by the first ModuleExitHandler run.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	/// <summary>
	/// Each Progress.State field has its own Reset method, which writes state 0.
	/// </summary>
	[FixedAddressValueType]
	internal static c.Progress.State perAppDomainState;

	/// <summary>
	/// Set by InitializeAppDomain from AppDomain.IsDefaultAppDomain and cleared by
	/// ResetIsDefaultDomain.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	[FixedAddressValueType]
	internal static c.Progress.State nativeState;

	/// <summary>
	/// Set to 1 at the end of InitializeAppDomain; while it is 0, ModuleExitHandler does nothing.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	[FixedAddressValueType]
	internal static c.Progress.State vtablesState;

	[FixedAddressValueType]
	internal static c.Progress.State perProcessState;

	/// <summary>
	/// Capacity of the app-domain list in entries; _initatexit_app_domain sets it to 32 and
	/// _atexit_m_appdomain checks it.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// 4294967295 (uint.MaxValue) means "not set"; IsInDllMain and the other reason checks compare
	/// against this value, 0 and 1.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __native_dllmain_reason = 4294967295U;

	/// <summary>
	/// Starts at the same "not set" value; IsInVcclrit and IsSafeForManagedCode test it.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __native_vcclrit_reason = 4294967295U;

	/// <summary>
	/// NeedsInitialization requires state 0 for its native branch, and UninitializeDefaultDomain
	/// writes 0 back when nativeStartupOwned is set.
	/// </summary>
	[FixedAddressValueType]
	internal static __enative_startup_state __native_startup_state;

	/// <summary>
	/// Whether the per-process and native parts are initialized, whether the default domain was
	/// entered, whether this module initialized the native part, and the count of initialized
	/// domains.
	/// </summary>
	[FixedAddressValueType]
	internal static bool perProcessInitialized;

	[FixedAddressValueType]
	internal static bool nativeInitialized;

	[FixedAddressValueType]
	internal static bool defaultDomainEntered;

	/// <summary>
	/// While this is false, UninitializeDefaultDomain skips _cexit and leaves
	/// __native_startup_state alone.
	/// </summary>
	[FixedAddressValueType]
	internal static bool nativeStartupOwned;

	/// <summary>
	/// Incremented once in each Initialize and decremented by ModuleExitHandler or Cleanup, and
	/// whichever call brings it to 0 runs UninitializeProcess. Example: two domains raise it to 2;
	/// the first unload leaves 1 and skips process teardown, and the second reaches 0 and runs it.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainCount;

	/// <summary>
	/// The process exit list: encoded begin and end from _initatexit_m, and its size.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_m;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_m;

	/// <summary>
	/// Set to 32 by _initatexit_m; RunExitList walks the list by its begin and end pointers and
	/// does not read this size.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_m;

	/// <summary>
	/// Head of the facet list that RegisterFacet builds and _Fac_tidy_m empties.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static std._Fac_node* facetList;

	/// <summary>
	/// Encoded begin and end of the app-domain exit list; RunExitList sets both to null after
	/// draining it.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// The lock object's GCHandle in IntPtr form, or null when no lock exists; GetLockHandle and
	/// IsLockInitialized rely on that null.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Reset to 0 when AddLockRef creates the lock object and raised by each AddLockRef; the handle
	/// is freed when a release brings it back to exactly 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;
}
