/*
 * Drives the module's load and unload path and runs a serial-port measurement controller on raw
 * native memory. InitializeModule counts the load in the shared counter bl, calls gb, and on
 * failure undoes the count through CleanupAfterFailure before throwing with the stage message held
 * in a GCHandle slot of the LanguageSupport block. EnterDomain, LeaveDomain and the two
 * _initatexit methods keep a domain reference count and set up 32-slot exit lists. The controller
 * part reaches all fields by fixed byte offsets on 32-bit pointers: MonitorThread polls flags and
 * counters once a second, ProcessData feeds received bytes to ii, and GetFiPhoValue turns a 5-byte
 * frame into a float. The Vector and iterator helpers manage a vector of command pointers with
 * 4-byte slots, bounds-checked through _invalid_parameter_noinfo.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using b;
using std;

internal partial class Module1
{
	/// <summary>
	/// OnDomainUnload swaps this to 1 with Interlocked.Exchange, so only the first call that finds
	/// 0 runs the exit sequence; ResetExitCallbackGuard clears it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int exitCallbackGuard;

	[FixedAddressValueType]
	internal static Progress.State stageOneState;

	[FixedAddressValueType]
	internal static bool initializedFlag;

	[FixedAddressValueType]
	internal static Progress.State stageTwoState;

	/// <summary>
	/// OnDomainUnload does nothing while this is 0, even if the guard is still clear.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainEntered;

	[FixedAddressValueType]
	internal static Progress.State stageThreeState;

	[FixedAddressValueType]
	internal static Progress.State stageFourState;

	/// <summary>
	/// Slot count of the app-domain exit list: 32 slots of 4 bytes, filling the 128 bytes that
	/// _initatexit_app_domain allocates.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Begin and end are kept in the form returned by _encode_pointer, and both start equal, which
	/// marks the list as empty.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// GetDomainHandle treats null here as "no handle" and returns null; otherwise it rebuilds a
	/// GCHandle from this value.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* domainHandle;

	/// <summary>
	/// Counts nested EnterDomain calls; LeaveDomain calls gs when the count drops to zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainRefCount;

	/// <summary>
	/// Exit-list pointers in this module are stored only in encoded form, so they must pass through
	/// _decode_pointer before use.
	/// </summary>
	[DllImport("MSVCR80.dll", EntryPoint = "_encode_pointer", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* _encode_pointer(void* p0);

	[DllImport("MSVCR80.dll", EntryPoint = "_decode_pointer", CallingConvention = CallingConvention.Cdecl)]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _decode_pointer(void* p0);

	[DllImport("MSVCR80.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* _encoded_null();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _getFiberPtrId();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0, System.Exception p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AbortModuleLoad();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(System.Exception p0, System.Exception p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RegisterModuleUninitializer(System.EventHandler p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* GetExceptionText(std.exception* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe std.exception* ConstructException(std.exception* p0, std.exception* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int strcmp(sbyte* p0, sbyte* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* @new(uint p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* FindSubstring(sbyte* p0, sbyte* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* strtok(sbyte* p0, sbyte* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int toupper(int p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DestroyException(std.exception* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memset(void* p0, int p1, uint p2);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint strlen(sbyte* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DeleteArray(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void delete(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe std.r* ConstructString(std.r* p0, std.r* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DestroyString(std.r* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* GetStringData(std.r* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe std.r* ConstructString(std.r* p0, sbyte* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _invalid_parameter_noinfo();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CloseHandle(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int Beep(uint p0, uint p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double pow(double p0, double p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe std.exception* ConstructException(std.exception* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe std.exception* ConstructException(std.exception* p0, sbyte** p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int EscapeCommFunction(void* p0, uint p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetCommTimeouts(void* p0, _COMMTIMEOUTS* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetCommTimeouts(void* p0, _COMMTIMEOUTS* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetCommMask(void* p0, uint p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetCommState(void* p0, _DCB* p1);

	/// <summary>
	/// Read right after a failing Win32 call, as CloseConnection does, before any other call can
	/// change the thread's last error.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetLastError();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int BuildCommDCBA(sbyte* p0, _DCB* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetCommState(void* p0, _DCB* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		// uint.MaxValue is taken as "no dllmain reason recorded", and in that case the method
		// returns true at once.
		int num = ((__native_dllmain_reason != uint.MaxValue) ? 1 : 0);
		if ((byte)num == 0)
		{
			return true;
		}
		int num2;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if ((byte)num2 != 0)
		{
			return true;
		}
		int result = 0;
		// Reached only when both reasons are recorded; the result is true unless the dllmain
		// reason is 0 or 1. Example: a reason of 1 gives false, a reason of 2 gives true.
		if ((byte)((__native_dllmain_reason == 1) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0) ? 1 : 0) == 0)
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// The cookie argument is not read and the result is 0 on every call.
	/// </summary>
	internal unsafe static int KeepAliveCookie(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when fk() holds and bi is false, or when fl() holds, bk is false and the native startup
	/// state is still uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int result;
		if ((fk() && !bi) || (fl() && !bk && __native_startup_state == __enative_startup_state.__uninitialized))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	internal static void ResetDomainEntered()
	{
		domainEntered = 0;
	}

	internal static void ResetExitCallbackGuard()
	{
		exitCallbackGuard = 0;
	}

	internal static void ResetInitializedFlag()
	{
		initializedFlag = false;
	}

	/// <summary>
	/// default(Progress.State) puts the state back to its zero value.
	/// </summary>
	internal static void ResetStageThreeState()
	{
		stageThreeState = default(Progress.State);
	}

	internal static void ResetStageTwoState()
	{
		stageTwoState = default(Progress.State);
	}

	internal static void ResetStageFourState()
	{
		stageFourState = default(Progress.State);
	}

	internal static void ResetStageOneState()
	{
		stageOneState = default(Progress.State);
	}

	/// <summary>
	/// The message is stored before fn runs, so a failure in fn can be reported with this stage's
	/// text through GetHandleMessage.
	/// </summary>
	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* e)
	{
		SetHandleMessage((c*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		fn();
	}

	/// <summary>
	/// Stores the stage message first, then registers OnDomainUnload as the handler for unload
	/// events.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadHandler(LanguageSupport* e)
	{
		SetHandleMessage((c*)e, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(OnDomainUnload);
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears bi. If bo is set, it also calls _cexit and puts the native
	/// startup state back to uninitialized, so NeedsInitialization can report true again. It clears
	/// bk last. The cookie is not read and the result is always 0.
	/// </summary>
	internal unsafe static int DomainExitCallback(void* cookie)
	{
		_exit_callback();
		bi = false;
		if (bo)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			bo = false;
		}
		bk = false;
		return 0;
	}

	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object source, System.EventArgs arguments)
	{
		// Both checks are needed: domainEntered must be nonzero, and this must be the first caller
		// to move the guard from 0 to 1. Later calls skip the whole block until
		// ResetExitCallbackGuard runs.
		if (domainEntered != 0 && Interlocked.Exchange(ref exitCallbackGuard, 1) == 0)
		{
			// The decrement result is taken before the exit callback runs, so ge runs only for the
			// call that brings bl to zero, whatever the callback does.
			int num = ((Interlocked.Decrement(ref bl) == 0) ? 1 : 0);
			_app_exit_callback();
			if ((byte)num != 0)
			{
				ge();
			}
		}
	}

	/// <summary>
	/// Undoes the bl increment made by InitializeModule and runs the exit callback, calling ge when
	/// the count reaches zero. An exception thrown during this cleanup is combined with the
	/// original load failure by ThrowNestedModuleLoadException. The untyped catch covers
	/// non-System.Exception throws and passes null as the second exception.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void CleanupAfterFailure(LanguageSupport* e, System.Exception innerException)
	{
		try
		{
			int num = ((Interlocked.Decrement(ref bl) == 0) ? 1 : 0);
			RunAppExitCallback();
			if ((byte)num != 0)
			{
				ge();
			}
		}
		catch (System.Exception obj)
		{
			ThrowNestedModuleLoadException(innerException, obj);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Loads the module inside a constrained region. The failure message is set before anything
	/// else, so a failure at any later point reports at least this text.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeModule(LanguageSupport* e)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((c*)e, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The increment sits in a finally block of an empty try, so a thread abort cannot fall
			// between the increment and setting flag. flag then tells the catch blocks whether bl
			// has to be undone.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref bl);
				flag = true;
			}
			// If gb throws, the message read by GetHandleMessage is the last text stored with
			// SetHandleMessage, which may be a later stage's text instead of the one set above.
			gb(e);
		}
		catch (System.Exception ex)
		{
			if (flag)
			{
				CleanupAfterFailure(e, ex);
			}
			// Cleanup runs before the throw, so the counter and exit callbacks are back in order
			// when the load exception propagates.
			ThrowModuleLoadException(GetHandleMessage((c*)e), ex);
		}
		catch
		{
			if (flag)
			{
				CleanupAfterFailure(e, null);
			}
			ThrowModuleLoadException(GetHandleMessage((c*)e), (System.Exception)null);
		}
	}

	/// <summary>
	/// Must run before SetHandleMessage or GetHandleMessage on the same block, because those read
	/// the handle stored here; DestroyLanguageSupport releases it.
	/// </summary>
	internal unsafe static LanguageSupport* CreateLanguageSupport(LanguageSupport* e)
	{
		AllocateHandle((c*)e);
		return e;
	}

	internal unsafe static void DestroyLanguageSupport(LanguageSupport* e)
	{
		FreeHandle((c*)e);
	}

	[DebuggerStepThrough]
	internal unsafe static c* AllocateHandle(c* e)
	{
		// The handle starts with no target and is stored in the first 4 bytes of the block as a
		// 32-bit int, so the layout assumes 32-bit pointers.
		System.IntPtr intPtr = (System.IntPtr)GCHandle.Alloc(null);
		*(int*)e = (int)intPtr.ToPointer();
		return e;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(c* e)
	{
		// After Free the slot is set to 0. A second FreeHandle on the same block then converts a
		// zero handle, and the GCHandle conversion rejects that with an exception.
		System.IntPtr intPtr = new System.IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static c* SetHandleMessage(c* e, string message)
	{
		System.IntPtr intPtr = new System.IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Replaces the handle's target, so only the latest message is kept; earlier stage texts
		// are lost.
		gCHandle.Target = message;
		return e;
	}

	/// <summary>
	/// Returns null if no message has been stored since AllocateHandle.
	/// </summary>
	internal unsafe static string GetHandleMessage(c* e)
	{
		System.IntPtr intPtr = new System.IntPtr(*(int*)e);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static System.ValueType GetDomainHandle()
	{
		if (domainHandle != null)
		{
			System.IntPtr intPtr = new System.IntPtr(domainHandle);
			// The GCHandle struct is returned boxed as a ValueType, so callers must unbox it to
			// use it as a handle.
			return (System.ValueType)GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	/// <summary>
	/// Depends only on whether gr() returns null.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasCurrentDomain()
	{
		int result;
		if (gr() == null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	[DebuggerStepThrough]
	internal unsafe static void EnterDomain()
	{
		// With no current domain, the handle is cleared, gq receives a fresh object and the count
		// restarts at 0. The increment below then makes it 1. Example: Enter, Enter, Leave, Leave
		// gives counts 1, 2, 1, 0, and gs runs on the last Leave.
		if (!HasCurrentDomain())
		{
			object obj = new object();
			domainHandle = null;
			gq(obj);
			domainRefCount = 0;
		}
		domainRefCount++;
	}

	/// <summary>
	/// The count is raised even when this returns false, so every call needs a matching LeaveDomain
	/// whatever the result.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterDomain()
	{
		EnterDomain();
		return HasCurrentDomain();
	}

	[DebuggerStepThrough]
	internal static void LeaveDomain()
	{
		domainRefCount--;
		if (domainRefCount == 0)
		{
			gs();
		}
	}

	/// <summary>
	/// Sets up the bt/bu list with 128 bytes of 32 four-byte slots and both ends equal, and returns
	/// 1. If no current domain is found after entering, it returns 0 and allocates nothing.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (TryEnterDomain() == flag)
		{
			// Marshal.AllocHGlobal throws OutOfMemoryException when allocation fails, so this
			// method either succeeds or throws; it never stores a null list.
			System.IntPtr intPtr = Marshal.AllocHGlobal(128);
			bt = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			bu = bt;
			bs = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup as _initatexit_m but for the app-domain list fields. It returns 1 even when no
	/// domain was found and nothing was allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (TryEnterDomain() == flag)
		{
			System.IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static System.ModuleHandle GetModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Takes the pointer's value, truncated to int, as a metadata token of a method in this module,
	/// and returns the native entry point the runtime reports for it.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		System.IntPtr functionPointer = GetModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// Runs hq on the controller and frees its memory only when bit 0 of type is set. Example: type
	/// 1 destroys and frees, type 0 only destroys. The original address is returned either way, so
	/// it must not be dereferenced after a call with bit 0 set.
	/// </summary>
	internal unsafe static void* DeleteController(PelneLiaControler* e, uint type)
	{
		hq(e);
		if ((type & 1) != 0)
		{
			delete(e);
		}
		void* result = e;
		return result;
	}

	internal unsafe static sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
	{
		return FindSubstring(_Str, _SubStr);
	}

	internal unsafe static _Iterator_base* InitIteratorBase(_Iterator_base* e)
	{
		*(int*)e = 0;
		return e;
	}

	/// <summary>
	/// The error's message string object is taken to sit 12 bytes into the logic_error block.
	/// </summary>
	internal unsafe static sbyte* GetErrorMessage(logic_error* e)
	{
		return GetStringData((r*)((int)e + 12));
	}

	/// <summary>
	/// Zeroes the first 32 bytes and appends CommandString to that empty buffer, which copies it
	/// in. strcat does not bound the copy, so CommandString must fit in 32 bytes including its
	/// terminator. After that it sets the int at +32 to 0 and the byte at +36 to 1.
	/// </summary>
	internal unsafe static PelneLiaControler.TorretiaCommand* InitializeCommand(PelneLiaControler.TorretiaCommand* e, sbyte* CommandString)
	{
		memset(e, 0, 32);
		strcat((sbyte*)e, CommandString);
		*(int*)((int)e + 32) = 0;
		*(sbyte*)((int)e + 36) = 1;
		return e;
	}

	/// <summary>
	/// Clears the monitor's run flag first so the polling loop can end, then destroys and frees the
	/// connection stored in the first slot. The slot is zeroed, so a repeated call skips the
	/// delete. This does not wait for the monitor thread to exit.
	/// </summary>
	internal unsafe static void ReleaseConnection(PelneLiaControler* e)
	{
		StopMonitor(e);
		if (*(int*)e != 0)
		{
			SerialPortConnection* ptr = (SerialPortConnection*)(*(int*)e);
			if (ptr != null)
			{
				DeleteConnection(ptr, 1u);
			}
		}
		*(int*)e = 0;
	}

	/// <summary>
	/// Same pattern as DeleteController: DestroyConnection always runs, and memory is freed only
	/// when bit 0 of type is set.
	/// </summary>
	internal unsafe static void* DeleteConnection(SerialPortConnection* e, uint type)
	{
		DestroyConnection(e);
		if ((type & 1) != 0)
		{
			delete(e);
		}
		void* result = e;
		return result;
	}

	/// <summary>
	/// Returns null after ReleaseConnection has zeroed the slot.
	/// </summary>
	internal unsafe static SerialPortConnection* GetConnection(PelneLiaControler* e)
	{
		return (SerialPortConnection*)(*(int*)e);
	}

	/// <summary>
	/// Only clears the byte that MonitorThread's loop tests. The byte at +33 shows whether the loop
	/// is still running.
	/// </summary>
	internal unsafe static void StopMonitor(PelneLiaControler* e)
	{
		*(sbyte*)((int)e + 32) = 0;
	}

	/// <summary>
	/// Thread body that receives the controller pointer. It raises the running byte at +33 on entry
	/// and clears it on exit. Each pass ticks the idle counter at +28, sleeps one second and ticks
	/// the counter at +20. Once the byte at +32 is cleared, it leaves the loop and closes the
	/// handle stored at +36.
	/// </summary>
	internal unsafe static uint MonitorThread(void* lpvoid)
	{
		PelneLiaControler* ptr = (PelneLiaControler*)lpvoid;
		*(sbyte*)((int)ptr + 33) = 1;
		while (*(byte*)((int)ptr + 32) != 0)
		{
			// ProcessData resets +28 to 0 whenever data arrives, so this fires after about 11
			// silent seconds. Trace from 0: passes 1 to 11 raise it to 11, and the 12th pass sees
			// 11 > 10. It then clears the queued commands and sounds a 440/880/440 Hz pattern of
			// 100 ms tones.
			if (*(int*)((int)ptr + 28) > 10)
			{
				*(int*)((int)ptr + 28) = 0;
				ClearCommands(ptr);
				Beep(440u, 100u);
				Sleep(50u);
				Beep(880u, 100u);
				Sleep(50u);
				Beep(440u, 100u);
			}
			*(int*)((int)ptr + 28) = *(int*)((int)ptr + 28) + 1;
			Sleep(1000u);
			*(int*)((int)ptr + 20) = *(int*)((int)ptr + 20) + 1;
			// The byte at +16 is cleared automatically once the counter at +20 passes 20
			// one-second ticks. Nothing in this loop resets +20 itself.
			if (*(byte*)((int)ptr + 16) != 0 && *(int*)((int)ptr + 20) > 20)
			{
				*(sbyte*)((int)ptr + 16) = 0;
			}
		}
		*(sbyte*)((int)ptr + 33) = 0;
		CloseHandle((void*)(*(int*)((int)ptr + 36)));
		uint result = 0u;
		return result;
	}

	/// <summary>
	/// Frees each command pointed to by the vector at offset +40, then calls iv on the vector. The
	/// pointer slots are still there while the loop deletes their targets.
	/// </summary>
	internal unsafe static void ClearCommands(PelneLiaControler* e)
	{
		int num = 0;
		while ((uint)num < VectorSize((ag*)((int)e + 40)))
		{
			delete(*VectorAt((ag*)((int)e + 40), (uint)num));
			num++;
		}
		iv((ag*)((int)e + 40));
	}

	/// <summary>
	/// Returns 1 regardless of the controller's state.
	/// </summary>
	internal unsafe static uint GetChannelCount(PelneLiaControler* e)
	{
		uint result = 1u;
		return result;
	}

	/// <summary>
	/// nChannel is ignored; every channel reads the single float at offset +12.
	/// </summary>
	internal unsafe static float GetValue(PelneLiaControler* e, int nChannel)
	{
		return *(float*)((int)e + 12);
	}

	/// <summary>
	/// Read-and-clear: a true result clears the flag, so the next call returns false until the flag
	/// is set again.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ConsumeStartFlag(PelneLiaControler* e)
	{
		bool result;
		bool flag = *(byte*)((int)e + 16) != 0;
		*(sbyte*)((int)e + 16) = 0;
		result = flag;
		return result;
	}

	/// <summary>
	/// Always returns null.
	/// </summary>
	internal unsafe static sbyte* GetStatusText(PelneLiaControler* e)
	{
		sbyte* result = null;
		return result;
	}

	/// <summary>
	/// Any incoming data resets the idle counter that MonitorThread watches. The bytes go to ii one
	/// at a time in order. A num of 0 or less feeds nothing but still resets the counter.
	/// </summary>
	internal unsafe static void ProcessData(PelneLiaControler* e, sbyte* pData, int num)
	{
		*(int*)((int)e + 28) = 0;
		int num2 = 0;
		while (num2 < num)
		{
			// Casting to byte makes values 0x80–0xFF arrive as 128–255 instead of negative
			// numbers.
			ii(e, (byte)pData[num2]);
			num2++;
		}
	}

	/// <summary>
	/// Decodes a 5-byte frame. Byte 4 bit 0x20 is written to bStart and bit 0x10 to bError. A
	/// 24-bit mantissa is built into the shared field ew from byte 1 &gt;&gt; 1, byte 2 &lt;&lt; 6,
	/// byte 3 &lt;&lt; 13 and the low nibble of byte 4 &lt;&lt; 20. A signed 8-bit exponent is
	/// built into ev from byte 0 with bit 0 of byte 1 as its top bit. Both fields keep the last
	/// decoded values.
	/// </summary>
	internal unsafe static float GetFiPhoValue(byte* pBuffer, bool* bStart, bool* bError)
	{
		byte b;
		if ((byte)(*(byte*)((int)pBuffer + 4) & 0x20) != 0)
		{
			b = 1;
		}
		else
		{
			b = 0;
		}
		*(byte*)bStart = (byte)b;
		byte b2;
		if ((byte)(*(byte*)((int)pBuffer + 4) & 0x10) != 0)
		{
			b2 = 1;
		}
		else
		{
			b2 = 0;
		}
		*(byte*)bError = (byte)b2;
		ew = *(byte*)((int)pBuffer + 1) >> 1;
		ew |= *(byte*)((int)pBuffer + 2) << 6;
		ew |= *(byte*)((int)pBuffer + 3) << 13;
		ew |= (*(byte*)((int)pBuffer + 4) & 0xF) << 20;
		// Sign-extends bit 23 into the upper byte of the int. Example: a low nibble of 0x8 in byte
		// 4 with the other bytes 0 gives 0x800000, which becomes -8388608.
		if ((ew & 0x800000) != 0)
		{
			ew |= -16777216;
		}
		ev = (sbyte)(*pBuffer | (*(byte*)((int)pBuffer + 1) << 7));
		// Result is 1000 * ew * 2^(ev - 23), or 0 when the error bit is set. Example: bytes 00 00
		// 00 00 04 give ew = 4194304 and ev = 0, so 1000 * 4194304 / 8388608 = 500. Flipping byte
		// 4 to 08 gives -1000.
		double num = (((*(byte*)bError != 0) ? 0.0 : (1000.0 * (float)(ew * pow(2.0, ev - 23.0)))));
		float result = (float)num;
		return result;
	}

	internal unsafe static void VectorDestroy(ag* e)
	{
		VectorTidy(e);
	}

	internal unsafe static ae* VectorBegin(ag* e, ae* result)
	{
		ConstructVectorIterator(result, (PelneLiaControler.TorretiaCommand**)(*(int*)((int)e + 4)), (_Container_base*)e);
		ae* result2 = result;
		return result2;
	}

	/// <summary>
	/// The vector keeps first, last and end pointers at +4, +8 and +12, with 4-byte slots. Example:
	/// first 0x1000 and last 0x100C give (0xC &gt;&gt; 2) = 3. A null first means an empty vector
	/// of size 0.
	/// </summary>
	internal unsafe static uint VectorSize(ag* e)
	{
		int num;
		if (*(int*)((int)e + 4) == 0)
		{
			num = 0;
		}
		else
		{
			num = *(int*)((int)e + 8) - *(int*)((int)e + 4) >> 2;
		}
		uint result = (uint)num;
		return result;
	}

	internal unsafe static PelneLiaControler.TorretiaCommand** VectorAt(ag* e, uint _Pos)
	{
		// A position at or past the size is reported through _invalid_parameter_noinfo before the
		// address first + pos*4 is formed.
		if (_Pos >= VectorSize(e))
		{
			_invalid_parameter_noinfo();
		}
		PelneLiaControler.TorretiaCommand** result = (PelneLiaControler.TorretiaCommand**)(*(int*)((int)e + 4) + (int)(_Pos * 4));
		return result;
	}

	/// <summary>
	/// Capacity comes from first and end just as size comes from first and last, so capacity minus
	/// size is the number of free slots.
	/// </summary>
	internal unsafe static uint VectorCapacity(ag* e)
	{
		int num;
		if (*(int*)((int)e + 4) == 0)
		{
			num = 0;
		}
		else
		{
			num = *(int*)((int)e + 12) - *(int*)((int)e + 4) >> 2;
		}
		uint result = (uint)num;
		return result;
	}

	internal unsafe static ae* VectorEnd(ag* e, ae* result)
	{
		ConstructVectorIterator(result, (PelneLiaControler.TorretiaCommand**)(*(int*)((int)e + 8)), (_Container_base*)e);
		ae* result2 = result;
		return result2;
	}

	/// <summary>
	/// Clears all three pointers first, so the vector is valid and empty whatever happens next. A
	/// capacity of 0 returns false. A capacity above VectorMaxSize goes to jl. Otherwise storage is
	/// allocated with last = first and end = first + capacity*4; for example, capacity 8 at 0x2000
	/// puts end at 0x2020.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VectorBuy(ag* e, uint _Capacity)
	{
		*(int*)((int)e + 4) = 0;
		*(int*)((int)e + 8) = 0;
		*(int*)((int)e + 12) = 0;
		bool result;
		if (_Capacity == 0)
		{
			result = false;
		}
		else
		{
			if (VectorMaxSize(e) < _Capacity)
			{
				jl();
			}
			else
			{
				*(int*)((int)e + 4) = (int)Allocate((ah*)e, _Capacity);
				*(int*)((int)e + 8) = *(int*)((int)e + 4);
				*(int*)((int)e + 12) = *(int*)((int)e + 4) + (int)_Capacity * 4;
			}
			result = true;
		}
		return result;
	}

	internal unsafe static void VectorDestroyRange(ag* e, PelneLiaControler.TorretiaCommand** _First, PelneLiaControler.TorretiaCommand** _Last)
	{
		jz(_First, _Last, (ah*)e);
	}

	/// <summary>
	/// When storage exists, destroys [first, last) and releases the full capacity counted from end.
	/// It then zeroes all three pointers, so a second call only repeats the zeroing.
	/// </summary>
	internal unsafe static void VectorTidy(ag* e)
	{
		if (*(int*)((int)e + 4) != 0)
		{
			VectorDestroyRange(e, (PelneLiaControler.TorretiaCommand**)(*(int*)((int)e + 4)), (PelneLiaControler.TorretiaCommand**)(*(int*)((int)e + 8)));
			Deallocate((ah*)e, (PelneLiaControler.TorretiaCommand**)(*(int*)((int)e + 4)), (uint)(*(int*)((int)e + 12) - *(int*)((int)e + 4) >> 2));
		}
		*(int*)((int)e + 4) = 0;
		*(int*)((int)e + 8) = 0;
		*(int*)((int)e + 12) = 0;
	}

	/// <summary>
	/// Returns the slot just past the filled run: _Ptr + _Count*4.
	/// </summary>
	internal unsafe static PelneLiaControler.TorretiaCommand** VectorFill(ag* e, PelneLiaControler.TorretiaCommand** _Ptr, uint _Count, PelneLiaControler.TorretiaCommand** _Val)
	{
		ka(_Ptr, _Count, _Val, (ah*)e);
		PelneLiaControler.TorretiaCommand** result = (PelneLiaControler.TorretiaCommand**)((int)_Ptr + (int)(_Count * 4));
		return result;
	}

	/// <summary>
	/// The allocator carries no state, so the allocator constructors only return the object they
	/// were given.
	/// </summary>
	internal unsafe static ai* ConstructAllocatorBase(ai* e, ah* allocator)
	{
		ConstructAllocator((ah*)e, allocator);
		return e;
	}

	internal unsafe static ah* ConstructAllocator(ah* e)
	{
		return e;
	}

	[SpecialName]
	internal unsafe static ah* ConstructAllocator(ah* e, ah* other)
	{
		return e;
	}

	internal unsafe static ae* ConstructVectorIterator(ae* e, PelneLiaControler.TorretiaCommand** _Ptr, _Container_base* _Pvector)
	{
		ConstructCheckedIterator((aj*)e, _Ptr, _Pvector);
		return e;
	}

	internal unsafe static PelneLiaControler.TorretiaCommand** DereferenceIterator(ae* e)
	{
		PelneLiaControler.TorretiaCommand** result = jr((aj*)e);
		return result;
	}

	/// <summary>
	/// Equal to AllocatorMaxSize, 1073741823 (0x3FFFFFFF). That is the largest count whose byte
	/// size, 0xFFFFFFFC, still fits in a 32-bit unsigned value.
	/// </summary>
	internal unsafe static uint VectorMaxSize(ag* e)
	{
		uint result = AllocatorMaxSize((ah*)e);
		return result;
	}

	/// <summary>
	/// count is not read; the whole block is released with delete.
	/// </summary>
	internal unsafe static void Deallocate(ah* e, PelneLiaControler.TorretiaCommand** _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal unsafe static PelneLiaControler.TorretiaCommand** Allocate(ah* e, uint _Count)
	{
		PelneLiaControler.TorretiaCommand** result = ke(_Count, null);
		return result;
	}

	internal unsafe static ae* AdvanceIterator(ae* e, int _Off)
	{
		jv((aj*)e, _Off);
		ae* result = e;
		return result;
	}

	internal unsafe static int IteratorDifference(ae* e, aj* _Right)
	{
		int result = CheckedIteratorDifference((aj*)e, _Right);
		return result;
	}

	/// <summary>
	/// Iterator layout: the container pointer at +0 and the element pointer at +4. The pointer must
	/// lie between the container's first and last inclusive, so an end position one past the data
	/// is accepted. A null container or an out-of-range pointer goes to _invalid_parameter_noinfo.
	/// </summary>
	internal unsafe static aj* ConstructCheckedIterator(aj* e, PelneLiaControler.TorretiaCommand** _Ptr, _Container_base* _Pvector)
	{
		ConstructIteratorBase((ak*)e);
		if (_Pvector == null || (uint)(*(int*)((int)_Pvector + 4)) > (uint)_Ptr || !((uint)_Ptr <= (uint)(*(int*)((int)_Pvector + 8))))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)e = (int)_Pvector;
		*(int*)((int)e + 4) = (int)_Ptr;
		return e;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckedIteratorNotEqual(aj* e, aj* _Right)
	{
		int num;
		if (!CheckedIteratorEqual(e, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = ((byte)num != 0);
		return result;
	}

	internal unsafe static ak* ConstructIteratorBase(ak* e)
	{
		InitIteratorBase((_Iterator_base*)e);
		return e;
	}

	internal unsafe static uint AllocatorMaxSize(ah* e)
	{
		uint num = 1073741823u;
		uint num2;
		// The test against 0 is always true for this constant, so the result is always 1073741823.
		if (0u < num)
		{
			num2 = num;
		}
		else
		{
			num2 = 1u;
		}
		uint result = num2;
		return result;
	}

	/// <summary>
	/// Both iterators must refer to the same non-null container. The result counts elements, not
	/// bytes: pointers 0x1010 and 0x1004 give 0xC &gt;&gt; 2 = 3.
	/// </summary>
	internal unsafe static int CheckedIteratorDifference(aj* e, aj* _Right)
	{
		if (*(int*)e == 0 || *(int*)e != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		int result = *(int*)((int)e + 4) - *(int*)((int)_Right + 4) >> 2;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckedIteratorEqual(aj* e, aj* _Right)
	{
		// Same container check as CheckedIteratorDifference; equality then compares only the
		// element pointers at +4.
		if (*(int*)e == 0 || *(int*)e != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		int num;
		if (*(int*)((int)e + 4) == *(int*)((int)_Right + 4))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = ((byte)num != 0);
		return result;
	}

	internal unsafe static PelneLiaControler.TorretiaCommand** VectorUninitializedMove(ag* e, PelneLiaControler.TorretiaCommand** _First, PelneLiaControler.TorretiaCommand** _Last, PelneLiaControler.TorretiaCommand** _Ptr)
	{
		PelneLiaControler.TorretiaCommand** result = kk(_First, _Last, _Ptr, (ah*)e);
		return result;
	}

	/// <summary>
	/// Strips the iterator wrapper by reading the raw slot pointer it holds.
	/// </summary>
	internal unsafe static PelneLiaControler.TorretiaCommand** GetUncheckedBase(PelneLiaControler.TorretiaCommand*** _It)
	{
		_Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
		PelneLiaControler.TorretiaCommand** result = GetUncheckedBase(_It, tag);
		return result;
	}

	/// <summary>
	/// The tag helpers carry no data; each returns its tag or pointer unchanged, and only the tag
	/// type affects which overload a call reaches.
	/// </summary>
	internal unsafe static random_access_iterator_tag* GetIteratorCategory(random_access_iterator_tag* result, PelneLiaControler.TorretiaCommand*** first, PelneLiaControler.TorretiaCommand*** last)
	{
		random_access_iterator_tag* result2 = result;
		return result2;
	}

	internal unsafe static _Scalar_ptr_iterator_tag GetPointerCategory(PelneLiaControler.TorretiaCommand*** first, PelneLiaControler.TorretiaCommand*** last)
	{
		_Scalar_ptr_iterator_tag result = default(_Scalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Copies (last - first) / 4 pointer slots with memmove_s, which allows the source and
	/// destination to overlap. It returns _Dest + count*4. An empty range skips the copy but still
	/// returns _Dest.
	/// </summary>
	internal unsafe static PelneLiaControler.TorretiaCommand** CopyRange(PelneLiaControler.TorretiaCommand** _First, PelneLiaControler.TorretiaCommand** _Last, PelneLiaControler.TorretiaCommand** _Dest, random_access_iterator_tag category, _Scalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag checkedTag)
	{
		int num = (int)((int)_Last - (int)_First >> 2);
		PelneLiaControler.TorretiaCommand** result2;
		PelneLiaControler.TorretiaCommand** result = (PelneLiaControler.TorretiaCommand**)((int)_Dest + num * 4);
		if (num > 0)
		{
			memmove_s(_Dest, (uint)(num * 4), _First, (uint)(num * 4));
		}
		result2 = result;
		return result2;
	}

	/// <summary>
	/// Pointer slots need no destruction, so this does nothing for any range.
	/// </summary>
	internal unsafe static void DestroyRange(PelneLiaControler.TorretiaCommand** _First, PelneLiaControler.TorretiaCommand** _Last, ah* _Al, _Scalar_ptr_iterator_tag pointerTag)
	{
	}

	internal unsafe static void FillCountScalar(PelneLiaControler.TorretiaCommand** _First, uint _Count, PelneLiaControler.TorretiaCommand** _Val, ah* allocator, _Scalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag checkedTag)
	{
		ko(_First, _Count, _Val);
	}

	/// <summary>
	/// Copies the 4-byte pointer value into every slot from _First up to, but not including, _Last.
	/// </summary>
	internal unsafe static void FillRange(PelneLiaControler.TorretiaCommand** _First, PelneLiaControler.TorretiaCommand** _Last, PelneLiaControler.TorretiaCommand** _Val)
	{
		while (_First != _Last)
		{
			*(int*)_First = *(int*)_Val;
			_First = (PelneLiaControler.TorretiaCommand**)((int)_First + 4);
		}
	}

	internal unsafe static _Undefined_move_tag GetMoveCategory(PelneLiaControler.TorretiaCommand*** _It)
	{
		_Undefined_move_tag result = default(_Undefined_move_tag);
		return result;
	}

	internal unsafe static PelneLiaControler.TorretiaCommand** GetUncheckedBase(PelneLiaControler.TorretiaCommand*** _It, _Unchanged_checked_iterator_base_type_tag tag)
	{
		PelneLiaControler.TorretiaCommand** result = *_It;
		return result;
	}

	internal unsafe static PelneLiaControler.TorretiaCommand** MoveRange(PelneLiaControler.TorretiaCommand** _First, PelneLiaControler.TorretiaCommand** _Last, PelneLiaControler.TorretiaCommand** _Dest, ah* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag checkedTag)
	{
		PelneLiaControler.TorretiaCommand** result = kt(_First, _Last, _Dest, _Al);
		return result;
	}

	/// <summary>
	/// _Dest marks the end of the destination. The block is written so that it ends there, and its
	/// start is returned. Example: 3 slots with _Dest 0x2010 are written to 0x2004–0x200F, and the
	/// result is 0x2004.
	/// </summary>
	internal unsafe static PelneLiaControler.TorretiaCommand** CopyBackward(PelneLiaControler.TorretiaCommand** _First, PelneLiaControler.TorretiaCommand** _Last, PelneLiaControler.TorretiaCommand** _Dest, random_access_iterator_tag category, _Scalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag checkedTag)
	{
		int num = (int)((int)_Last - (int)_First >> 2);
		PelneLiaControler.TorretiaCommand** result = (PelneLiaControler.TorretiaCommand**)((int)_Dest - num * 4);
		if (num > 0)
		{
			memmove_s(result, (uint)(num * 4), _First, (uint)(num * 4));
		}
		PelneLiaControler.TorretiaCommand** result2 = result;
		return result2;
	}

	internal unsafe static random_access_iterator_tag* GetIteratorCategory(random_access_iterator_tag* result, PelneLiaControler.TorretiaCommand*** iterator)
	{
		random_access_iterator_tag* result2 = result;
		return result2;
	}

	/// <summary>
	/// Writes _Val into _Count consecutive slots; a count of 0 writes nothing.
	/// </summary>
	internal unsafe static void FillCount(PelneLiaControler.TorretiaCommand** _First, uint _Count, PelneLiaControler.TorretiaCommand** _Val, _Range_checked_iterator_tag checkedTag)
	{
		while (0u < _Count)
		{
			*(int*)_First = *(int*)_Val;
			_Count--;
			_First = (PelneLiaControler.TorretiaCommand**)((int)_First + 4);
		}
	}

	/// <summary>
	/// Same as CopyRange but counts with an unsigned value, and it fills raw slots that have not
	/// been set up yet.
	/// </summary>
	internal unsafe static PelneLiaControler.TorretiaCommand** UninitializedCopy(PelneLiaControler.TorretiaCommand** _First, PelneLiaControler.TorretiaCommand** _Last, PelneLiaControler.TorretiaCommand** _Dest, ah* allocator, _Scalar_ptr_iterator_tag pointerTag, _Range_checked_iterator_tag checkedTag)
	{
		uint num = (uint)((int)((int)_Last - (int)_First >> 2));
		PelneLiaControler.TorretiaCommand** result2;
		PelneLiaControler.TorretiaCommand** result = (PelneLiaControler.TorretiaCommand**)((int)_Dest + (int)(num * 4));
		if (num > 0u)
		{
			memmove_s(_Dest, num * 4, _First, num * 4);
		}
		result2 = result;
		return result2;
	}

	/// <summary>
	/// Sets the handles at +0 and +4 to -1, the Win32 invalid-handle value that CloseConnection
	/// tests for. It also zeroes the 512-byte buffer at +8, the int at +520, the controller pointer
	/// at +524 and the flag at +528.
	/// </summary>
	internal unsafe static SerialPortConnection* InitializeConnection(SerialPortConnection* e)
	{
		*(int*)e = -1;
		*(int*)((int)e + 4) = -1;
		*(int*)((int)e + 520) = 0;
		memset((void*)((int)e + 8), 0, 512);
		*(int*)((int)e + 524) = 0;
		*(sbyte*)((int)e + 528) = 0;
		return e;
	}

	internal unsafe static void DestroyConnection(SerialPortConnection* e)
	{
		CloseConnection(e);
	}

	/// <summary>
	/// Clears the flag at +528, then waits in 10 ms steps until the handle at +4 becomes -1; it
	/// blocks until something else resets that value. After that it closes the handle at +0.
	/// </summary>
	internal unsafe static void CloseConnection(SerialPortConnection* e)
	{
		*(sbyte*)((int)e + 528) = 0;
		while (*(int*)((int)e + 4) != -1)
		{
			Sleep(10u);
		}
		if (*(int*)e != -1)
		{
			// On a failed close it reads the error and returns, leaving the handle value in place.
			// Only a successful close sets it to -1, and that makes a later call skip the close.
			if (CloseHandle((void*)(*(int*)e)) == 0)
			{
				uint lastError = GetLastError();
				return;
			}
			*(int*)e = -1;
		}
	}

	/// <summary>
	/// Stores the controller as a 32-bit int at +524, the slot that InitializeConnection zeroes.
	/// </summary>
	internal unsafe static void SetController(SerialPortConnection* e, PelneLiaControler* Controler)
	{
		*(int*)((int)e + 524) = (int)Controler;
	}

}
