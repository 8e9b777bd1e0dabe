/*
 * Connects managed code to a native beam-design plugin built on MFC, ATL, COM and the C++ runtime,
 * and holds the start-up and shutdown plumbing for that mixed module. Most members are native
 * entry-point declarations for string, archive, memory, COM, variant and C++ exception helpers,
 * with thin wrappers over them: checked copying, tree and map iterator shims, per-type
 * deallocators, and BSTR and VARIANT clearing. A second group does design arithmetic for concrete
 * beams: it groups forces and ratios per span, picks the closest bar size, sums bar areas, works
 * out bar layers and effective bar counts, and sets the section shape. The rest manages loading: a
 * reference count across app domains, a lock object created on first use and reached through a GC
 * handle, exit lists stored as encoded pointers, and a GC-rooted message that names the load stage
 * in any ModuleLoadException that is thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Bentley.Structural.CsaA23_3_10;
using Bentley.Structural.GeometryApi1;
using CrtImplementationDetails;

internal partial class Module1
{
	/// <summary>
	/// Progress state for vtable setup, set back to zero by ResetInitializedVtables. Like every
	/// field below, it is marked FixedAddressValueType, so the runtime keeps it at one address for
	/// the field's lifetime.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State initializedVtables;

	/// <summary>
	/// Flag cleared by ResetIsDefaultDomain.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	/// <summary>
	/// Progress state for native initialization, set back to zero by ResetInitializedNative.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State initializedNative;

	/// <summary>
	/// Progress state for per-process initialization, set back to zero by
	/// ResetInitializedPerProcess.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State initializedPerProcess;

	/// <summary>
	/// DomainUnload sets this to 1 with Interlocked.Exchange, so only the first unload call gets
	/// past the guard and the teardown cannot run twice. ResetUninitialized sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int isUninitialized;

	/// <summary>
	/// While this is 0, DomainUnload returns without doing anything. ResetInitialized sets it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int isInitialized;

	/// <summary>
	/// Progress state for per-app-domain initialization, set back to zero by
	/// ResetInitializedPerAppDomain.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State initializedPerAppDomain;

	/// <summary>
	/// Capacity of the app-domain exit list, counted in entries. _initatexit_app_domain sets it to
	/// 32 for a 256-byte block, which is 8 bytes per function-pointer slot.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list. It holds the result of EncodePointer, so it has to go
	/// through DecodePointer before it can be used as an address.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End of the app-domain exit list. It starts equal to the begin pointer, which means the list
	/// is empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Number of AddLockRef calls not yet matched by ReleaseLockRef. When it drops back to zero the
	/// lock handle is freed.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Raw GCHandle value for the shared lock object, or null when no lock exists. GetLockHandle
	/// turns it back into a GCHandle.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// kernel32 function that reverses EncodePointer. The reliability contract declares that it
	/// will not corrupt state, which lets it be called inside constrained execution regions.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// Returns the runtime's encoded form of a null pointer. Encoded exit-list pointers can be
	/// compared with it rather than with a plain null.
	/// </summary>
	[DllImport("msvcr100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();

	/// <summary>
	/// Encodes a pointer so it can be stored. _initatexit_m and _initatexit_app_domain pass their
	/// freshly allocated exit-list blocks through it.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// This and the declarations that follow name no library and are marked as unmanaged
	/// implementations. All of them take raw pointers, so the caller owns every buffer and object
	/// passed in. This one returns the character buffer behind a string, and CompareStrings uses it
	/// to get its right operand.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* CSimpleStringGetString(ATL.CSimpleString* p0);

	/// <summary>
	/// Default constructor for a CString in caller-provided storage. Overloads further down copy
	/// from another CString, from wide or narrow text, or take an explicit string manager.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ATL.CString* CStringConstruct(ATL.CString* p0);

	/// <summary>
	/// Allocates p0 raw bytes. InitInstance uses it to get storage for the plugin object, and
	/// memory obtained here is released through delete.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* @new(ulong p0);

	/// <summary>
	/// Reads up to p2 bytes from the archive into p1 and returns a uint count.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern uint ArchiveRead(CArchive* p0, void* p1, uint p2);

	/// <summary>
	/// Writes p2 bytes from p1 into the archive.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ArchiveWrite(CArchive* p0, void* p1, uint p2);

	/// <summary>
	/// Flushes the archive's buffered data.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ArchiveFlush(CArchive* p0);

	/// <summary>
	/// Refills the archive buffer with up to p1 bytes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void ArchiveFillBuffer(CArchive* p0, uint p1);

	/// <summary>
	/// Reads a count from the archive as a 64-bit value. ArchiveWriteCount is its counterpart.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ulong ArchiveReadCount(CArchive* p0);

	/// <summary>
	/// Writes a count to the archive as a 64-bit value, in the form ArchiveReadCount reads back.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void ArchiveWriteCount(CArchive* p0, ulong p1);

	/// <summary>
	/// Raises an MFC invalid-argument exception. CheckedMemcpy calls it for any memcpy_s result it
	/// does not otherwise handle.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void AfxThrowInvalidArgException();

	/// <summary>
	/// Standard C ldiv: returns the quotient and remainder of p0 / p1 together in one structure.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal extern static _ldiv_t ldiv(int p0, int p1);

	/// <summary>
	/// Standard bounds-checked copy: it returns zero on success and a non-zero error code when the
	/// arguments are rejected. CheckedMemcpy maps these codes to exceptions.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int memcpy_s(void* p0, ulong p1, void* p2, ulong p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	/// <summary>
	/// Adds a new block to an MFC plex chain with room for p1 elements of p2 bytes each.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern CPlex* PlexCreate(CPlex** p0, ulong p1, ulong p2);

	/// <summary>
	/// Frees a whole plex chain starting at p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PlexFreeDataChain(CPlex* p0);

	/// <summary>
	/// Returns the runtime class record for the object base class. GetObjectRuntimeClass simply
	/// forwards to it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CRuntimeClass* GetObjectBaseClass();

	/// <summary>
	/// Frees a block obtained from AllocateBlock.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void FreeBlock(void* p0);

	/// <summary>
	/// Raises an MFC memory exception. CheckedMemcpy calls it when memcpy_s returns 12.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal extern static void AfxThrowMemoryException();

	/// <summary>
	/// Raises an archive exception carrying cause p0 and the file name p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void AfxThrowArchiveException(int p0, sbyte* p1);

	/// <summary>
	/// Allocates a block of p0 bytes. It pairs with FreeBlock.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* AllocateBlock(ulong p0);

	/// <summary>
	/// Registers a runtime class record with MFC.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void AfxClassInit(CRuntimeClass* p0);

	/// <summary>
	/// Destroys a CString in place. DestroyTreeValue uses it on the key stored at the start of a
	/// tree value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void CStringDestruct(ATL.CString* p0);

	/// <summary>
	/// This and the other __Cxx declarations are C++ exception-handling runtime helpers used when
	/// native exceptions cross into managed frames.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Stores p2 at index p1, growing the pointer array if the index is beyond its current size.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void PtrArraySetAtGrow(CPtrArray* p0, long p1, void* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Standard C modf: returns the fractional part of p0 and writes the integral part, with the
	/// same sign, to p1.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double modf(double p0, double* p1);

	/// <summary>
	/// Destroys a pointer array in place. It pairs with PtrArrayConstruct.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PtrArrayDestruct(CPtrArray* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern CPtrArray* PtrArrayConstruct(CPtrArray* p0);

	/// <summary>
	/// Raises the C++ length error with message p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void ThrowLengthError(sbyte* p0);

	/// <summary>
	/// Copy-constructs a std.exception from p1 into storage at p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.exception* ExceptionConstruct(std.exception* p0, std.exception* p1);

	/// <summary>
	/// Throws native object p0 described by throw information p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Raises the C++ out-of-range error with message p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ThrowOutOfRange(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern ATL.CString* CStringConstruct(ATL.CString* p0, ATL.CString* p1);

	/// <summary>
	/// Compares a CString with narrow text and returns a negative, zero or positive result.
	/// CompareStrings treats only a negative result as less than.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CStringCompare(ATL.CString* p0, sbyte* p1);

	/// <summary>
	/// Builds a COleVariant from the integer p0 using the variant type p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern COleVariant* OleVariantConstruct(COleVariant* p0, int p1, ushort p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern ATL.CString* CStringConstruct(ATL.CString* p0, char* p1);

	/// <summary>
	/// Standard bounds-checked string copy. It returns zero on success and an error code otherwise.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int strncpy_s(sbyte* p0, ulong p1, sbyte* p2, ulong p3);

	/// <summary>
	/// OLE automation call that releases whatever the variant owns and leaves it empty. It returns
	/// an HRESULT, which ClearOleVariant and ClearVariant discard.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int VariantClear(tagVARIANT* p0);

	/// <summary>
	/// Allocates a BSTR copy of p0. The result must be released with SysFreeString.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern char* SysAllocString(char* p0);

	/// <summary>
	/// Assigns one CString to another and returns the target.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ATL.CString* CStringAssign(ATL.CString* p0, ATL.CString* p1);

	/// <summary>
	/// Releases a BSTR. A null argument is allowed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void SysFreeString(char* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ATL.CString* CStringAssign(ATL.CString* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void ExceptionDestruct(std.exception* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern std.exception* ExceptionConstruct(std.exception* p0, sbyte** p1);

	/// <summary>
	/// Compares a CString with narrow text, ignoring case.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int CStringCompareNoCase(ATL.CString* p0, sbyte* p1);

	/// <summary>
	/// Removes leading and trailing whitespace in place and returns the same string.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ATL.CString* CStringTrim(ATL.CString* p0);

	/// <summary>
	/// Allocates a BSTR copy of the CString. The caller owns the result and frees it with
	/// SysFreeString.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern char* CStringAllocSysString(ATL.CString* p0);

	/// <summary>
	/// Joins two counted character runs into the string at p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CSimpleStringConcatenate(ATL.CSimpleString* p0, sbyte* p1, int p2, sbyte* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern ATL.CString* CStringConstruct(ATL.CString* p0, ATL.IAtlStringMgr* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.IAtlStringMgr* CStringGetManager(ATL.CString* p0);

	/// <summary>
	/// Standard C conversions of the leading text of p0. They report no errors, and text with no
	/// number at the start gives zero.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern double atof(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int atoi(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int atol(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern ATL.CString* CStringAssign(ATL.CString* p0, char* p1);

	/// <summary>
	/// Converts narrow text to a newly allocated BSTR that the caller frees.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern char* ConvertStringToBSTR(sbyte* p0);

	/// <summary>
	/// Sets a VARIANT to the empty state. It must run before a variant is first used or cleared.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void VariantInit(tagVARIANT* p0);

	/// <summary>
	/// Raises a COM error for the HRESULT p0. GetXmlNode uses it instead of returning a null
	/// interface.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void _com_issue_error(int p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ATL.CString* CStringConstruct(ATL.CString* p0, sbyte* p1);

	/// <summary>
	/// Returns the MFC module state currently in effect.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MODULE_STATE* AfxGetModuleState();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CSimpleStringGetLength(ATL.CSimpleString* p0);

	/// <summary>
	/// Returns the length of a null-terminated narrow string.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int StringLength(sbyte* p0);

	/// <summary>
	/// Puts the COM object p0 into its running state.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int OleRun(IUnknown* p0);

	/// <summary>
	/// Standard COM object creation. It returns an HRESULT and writes the interface pointer through
	/// p4.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	/// <summary>
	/// Win32 message formatting. With the allocate-buffer flag the buffer comes back through p6 and
	/// must be freed with LocalFree.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern uint FormatMessageA(uint p0, void* p1, uint p2, uint p3, sbyte* p4, uint p5, sbyte** p6);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int lstrlenA(sbyte* p0);

	/// <summary>
	/// Win32 local-heap allocation and release. LocalFree returns null when it succeeds.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* LocalAlloc(uint p0, ulong p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* LocalFree(void* p0);

	/// <summary>
	/// Converts a BSTR to newly allocated narrow text that the caller frees.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern sbyte* ConvertBSTRToString(char* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

	/// <summary>
	/// Runs the base CWinApp initialization. InitInstance calls it first and ignores the result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int WinAppInitInstance(CWinApp* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void WinAppDestruct(CWinApp* p0);

	/// <summary>
	/// Constructs a CWinApp in place with application name p1. WinAppDestruct destroys it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern CWinApp* WinAppConstruct(CWinApp* p0, sbyte* p1);

	/// <summary>
	/// Standard-library container bookkeeping for iterator ownership when a container is cleared or
	/// swapped.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ContainerOrphanAll(std._Container_base0* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void ContainerSwapAll(std._Container_base0* p0, std._Container_base0* p1);

	/// <summary>
	/// Constructs a simple string bound to string manager p1, for example the one returned by
	/// AfxGetStringManager.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ATL.CSimpleString* CSimpleStringConstruct(ATL.CSimpleString* p0, ATL.IAtlStringMgr* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ATL.IAtlStringMgr* AfxGetStringManager();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void CSimpleStringDestruct(ATL.CSimpleString* p0);

	/// <summary>
	/// Standard memmove: copies p2 bytes and is correct even when the source and destination
	/// overlap.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* memmove(void* p0, void* p1, ulong p2);

	/// <summary>
	/// MaintainStateConstruct switches to module state p1 and MaintainStateDestruct switches back,
	/// so the two must be paired around code that needs that state.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void MaintainStateDestruct(AFX_MAINTAIN_STATE2* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern AFX_MODULE_STATE* AfxGetStaticModuleState();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern AFX_MAINTAIN_STATE2* MaintainStateConstruct(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

	/// <summary>
	/// Releases a critical section. It must not be held by any thread when this runs.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Runtime fatal-error exit taking a message number.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal extern static void _amsg_exit(int p0);

	/// <summary>
	/// Sets up the buffer-overrun security cookie. It has to run before any guarded native code.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Suspends the thread for p0 milliseconds.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal extern static void Sleep(uint p0);

	/// <summary>
	/// _cexit runs the native exit-time handlers without ending the process.
	/// DefaultDomainExitCallback calls it only when native startup had run.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal extern static void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal extern static void terminate();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Native DLL entry points taking an instance handle, a reason code and a reserved pointer.
	/// PostRawDllMain calls RawDllMain with a null handle.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static int AfxIsModuleDll();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern HINSTANCE__* AfxGetInstanceHandleHelper();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	/// <summary>
	/// Two-argument delete with an empty body: it releases nothing. ConstructErrorType's failure
	/// path calls it.
	/// </summary>
	internal unsafe static void delete(void* d, void* i)
	{
	}

	internal unsafe static void CheckedMemcpy(
	  void* _S1,
	  ulong _S1max,
	  void* _S2,
	  ulong _N)
	{
	  // Copies through memcpy_s and turns its result into MFC exceptions, so callers never have to
	  // inspect a return code.
	  int num = Module1.memcpy_s(_S1, _S1max, _S2, _N);
	  switch (num)
	  {
		// A result of 0 or 80 returns normally. A result of 12 raises the memory exception, and
		// any other result, for example 22, raises the invalid-argument exception.
		case 0:
		case 80:
		  break;
		case 12:
		  Module1.AfxThrowMemoryException();
		  break;
		default:
		  Module1.AfxThrowInvalidArgException();
		  break;
	  }
	}

	/// <summary>
	/// Always reports 0.
	/// </summary>
	internal static int _AfxInitManaged() => 0;

	/// <summary>
	/// Archives nothing in either direction.
	/// </summary>
	internal unsafe static void SerializeObject(CObject* d, CArchive* ar)
	{
	}

	internal unsafe static void DeleteObject(void* p) => Module1.delete(p);

	/// <summary>
	/// Performs no checks, so any pointer, including null, passes.
	/// </summary>
	internal unsafe static void AssertValidObject(CObject* d)
	{
	}

	/// <summary>
	/// Writes nothing to the dump context.
	/// </summary>
	internal unsafe static void DumpObject(CObject* d, CDumpContext* dc)
	{
	}

	internal unsafe static CRuntimeClass* GetObjectRuntimeClass() => Module1.GetObjectBaseClass();

	internal unsafe static CDiagramData* AssignDiagramData(CDiagramData* d, CDiagramData* oDiagramData)
	{
	  // Returns early when an object is assigned to itself, so CopyDiagramData never gets the same
	  // object as both source and target. Returning d in both cases allows chained assignment.
	  if ((IntPtr) d == (IntPtr) oDiagramData)
		return d;
	  Module1.CopyDiagramData(d, oDiagramData);
	  return d;
	}

	/// <summary>
	/// True when dVal1 exceeds dVal2 - dTol. Example with dTol 0.001: (4.9999, 5) gives a
	/// difference of -0.0001, which is true, while (4.998, 5) gives -0.002, which is false. A
	/// difference of exactly -dTol counts as false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsGreaterOrEqual(double dVal1, double dVal2, double dTol) => dVal1 - dVal2 > -dTol;

	internal static int RoundDownToStep(double dValue, int nStep, double dTolerance)
	{
	  // Adds the tolerance before dividing so that values just under a step boundary land on it,
	  // then floors to a multiple of nStep. Example with step 25 and tolerance 0.01: 249.999
	  // becomes 250.009 / 25 = 10.0004, which floors to 10 and returns 250. Without the tolerance
	  // the result would be 225. Negative values round toward negative infinity, so -10 gives -25.
	  double num = (double) nStep;
	  int num1 = (int) (Math.Floor((dValue + dTolerance) / num) * num);
	  return num1;
	}

	internal unsafe static void AddSectionForce(
	  CCsaConcTemplateBase* d,
	  Dictionary<int, List<ICsaCrossSectionForce>> sectionForces,
	  int nSpan,
	  ICsaCrossSectionForce force)
	{
	  // Creates the span's list on first use. Forces are then appended in call order, and
	  // duplicates are kept.
	  if (!sectionForces.ContainsKey(nSpan))
		sectionForces.Add(nSpan, new List<ICsaCrossSectionForce>());
	  sectionForces[nSpan].Add(force);
	}

	internal unsafe static void AddForceRatio(
	  CCsaConcTemplateBase* d,
	  Dictionary<int, List<double>> forceRatios,
	  int nSpan,
	  double ratio)
	{
	  // Creates the span's ratio list on first use and appends in call order. GetFirstAndLastRatio
	  // sorts the list later, so insertion order does not matter to it.
	  if (!forceRatios.ContainsKey(nSpan))
		forceRatios.Add(nSpan, new List<double>());
	  forceRatios[nSpan].Add(ratio);
	}

	internal static ICsaIndividualRebarSection FindClosestRebar(
	  IEnumerable<ICsaIndividualRebarSection> rebars,
	  double dRequestedDiameter)
	{
	  // Keeps the bar with the smallest absolute difference in diameter. The flag lets the first
	  // bar seed the best difference. Because the test is strictly less, ties keep the earlier
	  // bar. Example: diameters 16, 20, 25 with a request of 22 give differences 6, 2, 3, so 20
	  // wins. A request of 18 ties 16 and 20 and returns 16. An empty sequence returns null.
	  ICsaIndividualRebarSection individualRebarSection1 = (ICsaIndividualRebarSection) null;
	  bool flag = true;
	  double num1 = 0.0;
	  foreach (ICsaIndividualRebarSection individualRebarSection2 in rebars)
	  {
		double num2 = Math.Abs(individualRebarSection2.Diameter - dRequestedDiameter);
		if (num2 < num1 || flag)
		{
		  num1 = num2;
		  individualRebarSection1 = individualRebarSection2;
		  flag = false;
		}
	  }
	  return individualRebarSection1;
	}

	internal static double SumRebarArea(IReadOnlyList<ICsaRebarSectionComponent> rebars)
	{
	  // Adds AsRaw over every component, so an empty list gives 0. A null list throws when foreach
	  // starts.
	  double num = 0.0;
	  foreach (ICsaRebarSectionComponent rebar in (IEnumerable<ICsaRebarSectionComponent>) rebars)
		num += rebar.AsRaw;
	  return num;
	}

	internal static int GetEffectiveBarCount(
	  [MarshalAs(UnmanagedType.U1), In] bool bAxisIsX,
	  double dB,
	  double dH,
	  double dClearCover,
	  int nBarsTop,
	  int nBarsSide,
	  double dLongBarDia,
	  double dLinkBarDia)
	{
	  // About the X axis the side bars are spread over the height. Otherwise the top bars are
	  // spread over the width.
	  int val = bAxisIsX ? nBarsSide : nBarsTop;
	  double num = bAxisIsX ? dH : dB;
	  // The clear gap between bars is (dimension - 2 covers - 2 link diameters - n bar diameters)
	  // / (n - 1). A gap of at most 150 gives n / 2 + 1 in integer division, and a wider gap gives
	  // n. Example: 600 - 80 - 20 - 4 x 25 = 400, divided by 3 is 133.3, so the result is 3. The
	  // same bars in 800 give a gap of 200, so the result is 4. With n of 1 the divisor is zero
	  // and a positive numerator becomes infinity, so 1 is returned.
	  return (num - dClearCover * 2.0 - dLinkBarDia * 2.0 - (double) val * dLongBarDia) / (double) (val - 1) <= 150.0 ? val / 2 + 1 : val;
	}

	/// <summary>
	/// Matches only WARN_EXCEED_ANALYSIS_AREA. Every other warning value gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExceedAnalysisAreaWarning(CsaWarning warning) => warning == CsaWarning.WARN_EXCEED_ANALYSIS_AREA;

	/// <summary>
	/// Returns the first int stored at the start of the structure.
	/// </summary>
	internal unsafe static int GetBeamInfoValue(CBeamInfo* d) => *(int*) d;

	/// <summary>
	/// The key CString sits at offset zero of a tree value (see GetTreeKey), so destroying the
	/// value destroys that string.
	/// </summary>
	internal unsafe static void DestroyTreeValue(std.CStringTreeValue* d) => Module1.CStringDestruct((ATL.CString*) d);

	/// <summary>
	/// Gives the strict ordering the tree relies on: true only when the left key sorts before the
	/// right one. Equal keys therefore compare false in both directions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareStrings(std.CStringLess* d, ATL.CString* _Left, ATL.CString* _Right) => Module1.CStringCompare(_Left, Module1.CSimpleStringGetString((ATL.CSimpleString*) _Right)) < 0;

	/// <summary>
	/// Two iterators are equal only when their first fields hold the same node address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TreeIteratorEquals(std.CStringTreeIterator* d, std.CStringTreeIterator* _Right) => *(long*) d == *(long*) _Right;

	/// <summary>
	/// Reads the node pointer held in the iterator's first field.
	/// </summary>
	internal unsafe static std.CStringTree._Node* GetTreeNode(std.CStringTreeConstIterator* d) => (std.CStringTree._Node*) *(long*) d;

	/// <summary>
	/// The left-child link is the node's first field, so the node address doubles as the address of
	/// that link.
	/// </summary>
	internal unsafe static std.CStringTree._Node** GetTreeNodeLeft(std.CStringTree._Node* _Pnode) => (std.CStringTree._Node**) _Pnode;

	/// <summary>
	/// The element count is ignored and the node is freed whole with delete. The same holds for
	/// every Deallocate wrapper below.
	/// </summary>
	internal unsafe static void DeallocateTreeNode(std.CStringNodeAllocator* d, std.CStringTree._Node* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	/// <summary>
	/// Advances in place and returns the same pointer, so the caller sees the moved iterator.
	/// </summary>
	internal unsafe static std.CStringTreeIterator* IncrementTreeIterator(std.CStringTreeIterator* d)
	{
	  Module1.IncrementTreeConstIterator((std.CStringTreeConstIterator*) d);
	  return d;
	}

	/// <summary>
	/// The key is the first member of the value, so this is a cast with no offset.
	/// </summary>
	internal unsafe static ATL.CString* GetTreeKey(std.CStringTreeValue* _Val) => (ATL.CString*) _Val;

	/// <summary>
	/// Steps back in place and returns the same pointer.
	/// </summary>
	internal unsafe static std.CStringTreeIterator* DecrementTreeIterator(std.CStringTreeIterator* d)
	{
	  Module1.DecrementTreeConstIterator((std.CStringTreeConstIterator*) d);
	  return d;
	}

	/// <summary>
	/// Releases whatever the variant owns. The HRESULT from VariantClear is discarded.
	/// </summary>
	internal unsafe static void ClearOleVariant(COleVariant* d) => Module1.VariantClear((tagVARIANT*) d);

	/// <summary>
	/// Releases nothing and has no effect.
	/// </summary>
	internal unsafe static void DestroyCodePlugin(CConcBeamCodePlugin* d)
	{
	}

	/// <summary>
	/// Same as ClearOleVariant, for the _variant_t wrapper.
	/// </summary>
	internal unsafe static void ClearVariant(_variant_t* d) => Module1.VariantClear((tagVARIANT*) d);

	/// <summary>
	/// All three of these queries return false whatever the object's state.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TemplateBeamQueryFirst(CCsaConcTemplateBeamInterface* d) => false;

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TemplateBeamQuerySecond(CCsaConcTemplateBeamInterface* d) => false;

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TemplateBeamQueryThird(CCsaConcTemplateBeamInterface* d) => false;

	internal unsafe static MSXML2.IXMLDOMNode* GetXmlNode(MSXML2.IXMLDOMNodePtr* d)
	{
	  // Reads the wrapped interface pointer. A null pointer raises a COM error with a fixed
	  // HRESULT through _com_issue_error instead of being returned, so callers never get null
	  // back. The reference count is not changed.
	  long num = *(long*) d;
	  if (num == 0L)
		Module1._com_issue_error(-2147467261);
	  return (MSXML2.IXMLDOMNode*) num;
	}

	internal unsafe static void FreeBstr(_bstr_t* d)
	{
	  // An empty BSTR wrapper is a no-op. Otherwise the data is released and the field zeroed, so
	  // a second call does nothing.
	  IntPtr intPtr = *(IntPtr*) d;
	  if (!(IntPtr.Zero != intPtr))
		return;
	  Module1.FreeBstrData((ulong) (long) intPtr);
	  *(IntPtr*) d = IntPtr.Zero;
	}

	internal unsafe static int InitInstance(CBeamCSAA23_10App* d)
	{
	  // Base application initialization runs first, and its result is ignored.
	  Module1.WinAppInitInstance((CWinApp*) d);
	  // Raw storage for the plugin. ConstructPlugin then builds the object in place.
	  CConcBeamCSAA23_10Plugin* csaConcBeamCsaa23_10Plugin1 = (CConcBeamCSAA23_10Plugin*) Module1.@new(96UL);
	  bool flag = false;
	  CConcBeamCSAA23_10Plugin* csaConcBeamCsaa23_10Plugin2;
	  try
	  {
		// If allocation returned null, nothing is constructed and the stored plugin pointer
		// becomes null.
		if (csaConcBeamCsaa23_10Plugin1 != null)
		{
		  csaConcBeamCsaa23_10Plugin2 = Module1.ConstructPlugin(csaConcBeamCsaa23_10Plugin1);
		  flag = true;
		}
		else
		{
		  csaConcBeamCsaa23_10Plugin2 = (CConcBeamCSAA23_10Plugin*) 0L;
		  flag = true;
		}
	  }
	  finally
	  {
		// The flag is set only after construction finishes. If ConstructPlugin throws, the finally
		// block releases the raw storage so it does not leak, and the exception still propagates.
		if (!flag)
		  Module1.delete((void*) csaConcBeamCsaa23_10Plugin1);
	  }
	  // Publishes the plugin pointer for the rest of the module. The method then always reports
	  // success with 1.
	  Module1.m_pPlugin = csaConcBeamCsaa23_10Plugin2;
	  return 1;
	}

	/// <summary>
	/// Fixed timeout value of 5000.
	/// </summary>
	internal unsafe static uint GetAppTimeout(CWinApp* d) => 5000;

	/// <summary>
	/// Always returns a null handle.
	/// </summary>
	internal unsafe static void* GetAppHandle(CWinApp* d) => IntPtr.Zero.ToPointer();

	/// <summary>
	/// Always returns zero flags.
	/// </summary>
	internal unsafe static uint GetAppFlags(CWinApp* d) => 0;

	/// <summary>
	/// The first two plugin queries return 1 and the last three return 0, whatever the plugin's
	/// state.
	/// </summary>
	internal unsafe static int PluginQueryFirst(CConcBeamCSAA23_10Plugin* d) => 1;

	internal unsafe static int PluginQuerySecond(CConcBeamCSAA23_10Plugin* d) => 1;

	internal unsafe static int PluginQueryThird(CConcBeamCSAA23_10Plugin* d) => 0;

	internal unsafe static int PluginQueryFourth(CConcBeamCSAA23_10Plugin* d) => 0;

	internal unsafe static int PluginQueryFifth(CConcBeamCSAA23_10Plugin* d) => 0;

	/// <summary>
	/// Frees the vector's element storage through its tidy routine.
	/// </summary>
	internal unsafe static void DestroyItemVector(std.ItemVector* d) => Module1.TidyItemVector((std.ItemVectorVal*) d);

	/// <summary>
	/// Both queries always return false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BeamInterfaceQueryFirst(CBeamInterface_CSAA23_10* d) => false;

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BeamInterfaceQuerySecond(CBeamInterface_CSAA23_10* d) => false;

	/// <summary>
	/// Reads the section type from the first int. Casting it to uint turns negative values into
	/// very large numbers, so only 0 and 1 give CSA_RECT_UNIT. Example: -1 becomes 4294967295,
	/// which is greater than 1, so the result is CSA_NONE.
	/// </summary>
	internal unsafe static CsaShapeType GetShapeType(CBeamInterface_CSAA23_10* d, BDISectionData* pSection) => (uint) *(int*) pSection > 1U ? CsaShapeType.CSA_NONE : CsaShapeType.CSA_RECT_UNIT;

	internal unsafe static int GetBarLayer(
	  CBeamInterface_CSAA23_10* d,
	  IReadOnlyList<ICsaIndividualRebarGroup> mainBars,
	  ICsaIndividualRebarGroup rebarGroup,
	  ICsaIndividualRebarGeometry rebar)
	{
	  // Positions other than top or bottom leave the layer at 0.
	  int num = 0;
	  double startRatio = rebar.StartRatio;
	  double endRatio = rebar.EndRatio;
	  double num1 = rebar.Location.Y;
	  BarPosition position = rebarGroup.Position;
	  // Sentinels for the lowest bottom Y and the highest top Y. If no main bar covers this rebar
	  // they stay unchanged.
	  double num2 = 1000000.0;
	  double num3 = -1000000.0;
	  foreach (ICsaIndividualRebarGroup mainBar in (IEnumerable<ICsaIndividualRebarGroup>) mainBars)
	  {
		foreach (ICsaIndividualRebarGeometry individualRebarGeometry in mainBar.BarGeometry)
		{
		  // Only main bars whose span covers the rebar's span, within 0.001 of the start and end
		  // ratios, are considered. The rebar itself can be one of them.
		  if (individualRebarGeometry.StartRatio <= startRatio + 0.001 && individualRebarGeometry.EndRatio >= endRatio - 0.001)
		  {
			if (position == BarPosition.BOTTOM_BAR_POSITION)
			{
			  if (individualRebarGeometry.Location.Y < num2)
				num2 = individualRebarGeometry.Location.Y;
			}
			else if (position == BarPosition.TOP_BAR_POSITION && individualRebarGeometry.Location.Y > num3)
			  num3 = individualRebarGeometry.Location.Y;
		  }
		}
	  }
	  // A bottom rebar more than 5 above the lowest covering bar is in layer 2, otherwise layer 3.
	  // A top rebar more than 5 below the highest covering bar is in layer 1, otherwise layer 0.
	  // Example: bottom bars at Y 50 and 100 put a rebar at 100 in layer 2 (100 > 55) and one at
	  // 52 in layer 3. With no covering bars, a bottom rebar gets layer 3 and a top rebar gets
	  // layer 0.
	  if (position == BarPosition.BOTTOM_BAR_POSITION)
	  {
		if (num1 > num2 + 5.0)
		  num = 2;
		else
		  num = 3;
	  }
	  else if (position == BarPosition.TOP_BAR_POSITION)
	  {
		if (num1 < num3 - 5.0)
		  num = 1;
		else
		  num = 0;
	  }
	  return num;
	}

	/// <summary>
	/// Frees the vector's element storage through its tidy routine.
	/// </summary>
	internal unsafe static void DestroyEntryVector(std.EntryVector* d) => Module1.TidyEntryVector((std.EntryVectorVal*) d);

	internal unsafe static List<ICsaConcreteSectionComponent> CreateConcreteComponents(
	  CBeamInterface_CSAA23_10* d,
	  ICsaCalculator calculator,
	  BDISectionData* pSection,
	  ICsaConcreteMaterial concreteMaterial,
	  ref IPoint2D webCentroid)
	{
	  List<ICsaConcreteSectionComponent> sectionComponentList = new List<ICsaConcreteSectionComponent>();
	  // webCentroid is passed by reference to CreateWebShape, so any value it writes reaches the
	  // caller. The flange shape is built whatever the section type.
	  IShape2D shape = Module1.CreateWebShape(d, pSection, ref webCentroid);
	  IShape2D flangeShape = Module1.CreateFlangeShape(d, pSection);
	  // The web is always the first component in the list.
	  ICsaConcreteSectionComponent sectionComponent1 = calculator.CreateConcreteSectionComponent(shape, concreteMaterial, true, true, true);
	  sectionComponentList.Add(sectionComponent1);
	  // The flange is added only when the section type is 1 and a flange shape exists, so the list
	  // holds one or two components.
	  if (*(int*) pSection == 1 && flangeShape != null)
	  {
		ICsaConcreteSectionComponent sectionComponent2 = calculator.CreateConcreteSectionComponent(flangeShape, concreteMaterial, false, false, false);
		sectionComponentList.Add(sectionComponent2);
	  }
	  return sectionComponentList;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetFirstAndLastRatio(CBeamInterface_CSAA23_10* d, Dictionary<int, List<double>> forceRatios, int nSpan, double* dFirst, double* dLast)
	{
	  // The indexer throws KeyNotFoundException if no ratio was ever added for the span.
	  List<double> numList = forceRatios[nSpan];
	  // Sorts the stored list in place, so its order stays changed for later readers. Example:
	  // ratios 0.7, 0.2, 0.5 give first 0.2 and last 0.7.
	  numList.Sort();
	  // On an empty list the method returns false and leaves both outputs untouched.
	  if (numList.Count == 0)
		return false;
	  *dFirst = numList[0];
	  *dLast = numList[numList.Count - 1];
	  return true;
	}

	/// <summary>
	/// Elements are 120 bytes apart from the base pointer in the first field. _Pos is not compared
	/// with the size, so the caller must keep it below the element count.
	/// </summary>
	internal unsafe static BDIBarSetData* GetBarSetDataAt(std.BarSetDataVector* d, ulong _Pos) => (BDIBarSetData*) ((long) (_Pos * 120UL) + *(long*) d);

	/// <summary>
	/// Equal only when both iterators refer to the same node address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IntMapIteratorEquals(std.IntMapIterator* d, std.IntMapIterator* _Right) => *(long*) d == *(long*) _Right;

	/// <summary>
	/// Strict less-than on the pointed-to ints, giving the ordering the int map needs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareInts(std.IntLess* d, int* _Left, int* _Right) => *_Left < *_Right;

	/// <summary>
	/// Reads the node pointer held in the iterator's first field.
	/// </summary>
	internal unsafe static std.IntMap._Node* GetIntMapNode(std.IntMapConstIterator* d) => (std.IntMap._Node*) *(long*) d;

	/// <summary>
	/// The left-child link is the node's first field.
	/// </summary>
	internal unsafe static std.IntMap._Node** GetIntMapNodeLeft(std.IntMap._Node* _Pnode) => (std.IntMap._Node**) _Pnode;

	/// <summary>
	/// The count argument is ignored and the node is freed whole.
	/// </summary>
	internal unsafe static void DeallocateIntMapNode(std.IntMapNodeAllocator* d, std.IntMap._Node* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	/// <summary>
	/// The count is ignored, and the whole array is freed with delete.
	/// </summary>
	internal unsafe static void DeallocateDoubles(std.DoubleAllocator* d, double* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	internal unsafe static void DeallocateRectSections(std.RectSectionAllocator* d, CRectSection* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	internal unsafe static void DeallocateBarSets(std.BarSetAllocator* d, BPBarSet* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	internal unsafe static void DeallocateBarDefinitions(std.BarDefinitionAllocator* d, BDIBarDefinition* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	internal unsafe static void DeallocateStations(std.StationAllocator* d, CBPStation* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	internal unsafe static void DeallocateOccupiedPositions(std.OccupiedPositionAllocator* d, OccupiedPosition* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	internal unsafe static void DeallocateBarSetData(std.BarSetDataAllocator* d, BDIBarSetData* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	internal unsafe static std.OtherMap._Node** GetOtherMapNodeLeft(std.OtherMap._Node* _Pnode) => (std.OtherMap._Node**) _Pnode;

	internal unsafe static void DeallocateOtherMapNode(std.OtherMapNodeAllocator* d, std.OtherMap._Node* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	internal unsafe static void DeallocateErrorTypes(std.ErrorTypeAllocator* d, ErrorType* _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	/// <summary>
	/// Advances in place and returns the same pointer.
	/// </summary>
	internal unsafe static std.IntMapIterator* IncrementIntMapIterator(std.IntMapIterator* d)
	{
	  Module1.IncrementIntMapConstIterator((std.IntMapConstIterator*) d);
	  return d;
	}

	internal unsafe static void ConstructErrorType(
	  std.ErrorTypeAllocator* _Alval,
	  ErrorType* _Pdest,
	  ErrorType* _Src)
	{
	  ErrorType* ptr = _Pdest;
	  ErrorType* voidPtr = _Pdest;
	  bool flag = false;
	  try
	  {
		// A null destination constructs nothing and returns normally.
		if (_Pdest == (ErrorType*) 0L)
		{
		  flag = true;
		}
		else
		{
		  *(int*) _Pdest = *(int*) _Src;
		  flag = true;
		}
	  }
	  finally
	  {
		// The flag is false only if the copy threw. In that case the two-argument delete is
		// called, and since its body is empty nothing is freed.
		if (!flag)
		  Module1.delete((void*) ptr, (void*) voidPtr);
	  }
	}

	/// <summary>
	/// The int key is the first member of the value.
	/// </summary>
	internal unsafe static int* GetIntMapKey(std.IntMapValue* _Val) => (int*) _Val;

	/// <summary>
	/// Steps back in place and returns the same pointer.
	/// </summary>
	internal unsafe static std.IntMapIterator* DecrementIntMapIterator(std.IntMapIterator* d)
	{
	  Module1.DecrementIntMapConstIterator((std.IntMapConstIterator*) d);
	  return d;
	}

	internal unsafe static void ConstructIntMapValue(
	  std.IntMapValueAllocator* _Alval,
	  std.IntMapValue* _Pdest,
	  std.IntMapValue* _Src)
	{
	  // Passes straight through to the copy-constructing helper.
	  Module1.ConstructIntMapValueCopy(_Alval, _Pdest, _Src);
	}

	internal unsafe static void DeallocateBarSetPointers(std.BarSetPointerAllocator* d, BPBarSet** _Ptr, ulong __unnamed001) => Module1.delete((void*) _Ptr);

	internal unsafe static void RegisterNativeCleanup()
	{
	  // Adds NativeDllCleanup to the managed exit list so that it runs during module exit.
	  Module1._atexit_m((delegate*<void>) &Module1.NativeDllCleanup);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeDllMainComplete()
	{
	  // A __native_dllmain_reason of uint.MaxValue returns true straight away, and so does any
	  // __native_vcclrit_reason other than uint.MaxValue.
	  if (Module1.__native_dllmain_reason == uint.MaxValue)
		return true;
	  if (Module1.__native_vcclrit_reason != uint.MaxValue)
		return true;
	  // Otherwise the result is true only when the reason is neither 1 nor 0.
	  return Module1.__native_dllmain_reason != 1U && Module1.__native_dllmain_reason != 0U;
	}

	/// <summary>
	/// Keeps both the original load failure and the later failure in one exception, so neither is
	/// lost.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException) => throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);

	internal static void ThrowModuleLoadException(string errorMessage) => throw new ModuleLoadException(errorMessage);

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException) => throw new ModuleLoadException(errorMessage, innerException);

	internal static void RegisterUninitializer(EventHandler handler) => ModuleUninitializer._ModuleUninitializer.AddHandler(handler);

	/// <summary>
	/// The cookie is ignored. The only effect is keeping a boxed value alive, and the result is
	/// always 0.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int EmptyCallback(void* cookie)
	{
	  GC.KeepAlive((object) int.MaxValue);
	  return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsNativeInitialization()
	{
	  // Native setup is needed when the default domain requires it and has no native state yet, or
	  // when the current domain requires it, has no native state and native startup has not begun.
	  return Module1.IsDefaultDomainInitNeeded() && !Module1.hasDefaultDomainNative || Module1.IsCurrentDomainInitNeeded() && !Module1.hasCurrentDomainNative && Module1.__native_startup_state == __enative_startup_state.__uninitialized;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPerProcessInitialized() => Module1.hasPerProcessInit;

	/// <summary>
	/// Each Reset method below puts one start-up field back to zero or false.
	/// </summary>
	internal static void ResetInitialized() => Module1.isInitialized = 0;

	internal static void ResetUninitialized() => Module1.isUninitialized = 0;

	internal static void ResetIsDefaultDomain() => Module1.isDefaultDomain = false;

	internal static void ResetInitializedVtables() => Module1.initializedVtables = 0;

	internal static void ResetInitializedPerProcess() => Module1.initializedPerProcess = 0;

	internal static void ResetInitializedPerAppDomain() => Module1.initializedPerAppDomain = 0;

	internal static void ResetInitializedNative() => Module1.initializedNative = 0;

	[SecurityCritical]
	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* d)
	{
	  // The message is set before this stage runs, so a load exception built afterwards from
	  // GetStringRootValue names this stage.
	  Module1.AssignStringRoot((StringGCRoot*) d, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
	  Module1.InitializeDefaultDomainNative();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeUninitializer(LanguageSupport* d)
	{
	  // The message is set before DomainUnload is registered, so a failure here reports this
	  // stage.
	  Module1.AssignStringRoot((StringGCRoot*) d, "The C++ module failed to load during registration for the unload events.\n");
	  Module1.RegisterUninitializer(Module1.DomainUnload);
	}

	[SecurityCritical]
	internal static void ExitAppDomain() => Module1._app_exit_callback();

	/// <summary>
	/// The cookie is ignored. Exit callbacks run first, then the default-domain flag is cleared.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int DefaultDomainExitCallback(void* cookie)
	{
	  Module1._exit_callback();
	  Module1.hasDefaultDomainNative = false;
	  // The native runtime is shut down only if it was started, and the startup state is then
	  // rewound so it could start again.
	  if (Module1.hasNativeStartup)
	  {
		Module1._cexit();
		Module1.__native_startup_state = __enative_startup_state.__uninitialized;
		Module1.hasNativeStartup = false;
	  }
	  Module1.hasCurrentDomainNative = false;
	  return 0;
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
	  // Returns if the module never finished initializing or if another call already swapped
	  // isUninitialized to 1.
	  if (Module1.isInitialized == 0 || Interlocked.Exchange(ref Module1.isUninitialized, 1) != 0)
		return;
	  // The last domain out also tears down default-domain state. Example: with two domains the
	  // count goes 2 to 1 on the first unload, which skips that step, and 1 to 0 on the second,
	  // which runs it. App-domain exit work runs for every domain.
	  bool flag = Interlocked.Decrement(ref Module1.appDomainRefCount) == 0;
	  Module1.ExitAppDomain();
	  if (!flag)
		return;
	  Module1.UninitializeDefaultDomain();
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void Cleanup(LanguageSupport* d, Exception innerException)
	{
	  try
	  {
		// Undoes the reference that InitializeLanguageSupport took, in the same order as
		// DomainUnload.
		bool flag = Interlocked.Decrement(ref Module1.appDomainRefCount) == 0;
		Module1.ExitAppDomain();
		if (!flag)
		  return;
		Module1.UninitializeDefaultDomain();
	  }
	  catch (Exception ex)
	  {
		Module1.ThrowNestedModuleLoadException(innerException, ex);
	  }
	  catch
	  {
		Module1.ThrowNestedModuleLoadException(innerException, (Exception) null);
	  }
	}

	[SecurityCritical]
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* d)
	{
	  // The first field holds a GC handle that DestroyLanguageSupport must later free.
	  Module1.ConstructStringRoot((StringGCRoot*) d);
	  return d;
	}

	[SecurityCritical]
	internal unsafe static void DestroyLanguageSupport(LanguageSupport* d) => Module1.DestroyStringRoot((StringGCRoot*) d);

	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeLanguageSupport(LanguageSupport* d)
	{
	  bool flag1 = false;
	  // The empty try with its work in the finally puts the increment and the flag in a
	  // constrained region, so a thread abort cannot separate them. The flag then tells the catch
	  // blocks exactly when Cleanup must give the reference back.
	  RuntimeHelpers.PrepareConstrainedRegions();
	  try
	  {
		// A generic message that later stages may replace with a more specific one.
		Module1.AssignStringRoot((StringGCRoot*) d, "The C++ module failed to load.\n");
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
		}
		finally
		{
		  Interlocked.Increment(ref Module1.appDomainRefCount);
		  flag1 = true;
		}
		Module1.InitializeModule(d);
	  }
	  catch (Exception ex)
	  {
		if (flag1)
		  Module1.Cleanup(d, ex);
		// Cleanup runs before the exception is thrown. The message read back is the last one
		// assigned, so it names the stage that failed. Cleanup can itself throw the nested
		// exception first.
		Module1.ThrowModuleLoadException(Module1.GetStringRootValue((StringGCRoot*) d), ex);
	  }
	  catch
	  {
		if (flag1)
		  Module1.Cleanup(d, (Exception) null);
		Module1.ThrowModuleLoadException(Module1.GetStringRootValue((StringGCRoot*) d), (Exception) null);
	  }
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static StringGCRoot* ConstructStringRoot(StringGCRoot* d)
	{
	  // Allocates a normal GC handle with a null target and stores its raw value in the first
	  // field. It must later be freed by DestroyStringRoot.
	  IntPtr handle = (IntPtr) GCHandle.Alloc((object) null);
	  *(IntPtr*) d = handle;
	  return d;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DestroyStringRoot(StringGCRoot* d)
	{
	  // Frees the handle and zeroes the slot, which marks it empty.
	  IntPtr intPtr = new IntPtr(*(void**) d);
	  GCHandle handle = (GCHandle) intPtr;
	  handle.Free();
	  *(IntPtr*) d = IntPtr.Zero;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static StringGCRoot* AssignStringRoot(StringGCRoot* d, string t)
	{
	  // Replaces the handle's target. ConstructStringRoot must have run first so that a handle
	  // exists.
	  IntPtr intPtr = new IntPtr(*(void**) d);
	  GCHandle handle = (GCHandle) intPtr;
	  handle.Target = (object) t;
	  return d;
	}

	[SecuritySafeCritical]
	internal unsafe static string GetStringRootValue(StringGCRoot* d)
	{
	  // Returns the string currently rooted, or null if nothing was assigned.
	  IntPtr intPtr = new IntPtr(*(void**) d);
	  GCHandle handle = (GCHandle) intPtr;
	  return (string) handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
	  // Returns the handle boxed, or null when no lock has been created.
	  if (Module1.lockHandle != null)
	  {
		IntPtr handle = new IntPtr(Module1.lockHandle);
		return (ValueType) GCHandle.FromIntPtr(handle);
	  }
	  return (ValueType) null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void SetLockObject(object value)
	{
	  // Clears the old handle value before a new one is allocated for value.
	  Module1.lockHandle = (void*) 0L;
	  Module1.AllocateLockHandle(value);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized() => Module1.GetLockObject() != null;

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void AddLockRef()
	{
	  // The first reference creates the lock object and restarts the count. Example: on a fresh
	  // start the count goes from 0 to 1, and a second call makes it 2.
	  if (!Module1.IsLockInitialized())
	  {
		Module1.SetLockObject(new object());
		Module1.lockRefCount = 0;
	  }
	  ++Module1.lockRefCount;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockRef()
	{
	  // When the count reaches zero the handle is freed, and the next AddLockRef creates a new
	  // lock object.
	  --Module1.lockRefCount;
	  if (Module1.lockRefCount == 0)
		Module1.FreeLockHandle();
	}

	/// <summary>
	/// EnterLock and ExitLock must be paired on the same thread, because Monitor.Exit from a thread
	/// that does not own the lock throws.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock() => Monitor.Enter(Module1.GetLockObject());

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock() => Monitor.Exit(Module1.GetLockObject());

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
	  // Enters only when a lock exists. A true result tells the caller a matching TryExitLock is
	  // needed.
	  bool flag = false;
	  if (Module1.IsLockInitialized())
	  {
		Module1.EnterLock();
		flag = true;
	  }
	  return flag;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
	  // Exits only when a lock exists and reports whether it did.
	  bool flag = false;
	  if (Module1.IsLockInitialized())
	  {
		Module1.ExitLock();
		flag = true;
	  }
	  return flag;
	}

	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool AcquireLock()
	{
	  // Adds a reference, creating the lock if needed, then reports whether a lock exists.
	  Module1.AddLockRef();
	  return Module1.IsLockInitialized();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLock() => Module1.ReleaseLockRef();

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
	  // Allocates 256 bytes of unmanaged memory, stores them encoded as both begin and end (an
	  // empty list) and sets a capacity of 32 slots of 8 bytes. It returns 1 when the lock was
	  // obtained and 0 otherwise. The block must be released with Marshal.FreeHGlobal.
	  bool flag = true;
	  int num = 0;
	  if (Module1.AcquireLock() == flag)
	  {
		void* pointer = (void*) Marshal.AllocHGlobal(256).ToPointer();
		Module1.onExitBegin = (delegate*<void>*) Module1.EncodePointer(pointer);
		Module1.onExitEnd = Module1.onExitBegin;
		Module1.exitListSize = 32UL;
		num = 1;
	  }
	  return num;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
	  // Same setup as _initatexit_m for the app-domain list, except that it returns 1 even when
	  // the lock was not obtained.
	  if (Module1.AcquireLock() == true)
	  {
		void* pointer = (void*) Marshal.AllocHGlobal(256).ToPointer();
		Module1.__onexitbegin_app_domain = (delegate*<void>*) Module1.EncodePointer(pointer);
		Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
		Module1.__exit_list_size_app_domain = 32UL;
	  }
	  return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
	  // The handle of the module that contains ThisModule, which ResolveMethodToken resolves
	  // tokens against.
	  return typeof (ThisModule).Module.ModuleHandle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken)
	{
	  // The low 32 bits of the pointer value are read as a method token in this module and
	  // resolved to the method's native entry point.
	  IntPtr functionPointer = Module1.GetThisModuleHandle().ResolveMethodHandle(unchecked ((int) (long) methodToken)).GetFunctionPointer();
	  return (delegate*<void*>) functionPointer.ToPointer();
	}

	internal unsafe static PostRawDllMain* ConstructPostRawDllMain(PostRawDllMain* d)
	{
	  // Calls RawDllMain with a null handle, reason 1 and no reserved pointer.
	  // DestroyPostRawDllMain makes the matching call with reason 0, so the two must be paired.
	  Module1.RawDllMain((HINSTANCE__*) 0L, 1U, (void*) 0L);
	  return d;
	}

	internal unsafe static void DestroyPostRawDllMain() => Module1.RawDllMain((HINSTANCE__*) 0L, 0U, (void*) 0L);
}
