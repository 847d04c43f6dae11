/*
 * Declares managed views of COM interfaces for API, device and display controls and for
 * gesture-action notification, plus three sink helper classes that receive COM event callbacks.
 * Calls on the interfaces run through the runtime's COM interop, which matches each member to a
 * dispatch identifier or vtable slot. Each sink helper implements one events interface and
 * forwards each callback to a public delegate field when one is assigned. The device control links
 * the two halves of the file: it creates the gesture notification object through
 * CreateGestureActionNotification.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LANTEBEX.SYNCTRLLib
{
	#region Intefaces

	/// <summary>
	/// ComImport with a Guid binds this interface to an existing COM interface. Because it is dual,
	/// the runtime calls members through vtable slots taken in declaration order, so reordering or
	/// inserting members would call the wrong native method.
	/// </summary>
	[ComImport]
	[Guid("5C66C161-9F39-42E2-A0E8-B0787560F058")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ISynAPICtrl
	{
		/// <summary>
		/// InternalCall marks members with no managed body; COM interop supplies the call, as on
		/// every member below.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Initialize();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		int FindDevice(SynConnectionType eConnectionType, SynDeviceType eDeviceType, [In] int lLast);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		int GetLongProperty(SynAPIProperty eProperty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void SetLongProperty(SynAPIProperty eProperty, [In] int newVal);

		/// <summary>
		/// The native BSTR result becomes a managed string; the marshaler releases the native copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetStringProperty(SynAPIStringProperty eProperty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void HardwareBroadcast(int lAction);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void PersistState(int lStateFlags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void RestoreState(int lStateFlags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void Deactivate();
	}

	/// <summary>
	/// FHidden only hides the interface from type browsers. Calls work the same as on the unhidden
	/// interfaces.
	/// </summary>
	[ComImport]
	[Guid("8317C718-98AB-484A-A12F-EDEB48C8B39F")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ISynDeviceCtrl
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Select(int lDeviceHandle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		int GetLongProperty(SynDeviceProperty eProperty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void SetLongProperty(SynDeviceProperty eProperty, [In] int newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetStringProperty(SynDeviceProperty eProperty);

		/// <summary>
		/// The packet object is passed as a COM interface pointer, not copied field by field, so
		/// the callee works on the same object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		int LoadPacket([In] [MarshalAs(UnmanagedType.Interface)] SynPacketCtrl pPacket);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void ForceMotion(int lDeltaX, int lDeltaY, int lButtonState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void ForcePacket([MarshalAs(UnmanagedType.Interface)] SynPacketCtrl pPacket);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void Acquire(int lFlags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void Unacquire();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void Deactivate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		int GetLongPropertyDefault(SynDeviceProperty eProperty);

		/// <summary>
		/// Both buffers are SAFEARRAYs of unsigned bytes passed by ref in both directions. The
		/// callee may hand back a different array, so callers must read write and read again after
		/// the call rather than keep earlier references.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void BulkTransaction(int ulWriteLength,
			[In] [Out] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref byte[] write,
			int ulReadLength,
			[In] [Out] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref byte[] read);

		/// <summary>
		/// Marshals its buffers exactly like BulkTransaction: byte SAFEARRAYs by ref, which the
		/// callee may replace.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void DiagnosticTransaction(int ulWriteLength,
			[In] [Out] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref byte[] write,
			int ulReadLength,
			[In] [Out] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref byte[] read);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		int GetAddressableProperty(SynDeviceProperty eProperty, [In] int lAddress);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void SetAddressableProperty(SynDeviceProperty eProperty, [In] int lAddress, [In] int newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		void ForceMotionWithWheel(int lDeltaX, int lDeltaY, int lButtonState, int lDeltaWheel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		int LoadGroup([In] [MarshalAs(UnmanagedType.Interface)] SynGroupCtrl pGroup);

		/// <summary>
		/// The result arrives as an interface pointer wrapped by a runtime callable wrapper, which
		/// keeps the COM object alive while referenced.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ISynGestureActionNotification CreateGestureActionNotification();
	}

	/// <summary>
	/// Display control interface; like the device interface it is dual and hidden, and member order
	/// fixes the vtable layout.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("338CF912-683E-438E-9641-76AAD2D62E22")]
	public interface ISynDisplayCtrl
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		int GetLongProperty(SynDisplayProperty eProperty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void SetLongProperty(SynDisplayProperty eProperty, int newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Select(int lDeviceHandle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Flush(SynFlushMethod eMethod);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void Acquire(SynDisplayAquisitionMethod eMethod);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Unacquire();

		/// <summary>
		/// The picture is passed as an IDispatch pointer, so any object exposed to COM through
		/// IDispatch is accepted.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void SendPicture([MarshalAs(UnmanagedType.IDispatch)] object pVal);

		/// <summary>
		/// SpecialName get_ members are COM parameterized property getters. Each takes one int
		/// argument and returns an int, and is called as an ordinary method from C#.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(9)]
		int get_PixelY(int lTouchY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(10)]
		int get_TouchX(int lPixelX);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(11)]
		int get_TouchY(int lPixelY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void Deactivate();
	}

	/// <summary>
	/// Each boolean property has a getter and setter sharing one DispId, matching a COM
	/// propget/propput pair.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("7B6F4EA1-7E7B-457B-BE3D-51EC1F6D24B0")]
	public interface ISynGestureActionNotification
	{
		/// <summary>
		/// In COM interop a bool here marshals by default as VARIANT_BOOL, where true is -1 rather
		/// than 1.
		/// </summary>
		[DispId(1)]
		bool NotifyHScroll
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		bool NotifyVScroll
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		bool NotifyZoom
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		bool NotifyRotate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}

		[DispId(5)]
		bool NotifyActions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			set;
		}

		[DispId(6)]
		bool NotifyRegardlessOfFocus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void StartNotifications();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void StopNotifications();
	}

	#endregion

	#region Implementation classes

	/// <summary>
	/// Implements the API events interface and passes each OnNotify callback to a delegate.
	/// ClassInterface None exposes only the implemented events interface to COM.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _ISynAPICtrlEvents_SinkHelper : _ISynAPICtrlEvents
	{
		/// <summary>
		/// Null until assigned. A callback that arrives while it is null is dropped without error.
		/// </summary>
		public _ISynAPICtrlEvents_OnNotifyEventHandler m_OnNotifyDelegate;
		/// <summary>
		/// Public cookie field set to 0 by the constructor; nothing in this class reads it.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// The delegate is read once for the null check and again for the call, so clearing it from
		/// another thread between the two can throw.
		/// </summary>
		public void OnNotify(SynNotificationReason reason)
		{
			if (m_OnNotifyDelegate != null)
			{
				m_OnNotifyDelegate(reason);
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly can create sinks.
		/// </summary>
		internal _ISynAPICtrlEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnNotifyDelegate = null;
		}
	}

	/// <summary>
	/// Same forwarding pattern for device OnPacket callbacks, which carry no arguments.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _ISynDeviceCtrlEvents_SinkHelper : _ISynDeviceCtrlEvents
	{
		public _ISynDeviceCtrlEvents_OnPacketEventHandler m_OnPacketDelegate;
		public int m_dwCookie;

		public void OnPacket()
		{
			if (m_OnPacketDelegate != null)
			{
				m_OnPacketDelegate();
			}
		}

		internal _ISynDeviceCtrlEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnPacketDelegate = null;
		}
	}

	/// <summary>
	/// Same forwarding pattern for display OnMessage callbacks, which pass the message value
	/// through unchanged.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _ISynDisplayCtrlEvents_SinkHelper : _ISynDisplayCtrlEvents
	{
		public _ISynDisplayCtrlEvents_OnMessageEventHandler m_OnMessageDelegate;
		public int m_dwCookie;

		public void OnMessage(SynDisplayMessage message)
		{
			if (m_OnMessageDelegate != null)
			{
				m_OnMessageDelegate(message);
			}
		}

		internal _ISynDisplayCtrlEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnMessageDelegate = null;
		}
	}

	#endregion
}
