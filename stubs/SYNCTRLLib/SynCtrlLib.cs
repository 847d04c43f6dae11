// Stand-in for the touchpad maker's COM control (the rest of the interop assembly that
// LANTEBEX.SYNCTRLLib/src/Interop.SynCtrlLib4.cs belongs to). The control drives a device, so
// it is not rebuilt: SynAPICtrlClass and SynDeviceCtrlClass are plain managed classes for one
// touchpad whose properties are kept in memory, so a value set reads back. Only the members the
// built code calls (LANTEBEX.Util's SynTPCtrl) do work; the other interface members throw
// NotSupportedException. The enum values are plain numbers chosen here, not the type library's
// (they cannot be derived from this repository); enums that the built code only passes through
// LANTEBEX.SYNCTRLLib's signatures have no members.
using System;
using System.Collections.Generic;

namespace LANTEBEX.SYNCTRLLib
{
	#region Enums

	public enum SynConnectionType
	{
		SE_ConnectionAny = 0
	}

	public enum SynDeviceType
	{
		SE_DeviceTouchPad = 0
	}

	public enum SynDeviceProperty
	{
		SP_DisableState = 0
	}

	public enum SynAPIProperty
	{
	}

	public enum SynAPIStringProperty
	{
	}

	public enum SynDisplayProperty
	{
	}

	public enum SynFlushMethod
	{
	}

	public enum SynDisplayAquisitionMethod
	{
	}

	public enum SynNotificationReason
	{
	}

	public enum SynDisplayMessage
	{
	}

	#endregion

	#region Coclass and event interfaces

	public interface SynAPICtrl : ISynAPICtrl
	{
	}

	public interface SynDeviceCtrl : ISynDeviceCtrl
	{
	}

	public interface SynPacketCtrl
	{
	}

	public interface SynGroupCtrl
	{
	}

	public interface _ISynAPICtrlEvents
	{
		void OnNotify(SynNotificationReason reason);
	}

	public interface _ISynDeviceCtrlEvents
	{
		void OnPacket();
	}

	public interface _ISynDisplayCtrlEvents
	{
		void OnMessage(SynDisplayMessage message);
	}

	public delegate void _ISynAPICtrlEvents_OnNotifyEventHandler(SynNotificationReason reason);

	public delegate void _ISynDeviceCtrlEvents_OnPacketEventHandler();

	public delegate void _ISynDisplayCtrlEvents_OnMessageEventHandler(SynDisplayMessage message);

	#endregion

	#region Stand-in classes

	/// <summary>
	/// The machine's one touchpad: its handle and its properties, shared by every control object as
	/// the hardware is.
	/// </summary>
	internal static class StandInTouchPad
	{
		internal const int Handle = 1;
		internal static readonly Dictionary<SynDeviceProperty, int> Properties = new Dictionary<SynDeviceProperty, int>();
	}

	public class SynAPICtrlClass : SynAPICtrl
	{
		public void Initialize()
		{
		}

		/// <summary>
		/// Returns the handle of the next device of the type after lLast (-1 starts the search), or
		/// -1 when there is none.
		/// </summary>
		public int FindDevice(SynConnectionType eConnectionType, SynDeviceType eDeviceType, int lLast)
		{
			if (eDeviceType == SynDeviceType.SE_DeviceTouchPad && lLast < StandInTouchPad.Handle)
				return StandInTouchPad.Handle;
			return -1;
		}

		public void Activate()
		{
		}

		public void Deactivate()
		{
		}

		public int GetLongProperty(SynAPIProperty eProperty) { throw new NotSupportedException(); }
		public void SetLongProperty(SynAPIProperty eProperty, int newVal) { throw new NotSupportedException(); }
		public string GetStringProperty(SynAPIStringProperty eProperty) { throw new NotSupportedException(); }
		public void HardwareBroadcast(int lAction) { throw new NotSupportedException(); }
		public void PersistState(int lStateFlags) { throw new NotSupportedException(); }
		public void RestoreState(int lStateFlags) { throw new NotSupportedException(); }
	}

	public class SynDeviceCtrlClass : SynDeviceCtrl
	{
		private int _device = -1;

		public void Select(int lDeviceHandle)
		{
			if (lDeviceHandle != StandInTouchPad.Handle)
				throw new ArgumentException("No device with this handle", "lDeviceHandle");
			_device = lDeviceHandle;
		}

		public void Activate()
		{
		}

		public void Deactivate()
		{
		}

		/// <summary>
		/// A property never set reads 0 (for SP_DisableState: enabled).
		/// </summary>
		public int GetLongProperty(SynDeviceProperty eProperty)
		{
			if (_device < 0)
				throw new InvalidOperationException("No device selected");
			lock (StandInTouchPad.Properties)
			{
				int value;
				return StandInTouchPad.Properties.TryGetValue(eProperty, out value) ? value : 0;
			}
		}

		public void SetLongProperty(SynDeviceProperty eProperty, int newVal)
		{
			if (_device < 0)
				throw new InvalidOperationException("No device selected");
			lock (StandInTouchPad.Properties)
			{
				StandInTouchPad.Properties[eProperty] = newVal;
			}
		}

		public string GetStringProperty(SynDeviceProperty eProperty) { throw new NotSupportedException(); }
		public int LoadPacket(SynPacketCtrl pPacket) { throw new NotSupportedException(); }
		public void ForceMotion(int lDeltaX, int lDeltaY, int lButtonState) { throw new NotSupportedException(); }
		public void ForcePacket(SynPacketCtrl pPacket) { throw new NotSupportedException(); }
		public void Acquire(int lFlags) { throw new NotSupportedException(); }
		public void Unacquire() { throw new NotSupportedException(); }
		public int GetLongPropertyDefault(SynDeviceProperty eProperty) { throw new NotSupportedException(); }
		public void BulkTransaction(int ulWriteLength, ref byte[] write, int ulReadLength, ref byte[] read) { throw new NotSupportedException(); }
		public void DiagnosticTransaction(int ulWriteLength, ref byte[] write, int ulReadLength, ref byte[] read) { throw new NotSupportedException(); }
		public int GetAddressableProperty(SynDeviceProperty eProperty, int lAddress) { throw new NotSupportedException(); }
		public void SetAddressableProperty(SynDeviceProperty eProperty, int lAddress, int newVal) { throw new NotSupportedException(); }
		public void ForceMotionWithWheel(int lDeltaX, int lDeltaY, int lButtonState, int lDeltaWheel) { throw new NotSupportedException(); }
		public int LoadGroup(SynGroupCtrl pGroup) { throw new NotSupportedException(); }
		public ISynGestureActionNotification CreateGestureActionNotification() { throw new NotSupportedException(); }
	}

	#endregion
}
