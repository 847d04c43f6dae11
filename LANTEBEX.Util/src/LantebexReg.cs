/*
 * Maps named settings under the SOFTWARE\LANTEBEX registry tree to static C# properties, grouped
 * in nested classes by subkey (ECO, OSD, QuickButtons, and GManager with its own subkeys). Most
 * properties call a small set of private helpers that open a key under HKEY_LOCAL_MACHINE through
 * RegOp, read or write one value, and close the handle in a finally block. Booleans are stored as
 * DWORD 0 or 1. Each helper throws Win32Exception when the key cannot be opened; errors after the
 * key is open are caught and turned into a default value, or into no report at all for writes. A
 * few per-user properties use Microsoft.Win32.Registry on HKEY_CURRENT_USER or HKEY_USERS instead,
 * creating the subkey on demand and falling back to, or seeding from, the machine-wide value.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace LANTEBEX.Util
{
	/// <summary>
	/// Holds every setting: the nested classes only supply subkey paths and value names, and each
	/// registry access goes either through the helpers below or, for per-user values, through
	/// Microsoft.Win32.Registry directly.
	/// </summary>
	public static class LantebexReg
	{
		/// <summary>
		/// Root path, relative to HKEY_LOCAL_MACHINE in the helpers and to HKEY_CURRENT_USER or
		/// HKEY_USERS in the per-user members; each nested class builds its key by appending a
		/// subkey, so changing this moves the whole tree.
		/// </summary>
		static string key = @"SOFTWARE\LANTEBEX";

		/// <summary>
		/// Access masks for the RegOp helpers: each Get helper opens with KEY_READ and each Set
		/// helper opens with KEY_WRITE.
		/// </summary>
		const int KEY_READ = 0x20019;
		const int KEY_WRITE = 0x20006;

		/// <summary>
		/// Reads a DWORD from HKEY_LOCAL_MACHINE\path. The key must exist, because a failure to
		/// open it is thrown as Win32Exception. Once the key is open, a missing value, a query
		/// result that is not Int32, or any exception from the query all give 0, so callers cannot
		/// tell a stored 0 from an absent value.
		/// </summary>
		public static Int32 GetIntValue(String path, String name)
		{
			Int32 result = 0;
			UIntPtr hKey = UIntPtr.Zero;
			int retVal = 0;

			// RegOpenKeyEx returns a Win32 status code; anything other than ERROR_SUCCESS is
			// thrown with that code, and hKey is not used after that.
			if ((retVal = RegOp.RegOpenKeyEx(RegOp.HKEY_LOCAL_MACHINE, path, 0, KEY_READ, out hKey)) != RegOp.ERROR_SUCCESS)
			{
				throw new Win32Exception(retVal);
			}

			try
			{
				Object val = RegOp.RegQueryValue(hKey, name);
				// A type test rather than a cast, so a value stored with another type returns the
				// default instead of throwing.
				if (val is Int32)
					result = (Int32)val;
			}
			catch { }
			finally
			{
				// Runs whether the query succeeded or threw, so the handle opened above is
				// released on every path past the open.
				RegOp.RegCloseKey(hKey);
			}

			return result;
		}


		/// <summary>
		/// Writes a REG_DWORD under HKEY_LOCAL_MACHINE\path. The key must already exist, because it
		/// is opened, not created. Only a failure to open it reaches the caller, as Win32Exception;
		/// the RegSetValueEx return code is not examined, and exceptions inside the try are caught.
		/// </summary>
		public static void SetIntValue(String path, String name, Int32 value)
		{
			UIntPtr hKey = UIntPtr.Zero;
			int retVal = 0;

			if ((retVal = RegOp.RegOpenKeyEx(RegOp.HKEY_LOCAL_MACHINE, path, 0, KEY_WRITE, out hKey)) != RegOp.ERROR_SUCCESS)
			{
				throw new Win32Exception(retVal);
			}

			try
			{
				// Marshal.SizeOf(Int32) is 4, so the value goes out as a 4-byte unmanaged buffer;
				// for example, 300 is written as the bytes 2C 01 00 00 on a little-endian machine.
				Int32 length = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int32));
				IntPtr pBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(length);
				System.Runtime.InteropServices.Marshal.WriteInt32(pBuffer, value);
				RegOp.RegSetValueEx(hKey, name, IntPtr.Zero, LANTEBEX.Util.RegKeyValueTypes.REG_DWORD, pBuffer, length);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pBuffer);
			}
			catch { }
			finally
			{
				RegOp.RegCloseKey(hKey);
			}
		}

		/// <summary>
		/// Any nonzero DWORD reads as true, so 2 and -1 both give true. Like GetIntValue, it throws
		/// when the key is missing and gives false when the value is absent.
		/// </summary>
		private static Boolean GetBoolValue(String path, String name)
		{
			Int32 value = 0;
			value = GetIntValue(path, name);
			return value == 0 ? false : true;
		}

		/// <summary>
		/// Stores true as 1 and false as 0 through SetIntValue, so the same key rules and
		/// unreported write failures apply.
		/// </summary>
		private static void SetBoolValue(String path, String name, Boolean value)
		{
			SetIntValue(path, name, value ? 1 : 0);
		}

		/// <summary>
		/// String counterpart of GetIntValue. It throws Win32Exception when the key cannot be
		/// opened, returns the value only when the query produced a String, and returns an empty
		/// string otherwise, so an empty stored value and a missing one look the same.
		/// </summary>
		public static String GetStringValue(String path, String name)
		{
			String result = "";
			UIntPtr hKey = UIntPtr.Zero;
			int retVal = 0;

			if ((retVal = RegOp.RegOpenKeyEx(RegOp.HKEY_LOCAL_MACHINE, path, 0, KEY_READ, out hKey)) != RegOp.ERROR_SUCCESS)
			{
				throw new Win32Exception(retVal);
			}

			try
			{
				Object val = RegOp.RegQueryValue(hKey, name);
				if (val is String)
					result = (String)val;
			}
			catch { }
			finally
			{
				RegOp.RegCloseKey(hKey);
			}

			return result;
		}

		/// <summary>
		/// Writes a REG_SZ value; the key must exist and be openable for writing, or Win32Exception
		/// is thrown.
		/// </summary>
		private static void SetStringValue(String path, String name, String value)
		{
			UIntPtr hKey = UIntPtr.Zero;
			int retVal = 0;

			if ((retVal = RegOp.RegOpenKeyEx(RegOp.HKEY_LOCAL_MACHINE, path, 0, KEY_WRITE, out hKey)) != RegOp.ERROR_SUCCESS)
			{
				throw new Win32Exception(retVal);
			}

			try
			{
				// Encodes to UTF-16 little-endian with an explicit terminator counted in the
				// length; for example, ab becomes a, b and a null character, 3 chars of 2 bytes
				// each, 6 bytes. A null value concatenates as empty, so only the 2-byte terminator
				// is written.
				Byte[] data = System.Text.Encoding.Unicode.GetBytes(value + '\0');
				IntPtr pBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(data.Length);
				System.Runtime.InteropServices.Marshal.Copy(data, 0, pBuffer, data.Length);
				RegOp.RegSetValueEx(hKey, name, IntPtr.Zero, LANTEBEX.Util.RegKeyValueTypes.REG_SZ, pBuffer, data.Length);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pBuffer);
			}
			catch { }
			finally
			{
				RegOp.RegCloseKey(hKey);
			}
		}

		/// <summary>
		/// Reads a value as a String array. It returns null, not an empty array, when the query
		/// yields anything else or throws; the key must exist.
		/// </summary>
		private static String[] GetStringListValue(String path, String name)
		{
			String[] result = null;
			UIntPtr hKey = UIntPtr.Zero;
			int retVal = 0;

			if ((retVal = RegOp.RegOpenKeyEx(RegOp.HKEY_LOCAL_MACHINE, path, 0, KEY_READ, out hKey)) != RegOp.ERROR_SUCCESS)
			{
				throw new Win32Exception(retVal);
			}

			try
			{
				Object val = RegOp.RegQueryValue(hKey, name);
				if (val is String[])
					result = (String[])val;
			}
			catch { }
			finally
			{
				RegOp.RegCloseKey(hKey);
			}

			return result;
		}

		/// <summary>
		/// Reads raw bytes, returning null when the value is absent or not a Byte array; it throws
		/// only when the key cannot be opened.
		/// </summary>
		private static Byte[] GetBinaryValue(String path, String name)
		{
			Byte[] result = null;
			UIntPtr hKey = UIntPtr.Zero;
			int retVal = 0;

			if ((retVal = RegOp.RegOpenKeyEx(RegOp.HKEY_LOCAL_MACHINE, path, 0, KEY_READ, out hKey)) != RegOp.ERROR_SUCCESS)
			{
				throw new Win32Exception(retVal);
			}

			try
			{
				Object val = RegOp.RegQueryValue(hKey, name);
				if (val is Byte[])
					result = (Byte[])val;
			}
			catch { }
			finally
			{
				RegOp.RegCloseKey(hKey);
			}

			return result;
		}

		/// <summary>
		/// Writes REG_BINARY with exactly value.Length bytes. A null array throws
		/// NullReferenceException inside the try, which the catch absorbs, so nothing is written
		/// and nothing is reported; both callers below test for null first.
		/// </summary>
		private static void SetBinaryValue(String path, String name, Byte[] value)
		{
			UIntPtr hKey = UIntPtr.Zero;
			int retVal = 0;

			if ((retVal = RegOp.RegOpenKeyEx(RegOp.HKEY_LOCAL_MACHINE, path, 0, KEY_WRITE, out hKey)) != RegOp.ERROR_SUCCESS)
			{
				throw new Win32Exception(retVal);
			}

			try
			{
				IntPtr pBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(value.Length);
				System.Runtime.InteropServices.Marshal.Copy(value, 0, pBuffer, value.Length);
				RegOp.RegSetValueEx(hKey, name, IntPtr.Zero, LANTEBEX.Util.RegKeyValueTypes.REG_BINARY, pBuffer, value.Length);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pBuffer);
			}
			catch { }
			finally
			{
				RegOp.RegCloseKey(hKey);
			}
		}

		/// <summary>
		/// Same as GetIntValue but rooted at HKEY_CURRENT_USER, so the result depends on which user
		/// the process runs as.
		/// </summary>
		private static Int32 GetUserIntValue(String path, String name)
		{
			Int32 result = 0;
			UIntPtr hKey = UIntPtr.Zero;
			int retVal = 0;

			if ((retVal = RegOp.RegOpenKeyEx(RegOp.HKEY_CURRENT_USER, path, 0, KEY_READ, out hKey)) != RegOp.ERROR_SUCCESS)
			{
				throw new Win32Exception(retVal);
			}

			try
			{
				Object val = RegOp.RegQueryValue(hKey, name);
				if (val is Int32)
					result = (Int32)val;
			}
			catch { }
			finally
			{
				RegOp.RegCloseKey(hKey);
			}

			return result;
		}

		/// <summary>
		/// HKEY_CURRENT_USER counterpart of SetIntValue; the per-user key must already exist,
		/// because it is opened, not created.
		/// </summary>
		private static void SetUserIntValue(String path, String name, Int32 value)
		{
			UIntPtr hKey = UIntPtr.Zero;
			int retVal = 0;

			if ((retVal = RegOp.RegOpenKeyEx(RegOp.HKEY_CURRENT_USER, path, 0, KEY_WRITE, out hKey)) != RegOp.ERROR_SUCCESS)
			{
				throw new Win32Exception(retVal);
			}

			try
			{
				Int32 length = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int32));
				IntPtr pBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(length);
				System.Runtime.InteropServices.Marshal.WriteInt32(pBuffer, value);
				RegOp.RegSetValueEx(hKey, name, IntPtr.Zero, LANTEBEX.Util.RegKeyValueTypes.REG_DWORD, pBuffer, length);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pBuffer);
			}
			catch { }
			finally
			{
				RegOp.RegCloseKey(hKey);
			}
		}

		/// <summary>
		/// Power-saving profiles under SOFTWARE\LANTEBEX\ECO.
		/// </summary>
		static public class Eco
		{
			/// <summary>
			/// Qualified as LantebexReg.key because an unqualified key here would name this field
			/// itself. This initializer must stay above the CMode fields, since static initializers
			/// run in textual order and those fields read it.
			/// </summary>
			static string key = LantebexReg.key + @"\ECO";

			static public Int32 MaxProfile 
			{ 
				get
				{
					return LantebexReg.GetIntValue(key, "MaxProfile");
				}
			}

			#region profile

			/// <summary>
			/// Index of the active mode, stored as CurrentUsed; UsedMode indexes Modes with it, so
			/// only 0 to 3 map to a mode.
			/// </summary>
			static public Int32 UsedProfile
			{
				get
				{
                    return LantebexReg.GetIntValue(key, "CurrentUsed");
				}

				set
				{
                    LantebexReg.SetIntValue(key, "CurrentUsed", value);
				}
			}

			/// <summary>
			/// Stored under SettingUsed, a separate value from CurrentUsed; setting one does not
			/// change the other.
			/// </summary>
			static public Int32 SettingProfile
			{
				get
				{
					return LantebexReg.GetIntValue(key, "SettingUsed");
				}

				set
				{
					LantebexReg.SetIntValue(key, "SettingUsed", value);
				}
			}
			#endregion

			#region Modes

			/// <summary>
			/// The first use of any Eco member builds these four objects, and each CMode
			/// constructor reads its DisplayName at once. A missing mode subkey therefore throws
			/// Win32Exception during type initialization, which the runtime surfaces as
			/// TypeInitializationException for the whole Eco class.
			/// </summary>
			static public CMode Off = new CMode(key + @"\OFF");
			static public CMode Quick = new CMode(key + @"\QUICKBAR");
			static public CMode PowerSaving = new CMode(key + @"\MAXPOWER");
			static public CMode Work = new CMode(key + @"\WORK");

			/// <summary>
			/// Position in this array is the number stored in CurrentUsed: 1 selects Quick, 3
			/// selects Work, and Mode.Eco_OFF = 0 matches Off.
			/// </summary>
			static public CMode[] Modes = {Off, Quick, PowerSaving, Work};

			/// <summary>
			/// Profile numbers as stored in CurrentUsed: the index into Modes.
			/// </summary>
			public enum Mode
			{
				Eco_OFF = 0,
			}

			/// <summary>
			/// Looks up Modes[UsedProfile] on each access. A missing CurrentUsed reads as 0 and
			/// gives Off, while a value outside 0 to 3 throws IndexOutOfRangeException.
			/// </summary>
			static public CMode UsedMode
			{
				get
				{
					return Modes[UsedProfile];
				}
			}

			/// <summary>
			/// String stored under EMode; EModeDflt, read next, has no setter.
			/// </summary>
			static public String EnhanceMode
			{
				get
				{
					return LantebexReg.GetStringValue(key, "EMode");
				}

				set
				{
					LantebexReg.SetStringValue(key, "EMode", value);
				}
			}

			static public String EnhanceModeDflt
			{
				get
				{
					return LantebexReg.GetStringValue(key, "EModeDflt");
				}
			}

			/// <summary>
			/// One power profile rooted at a mode subkey. Each device item gets its own child
			/// subkey, and every property except DisplayName reads the registry on each access.
			/// </summary>
			public class CMode
			{
				/// <summary>
				/// Set once by the constructor; the DisplayName setter changes only this field,
				/// never the registry.
				/// </summary>
				private String _displayName;
				public CModeItem Brightness;
				public CModeCPUItem PowerScheme;
				public CModeOnOffItem WWan;
				public CModeOnOffItem Bluetooth;
				public CModeOnOffItem TouchScreen;
				public CModeOnOffItem WLan;
				public CModeOnOffItem ODD;
				public CModeOnOffItem Lan;
				string key = "";

				/// <summary>
				/// Reads DisplayName immediately, so constructing a CMode requires the path to
				/// exist; the item constructors only store paths and read nothing until a property
				/// is used.
				/// </summary>
				public CMode(String path)
				{
					key = path;
					_displayName = LantebexReg.GetStringValue(key, "DisplayName");
					WWan = new CModeOnOffItem(key + @"\WWAN");
					Bluetooth = new CModeOnOffItem(key + @"\BLUETOOTH");
					TouchScreen = new CModeOnOffItem(key + @"\TSCREEN");
					WLan = new CModeOnOffItem(key + @"\WLAN");
					ODD = new CModeOnOffItem(key + @"\ODD");
					Brightness = new CModeItem(key + @"\BL");
					PowerScheme = new CModeCPUItem(key + @"\CPU");
					Lan = new CModeOnOffItem(key + @"\LAN");
				}

				public String DisplayName
				{
					get
					{
						return _displayName;
					}

					set
					{
						_displayName = value;
					}
				}

				/// <summary>
				/// Re-reads DisplayName from the registry on each call, so it keeps returning the
				/// stored name after DisplayName is assigned in memory. For example, if Work is
				/// stored and Office is assigned, ToString gives Office while RegistryKeyName gives
				/// Work.
				/// </summary>
				public String RegistryKeyName
				{
					get
					{
						return LantebexReg.GetStringValue(key, "DisplayName");
					}
				}

				public Int32 ProfileId
				{
					get
					{
						return LantebexReg.GetIntValue(key, "ProfileId");
					}
				}

				public Boolean ProfileValid
				{
					get
					{
						// Nonzero means true, so any stored number other than 0 counts as valid;
						// the flags below follow the same rule.
						return LantebexReg.GetIntValue(key, "ProfileValid") == 0 ? false : true;
					}
				}

				public Boolean UModeEnabled
				{
					get
					{
						return LantebexReg.GetIntValue(key, "UModeEnabled") == 0 ? false : true;
					}

					// The only mode flag with a setter; it stores 1 or 0 and needs the mode key to
					// be openable for writing.
					set
					{
						LantebexReg.SetIntValue(key, "UModeEnabled", value ? 1 : 0);
					}
				}

				public Boolean UModeDefault
				{
					get
					{
						return LantebexReg.GetIntValue(key, "UModeDefault") == 0 ? false : true;
					}
				}

				public Boolean UModeValid
				{
					get
					{
						return LantebexReg.GetIntValue(key, "UModeValid") == 0 ? false : true;
					}
				}

				public Boolean ReadOnly
				{
					get
					{
						return LantebexReg.GetIntValue(key, "ReadOnly") == 0 ? false : true;
					}
				}

				public Int32 UModeBrLevel
				{
					get
					{
						return LantebexReg.GetIntValue(key, "UModeBrLevel");
					}
				}

				public override string ToString()
				{
					return DisplayName;
				}

				/// <summary>
				/// Generic item whose Setting, Status and DefaultSetting are plain DWORDs under its
				/// own subkey; the subclasses read the same value names.
				/// </summary>
				public class CModeItem
				{
					/// <summary>
					/// Protected so the subclasses read and write the same subkey path that the
					/// base constructor stored.
					/// </summary>
					protected string key = "";

					public CModeItem(String path)
					{
						key = path;
					}

					public String DisplayName
					{
						get
						{
							return LantebexReg.GetStringValue(key, "DisplayName");
						}
					}

					public Int32 Setting
					{
						get
						{
							return LantebexReg.GetIntValue(key, "Setting");
						}

						set
						{
							LantebexReg.SetIntValue(key, "Setting", value);
						}
					}

					public Int32 Status
					{
						get
						{
							return LantebexReg.GetIntValue(key, "Status");
						}

						set
						{
							LantebexReg.SetIntValue(key, "Status", value);
						}
					}

					public Int32 DefaultSetting
					{
						get
						{
							return LantebexReg.GetIntValue(key, "DefaultSetting");
						}
					}

					public Boolean ItemValid
					{
						get
						{
							return LantebexReg.GetIntValue(key, "ItemValid") == 0 ? false : true;
						}

						set
						{
							LantebexReg.SetIntValue(key, "ItemValid", value ? 1 : 0);
						}
					}
				}

				/// <summary>
				/// Adds GUID strings to the inherited numeric values for the CPU subkey;
				/// SettingGuid is written as REG_SZ through SetStringValue.
				/// </summary>
				public class CModeCPUItem : CModeItem
				{
					public CModeCPUItem(String path) : base(path)
					{
						key = path;
					}

					public String SettingGuid
					{
						get
						{
							return LantebexReg.GetStringValue(key, "SettingGuid");
						}

						set
						{
							LantebexReg.SetStringValue(key, "SettingGuid", value);
						}
					}

					public String DefaultSettingGuid
					{
						get
						{
							return LantebexReg.GetStringValue(key, "DefaultSettingGuid");
						}
					}
				}

				/// <summary>
				/// Hides the base Int32 Setting, Status and DefaultSetting with Boolean versions
				/// over the same values. Which version runs depends on the static type: through a
				/// CModeItem reference the raw number comes back, and through CModeOnOffItem any
				/// nonzero number becomes true.
				/// </summary>
				public class CModeOnOffItem : CModeItem
				{
					public CModeOnOffItem(String path) : base(path)
					{
						key = path;
					}

					/// <summary>
					/// Declared new, not override. For example, a stored Setting of 2 reads as 2
					/// via CModeItem and as true here, and writing true stores 1.
					/// </summary>
					new public Boolean Setting
					{
						get
						{
							return LantebexReg.GetIntValue(key, "Setting") == 0 ? false : true;
						}

						set
						{
							LantebexReg.SetIntValue(key, "Setting", value ? 1 : 0);
						}
					}

					new public Boolean Status
					{
						get
						{
							return LantebexReg.GetIntValue(key, "Status") == 0 ? false : true;
						}

						set
						{
							LantebexReg.SetIntValue(key, "Status", value ? 1 : 0);
						}
					}

					new public Boolean DefaultSetting
					{
						get
						{
							return LantebexReg.GetIntValue(key, "DefaultSetting") == 0 ? false : true;
						}
					}
				}
			}

			#endregion
		}

		#region OSD
		/// <summary>
		/// On-screen display options and feature switches under SOFTWARE\LANTEBEX\OSD.
		/// </summary>
		static public class Osd
		{
			/// <summary>
			/// Built from LantebexReg.key, as in Eco, because an unqualified key would refer to
			/// this field itself.
			/// </summary>
			static string key = LantebexReg.key + @"\OSD";

			static public String Path
			{
				get
				{
					return LantebexReg.GetStringValue(key, "Path");
				}
			}

			static public String AppName
			{
				get
				{
					return LantebexReg.GetStringValue(key, "AppName");
				}
			}

			/// <summary>
			/// Cache for ModelName; an empty string means the value has not yet been found.
			/// </summary>
			static private string _modelName = "";

			/// <summary>
			/// Reads the registry until a non-empty Model value is found, then serves it from the
			/// cache for the rest of the process. While the value is missing or empty, each call
			/// reads the registry again.
			/// </summary>
			static public String ModelName
			{
				get
				{
					if (_modelName == "")
					{
						_modelName = LantebexReg.GetStringValue(key, "Model");
					}
					return _modelName;
				}
			}

			static public String HelpFile
			{
				get
				{
					return LantebexReg.GetStringValue(key, "HelpFile");
				}
			}

			/// <summary>
			/// Feature flags like this one read as false when the DWORD is missing or 0, but throw
			/// Win32Exception if the OSD key itself is missing.
			/// </summary>
			static public Boolean HasQuickBar
			{
				get
				{
					return LantebexReg.GetBoolValue(key, "QuickBar");
				}
			}

			static public Boolean HasQuickButtonDef
			{
				get
				{
					return LantebexReg.GetBoolValue(key, "QuickButtonDefWnd");
				}
			}

			static public Boolean HasGManager
			{
				get
				{
					return LantebexReg.GetBoolValue(key, "GManager");
				}
			}
			static public Boolean HasEcoTool
			{
				get
				{
					return LantebexReg.GetBoolValue(key, "EcoTool");
				}
			}

			static public Boolean HasDockingOut
			{
				get
				{
					return LantebexReg.GetBoolValue(key, "DockingOut");
				}
			}

			static public Boolean HasPanelModeSwitch
			{
				get
				{
					return LantebexReg.GetBoolValue(key, "PanelModeSwitch");
				}
			}

			

			static public Boolean HasMicSwitch
			{
				get
				{
					return LantebexReg.GetBoolValue(key, "MicSwitch");
				}

				set
				{
					LantebexReg.SetBoolValue(key, "MicSwitch", value);
				}
			}

			static public String EcoToolPath
			{
				get
				{
					return LantebexReg.GetStringValue(key, "EcoToolPath");
				}
			}

			static public System.Drawing.Point QuickBarLocation
			{
				get
				{
					return GetQuickBarLocation();
				}
			}

			/// <summary>
			/// Reads Left and Top from the QBLocation subkey, so that subkey must exist. Missing
			/// values give 0; for example, with only Left = 120 stored, the result is Point(120,
			/// 0).
			/// </summary>
			static private System.Drawing.Point GetQuickBarLocation()
			{
				int left = LantebexReg.GetIntValue(key + @"\QBLocation", "Left");
				int top = LantebexReg.GetIntValue(key + @"\QBLocation", "Top");

				return new System.Drawing.Point(left, top);
			}

			/// <summary>
			/// Reads Visible from the QuickBar subkey, which is separate from the QuickBar flag
			/// value that HasQuickBar reads directly under OSD.
			/// </summary>
			static public bool QuickBarVisible
			{
				get
				{
					return LantebexReg.GetBoolValue(key + @"\QuickBar", "Visible");
				}
			}




			static public String Language
			{
				get
				{
					return LantebexReg.GetStringValue(key, "Language");
				}

				set
				{
					LantebexReg.SetStringValue(key, "Language", value);
				}
			}

			static public String WiFiModules
			{
				get
				{
					return LantebexReg.GetStringValue(key, "WiFiModules");

				}

				set
				{
					LantebexReg.SetStringValue(key, "WiFiModules", value);
				}
			}

			static public String AutoLaunch
			{
				get
				{
					return LantebexReg.GetStringValue(key, "AutoLaunch");

				}

				set
				{
					LantebexReg.SetStringValue(key, "AutoLaunch", value);
				}
			}

			static public Boolean IsDockingPowerOn
			{
				get
				{
					return LantebexReg.GetBoolValue(key, "IsDockingPowerOn");
				}
				set
				{
					 LantebexReg.SetBoolValue(key, "IsDockingPowerOn", value);
				}

			}

			static public Boolean IsQuickBarDisplayed
			{
				get
				{
					return LantebexReg.GetBoolValue(key, "IsQuickBarDisplayed");
				}
				set
				{
					 LantebexReg.SetBoolValue(key, "IsQuickBarDisplayed", value);
				}
			}

			static public Boolean IsTouchPadOn
			{
				get
				{
					return LantebexReg.GetBoolValue(key, "IsTouchPadOn");
				}
				set
				{
					LantebexReg.SetBoolValue(key, "IsTouchPadOn", value);
				}
			}

            static public Int32 ServiceDebugLog
            {
                get
                {
                    return LantebexReg.GetIntValue(key, "ServiceDebugLog");
                }
            }

            static public Int32 ServiceDelayStart
            {
                get
                {
                    return LantebexReg.GetIntValue(key, "ServiceDelayStart");
                }
            }

            static public Int32 ClientDelayStart
            {
                get
                {
                    return LantebexReg.GetIntValue(key, "ClientDelayStart");
                }
            }

            static public Boolean SkipSvcWmiBrightness
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, "SkipSvcWmiBr");
                }
            }

            static public Boolean FakeService
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, "FakeService");
                }
            }

            static public Boolean SkipSvcEventMon
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, "SkipSvcEvtMon");
                }
            }

            static public Boolean SkipALSCheck
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, "SkipALSCheck");
                }
            }

            static public Boolean PpsTransEn
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, "PpsTransEn");
                }
            }

            static public Boolean PpsDockTransEn
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, "PpsDckTransEn");
                }
            }

            static public Boolean AutoRotationSupport
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, "AutoRotationSupport");
                }
            }

            /// <summary>
            /// Reads the same AutoRotationSupport DWORD as the Boolean property of that name: a
            /// stored 2 gives true there and 2 here.
            /// </summary>
            static public Int32 AutoRotationUIType
            {
                get
                {
                    return LantebexReg.GetIntValue(key, "AutoRotationSupport");
                }
            }

            static public Int32 LastRotationSetting
            {
                get
                {
                    return LantebexReg.GetIntValue(key, "LastRotationSetting");
                }

                set
                {
                    LantebexReg.SetIntValue(key, "LastRotationSetting", value);
                }
            }

            static public Boolean AutoRotateEn
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, "AutoRotateEn");
                }

                set
                {
                    LantebexReg.SetBoolValue(key, "AutoRotateEn", value);
                }
            }

            static public Boolean NoShowDockingWarning
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, "NoShowDckWarning");
                }
            }

            /// <summary>
            /// Per-user setting read from HKEY_USERS\&lt;SID&gt;\SOFTWARE\LANTEBEX\OSD. An empty
            /// SID returns false without touching the registry.
            /// </summary>
            static public Boolean NoShowDockingWarningEx(string userSID)
            {
                Boolean noShow = false;
                // userSID must not be null, since Equals is called on it; only the exact empty
                // string takes the early false return.
                if (userSID.Equals(String.Empty))
                {
                    return noShow;
                }

                using (RegistryKey regKeyHKU = Registry.Users)
                {
                    // Path is relative to HKEY_USERS, for example <SID>\SOFTWARE\LANTEBEX\OSD, so
                    // the same layout is read from that user's hive.
                    string strUserKey = userSID + "\\" + key;
                    RegistryKey defConfKey = regKeyHKU.OpenSubKey(strUserKey);
                    if (defConfKey == null)
                    {
                        // Reading has a side effect: a missing per-user OSD key is created, though
                        // no value is written into it.
                        defConfKey = regKeyHKU.CreateSubKey(strUserKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    }
                    Object val = defConfKey.GetValue("NoShowDckWarning");
                    // A missing per-user value falls back to the machine-wide
                    // NoShowDockingWarning, which throws if the machine OSD key is absent. A
                    // present value must be a DWORD, or the cast throws InvalidCastException.
                    noShow = val == null ? NoShowDockingWarning : ((Int32)val == 0 ? false : true);
                    defConfKey.Close();
                    regKeyHKU.Close();
                }
                return noShow;
            }

            /// <summary>
            /// Current-user form of the same lookup: the key is opened read-only or created if
            /// missing, and the machine-wide value is used when the user has stored none.
            /// </summary>
            static public Boolean NoShowDockingWarningUser
            {
                get
                {
                    using (RegistryKey regKeyHKCU = Registry.CurrentUser)
                    {
                        RegistryKey defConfKey = regKeyHKCU.OpenSubKey(key, false);
                        if (defConfKey == null)
                        {
                            defConfKey = regKeyHKCU.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
                        }
                        Object val = defConfKey.GetValue("NoShowDckWarning");
                        Boolean noShow = val == null ? NoShowDockingWarning : ((Int32)val == 0 ? false : true);
                        defConfKey.Close();
                        regKeyHKCU.Close();

                        return noShow;
                    }
                }

                set
                {
                    using (RegistryKey regKeyHKCU = Registry.CurrentUser)
                    {
                        // Opens the key writable and creates it if needed, so unlike the
                        // HKEY_LOCAL_MACHINE setters it does not require the key to exist; it
                        // writes 1 or 0 as a DWORD.
                        RegistryKey defConfKey = regKeyHKCU.OpenSubKey(key, true);
                        if (defConfKey == null)
                        {
                            defConfKey = regKeyHKCU.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
                        }
                        defConfKey.SetValue("NoShowDckWarning", value ? 1 : 0, RegistryValueKind.DWord);
                        defConfKey.Close();
                        regKeyHKCU.Close();
                    }
                }
            }

            static public Boolean SwapBatteryMessage
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, @"SwapBatteryMessage");
                }

                set
                {
                    LantebexReg.SetBoolValue(key, "SwapBatteryMessage", value);
                }
            }

            static public Boolean FreeMenuButton
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, @"FreeMenuButton");
                }
            }

            static public Byte[] RadioLogicBin
            {
                get
                {
                    return LantebexReg.GetBinaryValue(key, "RadioData");
                }
            }

            /// <summary>
            /// Returns true whenever rawData is non-null, which only means a write was attempted; a
            /// write that fails after the key opens still returns true. Null returns false and
            /// writes nothing.
            /// </summary>
            static public Boolean SaveRadioLogicBin(Byte[] rawData)
            {
                Boolean result = false;
                if (rawData != null)
                {
                    LantebexReg.SetBinaryValue(key, "RadioData", rawData);
                    result = true;
                }
                return result;
            }

            static public Byte[] TouchScreenCfgBin
            {
                get
                {
                    return LantebexReg.GetBinaryValue(key, "TsmcData");
                }

                set
                {
                    // Null is ignored, leaving the stored bytes unchanged.
                    if (value != null)
                    {
                        LantebexReg.SetBinaryValue(key, "TsmcData", value);
                    }
                }
            }

            static public Boolean UseUapWinCam
            {
                get
                {
                    return LantebexReg.GetBoolValue(key, "UseUapWinCam");
                }
            }

            /// <summary>
            /// Generic accessors for OSD values not covered by a named property; the multi-string
            /// form returns null when the value is not a string array.
            /// </summary>
            static public String[] GetRegMultiSzValue(String name)
            {
                return LantebexReg.GetStringListValue(key, name);
            }

            static public Int32 GetRegDwordValue(String name)
            {
                return LantebexReg.GetIntValue(key, name);
            }

            static public String GetRegStringValue(String name)
            {
                return LantebexReg.GetStringValue(key, name);
            }
		}

		#endregion

		#region QuickButton
		/// <summary>
		/// Five quick buttons, each a subkey P1 to P5 of QuickButtons holding a default, a path, an
		/// icon, arguments and a folder flag.
		/// </summary>
		static public class QuickButton
		{
			static string key = LantebexReg.key + @"\QuickButtons";

			/// <summary>
			/// Read independently of Buttons, which is initialized with five entries whatever this
			/// returns.
			/// </summary>
			static public Int32 NumOfButtons
			{
				get
				{
					return LantebexReg.GetIntValue(key, "NumOfButtons");
				}
			}

			#region Buttons
			/// <summary>
			/// Unlike the Eco modes, constructing a button reads no registry, so QuickButton
			/// initializes even when its subkeys are missing.
			/// </summary>
			static public CButton P1 = new CButton("P1");
			static public CButton P2 = new CButton("P2");
			static public CButton P3 = new CButton("P3");
			static public CButton P4 = new CButton("P4");
			static public CButton P5 = new CButton("P5");

			static public CButton[] Buttons = {P1, P2, P3, P4, P5};

			/// <summary>
			/// Stores only the subkey name. Every property rebuilds the path
			/// QuickButtons\&lt;name&gt; and opens the key on each access, so a missing button
			/// subkey throws on every read or write.
			/// </summary>
			public class CButton
			{
				string ButtonName = "";
				public CButton(String name)
				{
					ButtonName = name;
				}

				/// <summary>
				/// An empty value name addresses the subkey's unnamed default value in the
				/// registry.
				/// </summary>
				public String Default
				{
					get
					{
						return LantebexReg.GetStringValue(key +@"\" + ButtonName, "");
					}

                    set
                    {
                        LantebexReg.SetStringValue(key + @"\" + ButtonName, "", value);
                    }
				}

				public String Setting
				{
					get
					{
						return LantebexReg.GetStringValue(key + @"\" + ButtonName, "Path");
					}

					set
					{
						LantebexReg.SetStringValue(key + @"\" + ButtonName, "Path", value);
					}
				}

				public String IconPath
				{
					get
					{
						return LantebexReg.GetStringValue(key +@"\" + ButtonName, "Icon");
					}

                    set
                    {
                        LantebexReg.SetStringValue(key + @"\" + ButtonName, "Icon", value);
                    }
				}

                public String args
                {
                    get
                    {
                        return LantebexReg.GetStringValue(key + @"\" + ButtonName, "args");
                    }

                    set
                    {
                        LantebexReg.SetStringValue(key + @"\" + ButtonName, "args", value);
                    }
                }

				/// <summary>
				/// Folder flag stored as a DWORD: any nonzero value reads as true, and writing
				/// stores 1 or 0.
				/// </summary>
				public Boolean isFolder
				{
					get
					{
						return LantebexReg.GetIntValue(key +@"\" + ButtonName, "isFolder") == 0? false:true;
					}

					set
					{
                        LantebexReg.SetIntValue(key + @"\" + ButtonName, "isFolder", value ? 1 : 0);
					}
				}
			}
			#endregion
		}
		#endregion

		#region GManager
		/// <summary>
		/// Manager application settings under SOFTWARE\LANTEBEX\GManager.
		/// </summary>
		static public class GManager
		{
			/// <summary>
			/// Root for the GManager subkeys; the nested classes reach it as
			/// LantebexReg.GManager.key.
			/// </summary>
			static string key = LantebexReg.key + @"\GManager";

			static public String Path
			{
				get
				{
					return LantebexReg.GetStringValue(key, "Path");
				}
			}

			static public String HelpFile
			{
				get
				{
					return LantebexReg.GetStringValue(key, "HelpFile");
				}
			}

			#region PageConfig
			static public class PageConfig
			{
				/// <summary>
				/// Qualified because this class declares its own key; an unqualified key in this
				/// initializer would refer to this field itself.
				/// </summary>
				static string key = LantebexReg.GManager.key + @"\PageConf";

				static public Boolean Battery
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Battery");
					}
				}

				static public Boolean LightSensor
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "LightSensor");
					}
				}

				static public Boolean LightSensor1
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "LightSensor1");
					}
				}

				static public Boolean Eco
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Eco");
					}
				}

				static public Boolean EEcoCfg
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "EEcoCfg");
					}
				}


				static public Boolean Antenna
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Antenna");
					}
				}

				/// <summary>
				/// Reads the same Antenna DWORD as the Antenna flag but keeps the number: a stored
				/// 3 gives Antenna true and AntennaFuncType 3. ButtonsCfgType and BarcodeCfgType
				/// pair with their flags the same way.
				/// </summary>
				static public Int32 AntennaFuncType
				{
					get
					{
						return LantebexReg.GetIntValue(key, "Antenna");
					}
				}

				static public Boolean Antenna2
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Antenna2");
					}
				}

				static public Boolean Antenna3
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Antenna3");
					}
				}

				static public Boolean Ignition
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Ignition");
					}
				}

				static public Boolean MicArray
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "MicArray");
					}
				}

				static public Boolean Monitor
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Monitor");
					}
				}

				static public Boolean GPS
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "GPS");
					}
				}

				static public Boolean LifeSupport
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "LifeSupport");
					}
				}

				static public Boolean ButtonsConfig
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "ButtonsConfig");
					}
				}

				/// <summary>
				/// Writable numeric form of the ButtonsConfig flag; writing 0 makes ButtonsConfig
				/// read false, and writing any other number makes it read true.
				/// </summary>
				static public Int32 ButtonsCfgType
				{
					get
					{
						return LantebexReg.GetIntValue(key, "ButtonsConfig");
					}

					set
					{
						LantebexReg.SetIntValue(key, "ButtonsConfig", value);
					}
				}

				static public Boolean BarcodeConfig
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "BarcodeConfig");
					}
				}

				static public Int32 BarcodeCfgType
				{
					get
					{
						return LantebexReg.GetIntValue(key, "BarcodeConfig");
					}

					set
					{
						LantebexReg.SetIntValue(key, "BarcodeConfig", value);
					}
				}

				static public Boolean DockingConfig
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "DckCfg");
					}
				}

				static public Boolean BacklitConfig
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Backlit");
					}
				}

				static public Int32 TouchScreenCfg
				{
					get
					{
						return LantebexReg.GetIntValue(key, "TsCfg");
					}
				}

				/// <summary>
				/// Stored under UcCfg and read and written as a plain DWORD.
				/// </summary>
				static public Int32 UsbChargerConfig
				{
					get
					{
						return LantebexReg.GetIntValue(key, "UcCfg");
					}
					set
					{
						LantebexReg.SetIntValue(key, "UcCfg", value);
					}
				}
			#endregion
			}

			#region Backlit
			static public class Backlit
			{
				static string key = LantebexReg.GManager.key + @"\Backlit";

				static public Byte[] AutoDimOptions
				{
					get
					{
						return LantebexReg.GetBinaryValue(key, "BacklitDimOpt");
					}
				}

				/// <summary>
				/// Per-user copy of the dimming options. The HKEY_CURRENT_USER key is opened
				/// writable or created, and if it lacks BacklitDimOpt the machine-wide bytes are
				/// copied into it before being returned. After that first copy, later reads no
				/// longer follow the machine value.
				/// </summary>
				static public Byte[] AutoDimOptionsUser
				{
					get
					{
						using (RegistryKey regKeyHKCU = Registry.CurrentUser)
						{
							Byte[] result = null;
							RegistryKey defConfKey = regKeyHKCU.OpenSubKey(key, true);
							if (defConfKey == null)
							{
								defConfKey = regKeyHKCU.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
							}
							Object val = defConfKey.GetValue("BacklitDimOpt");
							if (val == null)
							{
								// Machine fallback. It throws Win32Exception if the machine
								// Backlit key is missing, and a null result leaves the user key
								// without a value.
								val = AutoDimOptions;
								if (val != null)
									defConfKey.SetValue("BacklitDimOpt", val, RegistryValueKind.Binary);
							}

							defConfKey.Close();
							regKeyHKCU.Close();
							// Anything stored per-user that is not a byte array returns null.
							if (val is Byte[])
							{
								result = (Byte[])val;
							}
							return result;
						}
					}
				}

				static public Int32 AcDimSetting
				{
					get
					{
						return LantebexReg.GetIntValue(key, "AcDimSetting");
					}
				}

				static public Int32 DcDimSetting
				{
					get
					{
						return LantebexReg.GetIntValue(key, "DcDimSetting");
					}
				}

				/// <summary>
				/// Seeds the AC setting the same way: on first read, a missing per-user value is
				/// replaced by the machine AcDimSetting. For example, a machine value of 30 is
				/// written to the user key and returned. Afterwards the user value wins, and a user
				/// value that is not a DWORD reads as 0.
				/// </summary>
				static public Int32 AcDimSettingUser
				{
					get
					{
						using (RegistryKey regKeyHKCU = Registry.CurrentUser)
						{
							Int32 result = 0;
							RegistryKey defConfKey = regKeyHKCU.OpenSubKey(key, true);
							if (defConfKey == null)
							{
								defConfKey = regKeyHKCU.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
							}
							Object val = defConfKey.GetValue("AcDimSetting");
							if (val == null)
							{
								Int32 acDimSetting = AcDimSetting;
								defConfKey.SetValue("AcDimSetting", acDimSetting, RegistryValueKind.DWord);
								result = acDimSetting;
							}
							else if (val is Int32)
							{
								result = (Int32)val;
							}
							defConfKey.Close();
							regKeyHKCU.Close();

							return result;
						}
					}

					// Creates the user key if needed and writes a DWORD; it never changes the
					// machine value.
					set
					{
						using (RegistryKey regKeyHKCU = Registry.CurrentUser)
						{
							RegistryKey defConfKey = regKeyHKCU.OpenSubKey(key, true);
							if (defConfKey == null)
							{
								defConfKey = regKeyHKCU.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
							}
							defConfKey.SetValue("AcDimSetting", value, RegistryValueKind.DWord);
							defConfKey.Close();
							regKeyHKCU.Close();
						}
					}
				}

				/// <summary>
				/// DC counterpart of AcDimSettingUser, with the same seeding and fallback rules,
				/// using DcDimSetting as the machine value.
				/// </summary>
				static public Int32 DcDimSettingUser
				{
					get
					{
						using (RegistryKey regKeyHKCU = Registry.CurrentUser)
						{
							Int32 result = 0;
							RegistryKey defConfKey = regKeyHKCU.OpenSubKey(key, true);
							if (defConfKey == null)
							{
								defConfKey = regKeyHKCU.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
							}
							Object val = defConfKey.GetValue("DcDimSetting");
							if (val == null)
							{
								Int32 dcDimSetting = DcDimSetting;
								defConfKey.SetValue("DcDimSetting", dcDimSetting, RegistryValueKind.DWord);
								result = dcDimSetting;
							}
							else if (val is Int32)
							{
								result = (Int32)val;
							}
							defConfKey.Close();
							regKeyHKCU.Close();

							return result;
						}
					}

					set
					{
						using (RegistryKey regKeyHKCU = Registry.CurrentUser)
						{
							RegistryKey defConfKey = regKeyHKCU.OpenSubKey(key, true);
							if (defConfKey == null)
							{
								defConfKey = regKeyHKCU.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
							}

							defConfKey.SetValue("DcDimSetting", value, RegistryValueKind.DWord);
							defConfKey.Close();
							regKeyHKCU.Close();
						}
					}
				}
			}
			#endregion

			#region Barcode
			static public class Barcode
			{
				static string key = LantebexReg.GManager.key + @"\Barcode";

				public static Int32 PowerMode
				{
					get
					{
						return LantebexReg.GetIntValue(key, "PwrMode");
					}

					set
					{
						LantebexReg.SetIntValue(key, "PwrMode", value);
					}
				}
			
				/// <summary>
				/// Members number from 0 upward, so FirstActOn is 1 and AlwaysOn is 2; PowerMode
				/// itself is exposed as Int32.
				/// </summary>
				public enum PWRMODE_SETTING
				{
					Unknown = 0,
					FirstActOn,
					AlwaysOn
				}
			}

			#endregion

			#region ExternalAntenna

			static public class ExternalAntenna
			{
				static string key = LantebexReg.GManager.key + @"\ExternalAntenna";

				/// <summary>
				/// Each switch in this subkey reads as a nonzero-is-true DWORD and is written as 1
				/// or 0; the ExternalAntenna key must exist for reads and writes alike.
				/// </summary>
				public static Boolean Enabled
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Enabled");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "Enabled", value);
					}
				}

				public static Boolean AntennaGPS
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "AntennaGPS");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "AntennaGPS", value);
					}
				}

				public static Boolean Antenna3G
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Antenna3G");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "Antenna3G", value);
					}
				}

				public static Boolean AntennaWlan
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "AntennaWlan");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "AntennaWlan", value);
					}
				}

				public static Boolean AntennaPt
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "AntennaPt");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "AntennaPt", value);
					}
				}
			}
			#endregion

			#region Ignition

			static public class Ignition
			{
				static string key = LantebexReg.GManager.key + @"\Ignition";

				public static Boolean Enabled
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "Enabled");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "Enabled", value);
					}
				}

				/// <summary>
				/// Plain DWORD with no default applied, so a missing value reads as 0.
				/// </summary>
				public static Int32 DelayTime
				{
					get
					{
						return LantebexReg.GetIntValue(key, "DelayTime");
					}

					set
					{
						LantebexReg.SetIntValue(key, "DelayTime", value);
					}
				}
			}

			#endregion

			#region MicArray
			static public class MicArray
			{
				static string key = LantebexReg.GManager.key + @"\MicArray";

				public static Int32 MicMode
				{
					get
					{
						return LantebexReg.GetIntValue(key, "MicMode");
					}

					set
					{
						LantebexReg.SetIntValue(key, "MicMode", value);
					}
				}

			}
			#endregion

			#region Monitor
			static public class Monitor
			{
				/// <summary>
				/// Monitor display toggles, each a DWORD flag in the Monitor subkey, read and
				/// written through GetBoolValue and SetBoolValue.
				/// </summary>
				static string key = LantebexReg.GManager.key + @"\Monitor";

				public static Boolean CPUClock
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "CPUClock");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "CPUClock", value);
					}
				}

				public static Boolean CPULoad
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "CPULoad");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "CPULoad", value);
					}
				}

				public static Boolean CPUVoltage
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "CPUVoltage");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "CPUVoltage", value);
					}
				}

				public static Boolean CPUTemp
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "CPUTemp");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "CPUTemp", value);
					}
				}

				public static Boolean FANSpeed
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "FANSpeed");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "FANSpeed", value);
					}
				}

				public static Boolean GPUTemp
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "GPUTemp");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "GPUTemp", value);
					}
				}

				public static Boolean BattLife
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "BattLife");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "BattLife", value);
					}
				}

				public static Boolean BattPer
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "BattPer");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "BattPer", value);
					}
				}

				public static Boolean HDDTemp
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "HDDTemp");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "HDDTemp", value);
					}
				}

				public static Boolean HDDFree
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "HDDFree");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "HDDFree", value);
					}
				}

                public static Boolean RAMFree
                {
                    get
                    {
                        return LantebexReg.GetBoolValue(key, "RAMFree");
                    }

                    set
                    {
                        LantebexReg.SetBoolValue(key, "RAMFree", value);
                    }
                }

                public static Boolean VRAMFree
                {
                    get
                    {
                        return LantebexReg.GetBoolValue(key, "VRAMFree");
                    }

                    set
                    {
                        LantebexReg.SetBoolValue(key, "VRAMFree", value);
                    }
                }

				public static Boolean WLAN
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "WLAN");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "WLAN", value);
					}
				}

				public static Boolean ELL
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "ELL");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "ELL", value);
					}
				}

				public static Boolean TopMost
				{
					get
					{
						return LantebexReg.GetBoolValue(key, "TopMost");
					}

					set
					{
						LantebexReg.SetBoolValue(key, "TopMost", value);
					}
				}

				/// <summary>
				/// Returns 3 whenever the stored value is 0, missing or unreadable, so a stored 0
				/// cannot be read back. For example, a stored 5 gives 5 and an absent value gives
				/// 3; negative values pass through unchanged.
				/// </summary>
				public static Int32 Interval
				{
					get
					{
                        Int32 interval = LantebexReg.GetIntValue(key, "Interval");
                        return interval == 0 ? 3 : interval;
					}

					set
					{
						LantebexReg.SetIntValue(key, "Interval", value);
					}
				}
			}
			#endregion
		#endregion
		}
	}  

}
