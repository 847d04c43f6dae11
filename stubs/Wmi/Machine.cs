// STAND-IN for the WMI classes and events the programs use (the queries are read in
// Management.cs): the classes the built code names, in their namespaces, with the CIM types WMI
// gives their values, since the code unboxes them (uint64 sizes, memory in KB; uint32 clocks and
// counts; uint16 codes; byte brightness values).
// From this machine, where Linux shows the fact: the operating system is the Windows 10 that the
// native stand-in reports (stubs/kernel32.c), with this machine's name and memory
// (/proc/meminfo); the processor (/proc/cpuinfo, cpufreq, Environment.ProcessorCount), and
// ProcessorPerformance where Linux shows processor 0's clock; the ready drives (DriveInfo); the
// disks that have a device behind them (/sys/block); the network adapters (/sys/class/net,
// physical when a device is behind them); computer, board and BIOS (/sys/class/dmi/id, where
// present). A class this machine has nothing for has no instances: controllers, video, sound,
// memory modules, serial ports, optical drives, monitors, S.M.A.R.T. data, and the system
// battery, which the native stand-in reports absent.
// The tablet's own parts are the plain values below: the panel's brightness levels and the one
// set (WmiMonitorBrightness; WmiMonitorBrightnessMethods.WmiSetBrightness sets it and raises
// WmiMonitorBrightnessEvent to the watchers in this process), the WLAN adapter's received signal
// strength, the portable battery.
// Events: RegistryTreeChangeEvent and RegistryKeyChangeEvent (root\default) are raised when the
// key (for a tree, anything under it) changes in the native stand-in's registry store
// (LANTEBEX_REGISTRY, else "registry" beside the programs; its files are read twice a second), so
// a change that another program makes is seen. Win32_DeviceChangeEvent is accepted and never raised.
// Win32_Process.GetOwnerSid answers the SID that the native stand-in's token calls give the
// process's owner, S-1-22-1-<uid>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace System.Management
{
    internal static class Machine
    {
        // The panel: its brightness value at each level, and the value set (level 7, where the
        // device stand-in's backlight starts).
        private static readonly byte[] PanelLevels = { 0, 11, 22, 33, 44, 55, 66, 77, 88, 100 };
        private static byte _panelBrightness = 77;
        private const string PanelInstance = @"DISPLAY\PANEL\1&0&UID0_0";

        // The WLAN adapter and the signal strength it receives, in dBm.
        private const string WlanAdapter = "Wireless LAN adapter";
        private const int WlanRssi = -58;

        // The portable battery: lithium-ion (Chemistry 6), the device stand-in's 4400 mAh at
        // 11.1 V.
        private const string BatteryName = "Main battery";
        private const ushort BatteryChemistry = 6;
        private const uint BatteryDesignCapacity = 48840;   // mWh
        private const ulong BatteryDesignVoltage = 11100;   // mV

        // The operating system.
        private const string OsCaption = "Microsoft Windows 10 Pro";
        private const string OsVersion = "10.0.19045";

        private const int RegistryPollMs = 500;
        private const string Dmi = "/sys/class/dmi/id/";

        private static readonly List<Action<List<PropertyData>>> BrightnessWatchers = new List<Action<List<PropertyData>>>();

        private static readonly Dictionary<string, Func<IEnumerable<List<PropertyData>>>> Classes =
            new Dictionary<string, Func<IEnumerable<List<PropertyData>>>>(StringComparer.OrdinalIgnoreCase)
        {
            { @"root\cimv2:Win32_OperatingSystem", Win32_OperatingSystem },
            { @"root\cimv2:Win32_ComputerSystem", Win32_ComputerSystem },
            { @"root\cimv2:Win32_BaseBoard", Win32_BaseBoard },
            { @"root\cimv2:Win32_BIOS", Win32_BIOS },
            { @"root\cimv2:Win32_Processor", Win32_Processor },
            { @"root\cimv2:Win32_LogicalDisk", Win32_LogicalDisk },
            { @"root\cimv2:Win32_DiskDrive", Win32_DiskDrive },
            { @"root\cimv2:Win32_NetworkAdapter", Win32_NetworkAdapter },
            { @"root\cimv2:Win32_PortableBattery", Win32_PortableBattery },
            { @"root\cimv2:Win32_Battery", None },
            { @"root\cimv2:Win32_IDEController", None },
            { @"root\cimv2:Win32_SCSIController", None },
            { @"root\cimv2:Win32_VideoController", None },
            { @"root\cimv2:Win32_SoundDevice", None },
            { @"root\cimv2:Win32_MotherboardDevice", None },
            { @"root\cimv2:Win32_PhysicalMemory", None },
            { @"root\cimv2:Win32_SerialPort", None },
            { @"root\cimv2:Win32_CDROMDrive", None },
            { @"root\cimv2:Win32_DesktopMonitor", None },
            { @"root\wmi:ProcessorPerformance", ProcessorPerformance },
            { @"root\wmi:WmiMonitorBrightness", WmiMonitorBrightness },
            { @"root\wmi:WmiMonitorBrightnessMethods", WmiMonitorBrightnessMethods },
            { @"root\wmi:MSNdis_80211_ReceivedSignalStrength", MSNdis_80211_ReceivedSignalStrength },
            { @"root\wmi:MSStorageDriver_ATAPISmartData", None }
        };

        /// <summary>
        /// Property name, value, name, value, ... as one instance.
        /// </summary>
        internal static List<PropertyData> Props(params object[] nameValues)
        {
            List<PropertyData> tProps = new List<PropertyData>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                tProps.Add(new PropertyData((string)nameValues[i], nameValues[i + 1]));
            }
            return tProps;
        }

        internal static IEnumerable<List<PropertyData>> Instances(string nameSpace, string className)
        {
            Func<IEnumerable<List<PropertyData>>> tClass;
            if (!Classes.TryGetValue(nameSpace + ":" + className, out tClass))
            {
                throw new ManagementException("Invalid class");
            }
            return tClass();
        }

        internal static List<PropertyData> Invoke(ManagementBaseObject target, string method, object[] args)
        {
            uint tPid;
            if (Is(target.ClassName, "WmiMonitorBrightnessMethods") && Is(method, "WmiSetBrightness"))
            {
                // Arguments: Timeout, Brightness.
                byte tBrightness = Convert.ToByte(args[1]);
                List<Action<List<PropertyData>>> tWatchers;
                lock (BrightnessWatchers)
                {
                    _panelBrightness = tBrightness;
                    tWatchers = new List<Action<List<PropertyData>>>(BrightnessWatchers);
                }
                foreach (Action<List<PropertyData>> tWatcher in tWatchers)
                {
                    ThreadPool.QueueUserWorkItem(state => tWatcher(Props("InstanceName", PanelInstance, "Active", true, "Brightness", tBrightness)));
                }
                return Props();
            }
            if (Is(target.ClassName, "Win32_Process") && Is(method, "GetOwnerSid") && uint.TryParse(Convert.ToString(target["Handle"]), out tPid))
            {
                string tUid = Field("/proc/" + tPid + "/status", "Uid", ':');
                if (tUid != null)
                {
                    return Props("ReturnValue", 0u, "Sid", "S-1-22-1-" + tUid.Split('\t')[0]);
                }
            }
            throw new ManagementException("Not found");
        }

        internal static IDisposable Subscribe(WqlQuery query, Action<List<PropertyData>> deliver)
        {
            string tClass = query.Namespace + ":" + query.ClassName;
            if (Is(tClass, @"root\wmi:WmiMonitorBrightnessEvent"))
            {
                lock (BrightnessWatchers)
                {
                    BrightnessWatchers.Add(deliver);
                }
                return new Subscription(() =>
                {
                    lock (BrightnessWatchers)
                    {
                        BrightnessWatchers.Remove(deliver);
                    }
                });
            }
            if (Is(tClass, @"root\default:RegistryTreeChangeEvent") || Is(tClass, @"root\default:RegistryKeyChangeEvent"))
            {
                return WatchRegistry(query, Is(query.ClassName, "RegistryTreeChangeEvent"), deliver);
            }
            if (Is(tClass, @"root\cimv2:Win32_DeviceChangeEvent"))
            {
                return new Subscription(() => { });
            }
            throw new ManagementException("Invalid class");
        }

        private class Subscription : IDisposable
        {
            private readonly Action _end;

            public Subscription(Action end)
            {
                _end = end;
            }

            public void Dispose()
            {
                _end();
            }
        }

        private static IDisposable WatchRegistry(WqlQuery query, bool tree, Action<List<PropertyData>> deliver)
        {
            string tPathName = tree ? "RootPath" : "KeyPath";
            string tHive = query.Value("Hive");
            string tPath = query.Value(tPathName);
            if (tHive == null || tPath == null)
            {
                throw new ManagementException("Unparsable query");
            }
            object tLock = new object();
            string tLast = RegistrySnapshot(tHive + "\\" + tPath, tree);
            Timer tTimer = new Timer(state =>
            {
                lock (tLock)
                {
                    string tNow = RegistrySnapshot(tHive + "\\" + tPath, tree);
                    if (tNow == null || tNow == tLast)
                    {
                        return;
                    }
                    tLast = tNow;
                }
                deliver(Props("Hive", tHive, tPathName, tPath));
            }, null, RegistryPollMs, RegistryPollMs);
            return new Subscription(tTimer.Dispose);
        }

        /// <summary>
        /// The key's values and its subkeys' names (for a tree, everything under it), as the
        /// native stand-in's store holds them: "" while the key does not exist, null when the store
        /// changed while it was read.
        /// </summary>
        private static string RegistrySnapshot(string key, bool tree)
        {
            string tDir = Environment.GetEnvironmentVariable("LANTEBEX_REGISTRY");
            if (string.IsNullOrEmpty(tDir))
            {
                tDir = Path.Combine(Path.GetDirectoryName(typeof(Machine).Assembly.Location), "registry");
            }
            try
            {
                foreach (string tPart in key.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    tDir = Directory.Exists(tDir) ? Directory.GetDirectories(tDir).FirstOrDefault(d => Is(Path.GetFileName(d), tPart)) : null;
                    if (tDir == null)
                    {
                        return "";
                    }
                }
                StringBuilder tText = new StringBuilder();
                AppendKey(tDir, tree, tText);
                return tText.ToString();
            }
            catch (IOException)
            {
                return null;
            }
        }

        private static void AppendKey(string dir, bool tree, StringBuilder text)
        {
            string tValues = Path.Combine(dir, "values.reg");
            if (File.Exists(tValues))
            {
                text.Append(File.ReadAllText(tValues));
            }
            foreach (string tSub in Sorted(dir))
            {
                text.Append("\n[").Append(Path.GetFileName(tSub)).Append("]\n");
                if (tree)
                {
                    AppendKey(tSub, true, text);
                }
            }
        }

        private static bool Is(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static IEnumerable<string> Sorted(string dir)
        {
            return Directory.GetDirectories(dir).OrderBy(d => d, StringComparer.Ordinal);
        }

        /// <summary>
        /// The file's text, trimmed, or null when it is not there or cannot be read.
        /// </summary>
        private static string Read(string path)
        {
            try
            {
                return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// The value of the file's first "key separator value" line, trimmed, or null.
        /// </summary>
        private static string Field(string path, string key, char separator)
        {
            string tText = Read(path);
            foreach (string tLine in (tText ?? "").Split('\n'))
            {
                int tAt = tLine.IndexOf(separator);
                if (tAt > 0 && tLine.Substring(0, tAt).Trim() == key)
                {
                    return tLine.Substring(tAt + 1).Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// A /proc/meminfo figure in KB.
        /// </summary>
        private static ulong MemKB(string key)
        {
            return ulong.Parse(Field("/proc/meminfo", key, ':').Split(' ')[0]);
        }

        /// <summary>
        /// Processor 0's clock in MHz from the cpufreq file (kHz), else cpu MHz of
        /// /proc/cpuinfo, else null.
        /// </summary>
        private static uint? ClockMHz(string cpufreqFile)
        {
            string tKHz = Read("/sys/devices/system/cpu/cpu0/cpufreq/" + cpufreqFile);
            if (tKHz != null)
            {
                return (uint)(ulong.Parse(tKHz) / 1000);
            }
            string tMHz = Field("/proc/cpuinfo", "cpu MHz", ':');
            return tMHz == null ? (uint?)null : (uint)double.Parse(tMHz, CultureInfo.InvariantCulture);
        }

        private static IEnumerable<List<PropertyData>> None()
        {
            return new List<PropertyData>[0];
        }

        private static IEnumerable<List<PropertyData>> Win32_OperatingSystem()
        {
            ulong tFree = MemKB("MemAvailable");
            yield return Props("Caption", OsCaption, "Version", OsVersion, "BuildNumber", OsVersion.Substring(5),
                "Manufacturer", "Microsoft Corporation", "OSArchitecture", "64-bit", "CSName", Environment.MachineName,
                "TotalVisibleMemorySize", MemKB("MemTotal"), "FreePhysicalMemory", tFree,
                "TotalVirtualMemorySize", MemKB("MemTotal") + MemKB("SwapTotal"), "FreeVirtualMemory", tFree + MemKB("SwapFree"));
        }

        private static IEnumerable<List<PropertyData>> Win32_ComputerSystem()
        {
            yield return Props("Name", Environment.MachineName, "Manufacturer", Read(Dmi + "sys_vendor"), "Model", Read(Dmi + "product_name"),
                "NumberOfLogicalProcessors", (uint)Environment.ProcessorCount, "TotalPhysicalMemory", MemKB("MemTotal") * 1024);
        }

        private static IEnumerable<List<PropertyData>> Win32_BaseBoard()
        {
            if (Directory.Exists(Dmi))
            {
                yield return Props("Caption", "Base Board", "Manufacturer", Read(Dmi + "board_vendor"), "Product", Read(Dmi + "board_name"),
                    "Version", Read(Dmi + "board_version"));
            }
        }

        private static IEnumerable<List<PropertyData>> Win32_BIOS()
        {
            DateTime tDate;
            if (Directory.Exists(Dmi))
            {
                string tVersion = Read(Dmi + "bios_version");
                yield return Props("Caption", tVersion, "Name", tVersion, "SMBIOSBIOSVersion", tVersion, "Manufacturer", Read(Dmi + "bios_vendor"),
                    "ReleaseDate", DateTime.TryParseExact(Read(Dmi + "bios_date"), "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out tDate) ?
                        tDate.ToString("yyyyMMdd") + "000000.000000+000" : null);
            }
        }

        private static IEnumerable<List<PropertyData>> Win32_Processor()
        {
            string tName = Field("/proc/cpuinfo", "model name", ':') ?? Field("/proc/cpuinfo", "Processor", ':') ??
                string.Format("CPU implementer {0} part {1}", Field("/proc/cpuinfo", "CPU implementer", ':'), Field("/proc/cpuinfo", "CPU part", ':'));
            yield return Props("DeviceID", "CPU0", "Name", tName,
                "Manufacturer", Field("/proc/cpuinfo", "vendor_id", ':') ?? Field("/proc/cpuinfo", "CPU implementer", ':'),
                "MaxClockSpeed", ClockMHz("cpuinfo_max_freq"), "CurrentClockSpeed", ClockMHz("scaling_cur_freq"),
                "NumberOfLogicalProcessors", (uint)Environment.ProcessorCount);
        }

        private static IEnumerable<List<PropertyData>> ProcessorPerformance()
        {
            uint? tClock = ClockMHz("scaling_cur_freq");
            if (tClock != null)
            {
                yield return Props("InstanceName", "CPU0", "Active", true, "frequency", tClock);
            }
        }

        private static IEnumerable<List<PropertyData>> Win32_LogicalDisk()
        {
            foreach (DriveInfo tDrive in DriveInfo.GetDrives())
            {
                if (tDrive.IsReady)
                {
                    yield return Props("DeviceID", tDrive.Name, "Caption", tDrive.Name, "DriveType", (uint)tDrive.DriveType,
                        "FileSystem", tDrive.DriveFormat, "VolumeName", tDrive.VolumeLabel,
                        "Size", (ulong)tDrive.TotalSize, "FreeSpace", (ulong)tDrive.TotalFreeSpace);
                }
            }
        }

        private static IEnumerable<List<PropertyData>> Win32_DiskDrive()
        {
            uint tIndex = 0;
            foreach (string tDisk in Sorted("/sys/block"))
            {
                if (!Directory.Exists(tDisk + "/device") || Path.GetFileName(tDisk).StartsWith("sr"))
                {
                    continue;
                }
                string tId = @"\\.\PHYSICALDRIVE" + tIndex;
                string tModel = Read(tDisk + "/device/model");
                yield return Props("DeviceID", tId, "Name", tId, "Index", tIndex++, "Caption", tModel ?? Path.GetFileName(tDisk), "Model", tModel,
                    "MediaType", Read(tDisk + "/removable") == "1" ? "Removable Media" : "Fixed hard disk media",
                    "Size", ulong.Parse(Read(tDisk + "/size")) * 512);
            }
        }

        private static IEnumerable<List<PropertyData>> Win32_NetworkAdapter()
        {
            uint tIndex = 0;
            foreach (string tNet in Sorted("/sys/class/net"))
            {
                string tName = Path.GetFileName(tNet);
                string tMac = Read(tNet + "/address");
                yield return Props("DeviceID", tIndex.ToString(), "Index", tIndex, "Caption", string.Format("[{0:D8}] {1}", tIndex, tName),
                    "Name", tName, "NetConnectionID", tName, "ServiceName", Field(tNet + "/device/uevent", "DRIVER", '='),
                    "MACAddress", tMac == null || tMac.Trim('0', ':') == "" ? null : tMac.ToUpperInvariant(),
                    "AdapterType", Read(tNet + "/type") == "1" ? "Ethernet 802.3" : null,
                    "PhysicalAdapter", Directory.Exists(tNet + "/device"));
                tIndex++;
            }
        }

        private static IEnumerable<List<PropertyData>> Win32_PortableBattery()
        {
            yield return Props("Caption", "Portable Battery", "DeviceID", BatteryName, "Name", BatteryName, "Chemistry", BatteryChemistry,
                "DesignCapacity", BatteryDesignCapacity, "DesignVoltage", BatteryDesignVoltage);
        }

        private static IEnumerable<List<PropertyData>> WmiMonitorBrightness()
        {
            yield return Props("InstanceName", PanelInstance, "Active", true, "CurrentBrightness", _panelBrightness,
                "Level", (byte[])PanelLevels.Clone(), "Levels", (uint)PanelLevels.Length);
        }

        private static IEnumerable<List<PropertyData>> WmiMonitorBrightnessMethods()
        {
            yield return Props("InstanceName", PanelInstance, "Active", true);
        }

        private static IEnumerable<List<PropertyData>> MSNdis_80211_ReceivedSignalStrength()
        {
            yield return Props("InstanceName", WlanAdapter, "Active", true, "Ndis80211ReceivedSignalStrength", WlanRssi);
        }
    }
}
