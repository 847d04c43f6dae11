/*
 * Shows hardware and system details in a tab panel: a category tree drives either a summary panel
 * or a two-column list, which sit in the same spot and are shown one at a time. Selecting a node
 * fills the list once, mostly from WMI queries. It then refreshes the live values through
 * Update_Dynamic_System_Info, which the update timer and page selection also call and which polls
 * GarroLorMgr or WMI for the visible view. Sensor lists get placeholder rows first, and the
 * refresh writes into those rows by index. A WLAN monitor command is stopped on each selection and
 * restarted only for the summary and signal nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ManagementBaseObject = System.Management.ManagementBaseObject;
using ManagementObject = System.Management.ManagementObject;
using ManagementObjectCollection = System.Management.ManagementObjectCollection;
using ManagementObjectSearcher = System.Management.ManagementObjectSearcher;
using PropertyData = System.Management.PropertyData;
using QualifierData = System.Management.QualifierData;
using MethodData = System.Management.MethodData;
using MethodDataCollection = System.Management.MethodDataCollection;
using ProgressBar = System.Windows.Forms.ProgressBar;

using MessageMgr = LANTEBEX.Util.MessageMgr;

using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;

namespace LANTEBEX.GManager.TabPanels
{
    /// <summary>
    /// A tab panel that builds its own controls in InitializeComponent and overrides the base
    /// panel's language, load, timer and page hooks.
    /// </summary>
    public class GMSystemPanel : GMTabPanel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_SysInfo;
        private System.Windows.Forms.Label Desc_SysInfo;
        private System.Windows.Forms.TreeView TreeView_SysInfo;
        private System.Windows.Forms.ListView ListView_SysInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// Panel_Summary and ListView_SysInfo have the same location and size, so
        /// TreeView_SysInfo_AfterSelect shows one and hides the other; Update_Dynamic_System_Info
        /// uses their Visible flags to decide what to poll.
        /// </summary>
        private System.Windows.Forms.Panel Panel_Summary;
        private System.Windows.Forms.Label Txt_WLAN;
        private System.Windows.Forms.Label Txt_Batt;
        private System.Windows.Forms.Label Txt_CPUL;
        private System.Windows.Forms.Label Txt_CPUC;
        private System.Windows.Forms.Label Txt_RAM;
        private System.Windows.Forms.Label Txt_OSName;
        private System.Windows.Forms.Label Txt_OSVer;
        private System.Windows.Forms.Label Txt_Model;
        private System.Windows.Forms.Label Label_CPUL;
        private System.Windows.Forms.Label Label_CPUC;
        private System.Windows.Forms.Label Label_RAM;
        private System.Windows.Forms.Label Label_OSName;
        private System.Windows.Forms.Label Label_OSVer;
        private System.Windows.Forms.Label Label_Model;
        private System.Windows.Forms.Label Label_WLAN;
        private System.Windows.Forms.Label Label_Batt;
        /// <summary>
        /// Neither bar sets Minimum or Maximum, so both keep the 0 to 100 range and take percentage
        /// readings directly.
        /// </summary>
        private System.Windows.Forms.ProgressBar ProBar_WLAN;
        private System.Windows.Forms.ProgressBar ProBar_Batt;

        /// <summary>
        /// Suffix of a space, a degree sign and C, appended to every temperature reading shown in
        /// the list.
        /// </summary>
        private string degreeC = " " + '°' + "C";

        public GMSystemPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Node texts are looked up by the Name keys set in InitializeComponent, searching child
        /// nodes too, and index 0 of each result assumes that node exists.
        /// </summary>
        public override void ChangeLanguage()
        {
            Txt_SelItem.Text = Strings.Txt_SelectedItem;
            Desc_SysInfo.Text = Strings.Sys_Desc;
            GroupBox_SysInfo.Text = Strings.Sys_Txt_SysInfo;
            Txt_WLAN.Text = Strings.Sys_Item_Wlan;
            Txt_Batt.Text = Strings.Sys_Item_Batt;
            Txt_CPUL.Text = Strings.Sys_Item_CPUL;
            Txt_CPUC.Text = Strings.Sys_Item_CPUC;
            Txt_OSVer.Text = Strings.Sys_Item_OSVer;
            Txt_Model.Text = Strings.Sys_Item_Model;
            Txt_RAM.Text = Strings.Sys_Item_RamFree;
            Txt_OSName.Text = Strings.Sys_Item_OSName;
            columnHeader1.Text = Strings.Txt_Caption;
            columnHeader2.Text = Strings.Txt_Value;
            TreeView_SysInfo.Nodes.Find("Node_Summary", true)[0].Text = Strings.Sys_TN_Summary;
            TreeView_SysInfo.Nodes.Find("Node_CPU", true)[0].Text = Strings.Sys_TN_CPU;
            TreeView_SysInfo.Nodes.Find("Node_Chipset", true)[0].Text = Strings.Sys_TN_Chipset;
            TreeView_SysInfo.Nodes.Find("Node_GPU", true)[0].Text = Strings.Sys_TN_GPU;
            TreeView_SysInfo.Nodes.Find("Node_Sound", true)[0].Text = Strings.Sys_TN_Sound;
            TreeView_SysInfo.Nodes.Find("Node_BIOS", true)[0].Text = Strings.Sys_TN_BIOS;
            TreeView_SysInfo.Nodes.Find("Node_Motherboard", true)[0].Text = Strings.Sys_TN_Motherboard;
            TreeView_SysInfo.Nodes.Find("Node_Memory", true)[0].Text = Strings.Sys_TN_Memoey;
            TreeView_SysInfo.Nodes.Find("Node_IOPorts", true)[0].Text = Strings.Sys_TN_IO;
            TreeView_SysInfo.Nodes.Find("Node_NIC", true)[0].Text = Strings.Sys_TN_NIC;
            TreeView_SysInfo.Nodes.Find("Node_System", true)[0].Text = Strings.Sys_TN_System;
            TreeView_SysInfo.Nodes.Find("Node_Temperature", true)[0].Text = Strings.Sys_TN_Temp;
            TreeView_SysInfo.Nodes.Find("Node_FANSpeed", true)[0].Text = Strings.Sys_TN_FanSpeed;
            TreeView_SysInfo.Nodes.Find("Node_Voltage", true)[0].Text = Strings.Sys_TN_Vol;
            TreeView_SysInfo.Nodes.Find("Node_Sensor", true)[0].Text = Strings.Sys_TN_Sensors;
            TreeView_SysInfo.Nodes.Find("Node_Logical", true)[0].Text = Strings.Sys_TN_Logical;
            TreeView_SysInfo.Nodes.Find("Node_Physical", true)[0].Text = Strings.Sys_TN_Physical;
            TreeView_SysInfo.Nodes.Find("Node_Optical", true)[0].Text = Strings.Sys_TN_Optical;
            TreeView_SysInfo.Nodes.Find("Node_Disk", true)[0].Text = Strings.Sys_TN_DiskDrive;
            TreeView_SysInfo.Nodes.Find("Node_Battery", true)[0].Text = Strings.Sys_TN_Battery;
            TreeView_SysInfo.Nodes.Find("Node_Signal", true)[0].Text = Strings.Sys_TN_Signal;
            TreeView_SysInfo.Nodes.Find("Node_Display", true)[0].Text = Strings.Sys_TN_Display;
            TreeView_SysInfo.Nodes.Find("Node_OS", true)[0].Text = Strings.Sys_TN_OS;
            // The header mirrors the selected node's text, so it is refreshed here; with nothing
            // selected it keeps its current text.
            if (TreeView_SysInfo.SelectedNode != null)
            {
                Label_Header.Text = TreeView_SysInfo.SelectedNode.Text;
            }
            // The base call runs last, after this panel's own labels and nodes are set.
            base.ChangeLanguage();
        }

        public override void Process_FormLoad(EventArgs e)
        {
            // ModelName comes from the base panel and is shown as given.
            Label_Model.Text = ModelName;
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * from Win32_OperatingSystem");
                ManagementObjectCollection results = searcher.Get();
                // Only the first operating-system instance is read; the loop breaks after it.
                foreach (ManagementObject os in results)
                {
                    // Leading and trailing spaces and newlines are trimmed off the caption before
                    // display.
                    Label_OSName.Text = os["Caption"].ToString().Trim(new char[] { ' ', '\n' });
                    Label_OSVer.Text = os["Version"].ToString().Trim();
                    break;
                }
                results.Dispose();
                searcher.Dispose();
            }
            catch
            {
                Label_OSName.Text = "----";
                Label_OSVer.Text = "----";
            }
            // Selecting the summary node raises AfterSelect, which shows the summary panel and
            // does its first refresh before the timer starts.
            TreeView_SysInfo.CollapseAll();
            TreeView_SysInfo.SelectedNode = TreeView_SysInfo.Nodes["Node_Summary"];
            StartUpdateTimer();
        }

        private void TreeView_SysInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A null selection is treated like the summary node, so the summary panel shows
            // whenever no detail category applies.
            if (TreeView_SysInfo.SelectedNode == null || TreeView_SysInfo.SelectedNode.Name == "Node_Summary")
            {
                Panel_Summary.Show();
                ListView_SysInfo.Hide();
            }
            else
            {
                Panel_Summary.Hide();
                ListView_SysInfo.Show();
            }
            // The static fill must run before the dynamic refresh, because the sensor refreshes
            // write into rows the fill creates.
            Update_Static_System_Info();
            Update_Dynamic_System_Info();
        }

        /// <summary>
        /// Reads SelectedNode without a null check, so it relies on a node being selected when
        /// called.
        /// </summary>
        private void Update_Static_System_Info()
        {
            // The monitor is stopped for every node first, so only the summary and signal cases,
            // which restart it, leave it running.
            GarroLorMgr.SendCommand2(MessageMgr.CommandSet.STOPWLANMON.ToString());
            Label_Header.Text = TreeView_SysInfo.SelectedNode.Text;
            Label_Header.Update();
            switch (TreeView_SysInfo.SelectedNode.Name)
            {
                case "Node_Summary":
                    GarroLorMgr.SendCommand2(MessageMgr.CommandSet.STARTWLANMON.ToString());
                    break;
                // Each WMI case passes a class and the property whose value titles the list group
                // for each instance found.
                case "Node_CPU":
                    DisplayWMIInfoList("Win32_Processor", "Name");
                    break;
                // Three classes share one list here: only the first call clears the items, and the
                // next two append their groups after it.
                case "Node_Chipset":
                    DisplayWMIInfoList("Win32_IDEController", "Caption");
                    DisplayWMIInfoList("Win32_SCSIController", "Caption", false);
                    DisplayWMIInfoList("Win32_NetworkAdapter", "Name", false);
                    break;
                case "Node_GPU":
                    DisplayWMIInfoList("Win32_VideoController", "Caption");
                    break;
                case "Node_Sound":
                    DisplayWMIInfoList("Win32_SoundDevice", "Caption");
                    break;
                case "Node_Motherboard":
                    DisplayWMIInfoList("Win32_MotherboardDevice", "Caption");
                    break;
                case "Node_Memory":
                    DisplayWMIInfoList("Win32_PhysicalMemory", "Caption");
                    break;
                case "Node_BIOS":
                    DisplayWMIInfoList("Win32_BIOS", "Caption");
                    break;
                case "Node_IOPorts":
                    DisplayWMIInfoList("Win32_SerialPort", "Caption");
                    break;
                case "Node_NIC":
                    DisplayWMIInfoList("Win32_NetworkAdapter", "Caption");
                    break;
                case "Node_Logical":
                    DisplayWMIInfoList("Win32_LogicalDisk", "Caption");
                    break;
                case "Node_Physical":
                    DisplayWMIInfoList("Win32_DiskDrive", "Caption");
                    break;
                case "Node_Optical":
                    DisplayWMIInfoList("Win32_CDROMDrive", "Caption");
                    break;
                case "Node_Battery":
                    DisplayWMIInfoList("Win32_Battery", "Caption");
                    break;
                case "Node_Display":
                    DisplayWMIInfoList("Win32_DesktopMonitor", "Caption");
                    break;
                case "Node_OS":
                    DisplayWMIInfoList("Win32_OperatingSystem", "Caption");
                    break;
                // The sensor cases add placeholder rows only; Update_Dynamic_System_Info fills in
                // their values afterwards.
                case "Node_Voltage":
                    DisplayVoltageInfoList();
                    break;
                case "Node_FANSpeed":
                    DisplayFanSpeedInfoList();
                    break;
                case "Node_Temperature":
                    DisplayTemperatureInfoList();
                    break;
                case "Node_Signal":
                    DisplaySignalStrengthInfoList();
                    GarroLorMgr.SendCommand2(MessageMgr.CommandSet.STARTWLANMON.ToString());
                    break;
            }
        }

        /// <summary>
        /// Refreshes only what is on screen: the five summary readouts when the panel is visible,
        /// or the values of a sensor list when the list is visible.
        /// </summary>
        private void Update_Dynamic_System_Info()
        {
            if (Panel_Summary.Visible)
            {
                UpdateCPULoadDisplay();
                UpdateCPUClockDisplay();
                UpdateBatteryPercentageDiaplay();
                UpdateWlanSignalStrengthDisplay();
                UpdateFreeMemoryDisplay();
                return;
            }
            if (ListView_SysInfo.Visible)
            {
                // Only the four sensor nodes poll here; WMI-based lists are static and are filled
                // once, on selection.
                switch (TreeView_SysInfo.SelectedNode.Name)
                {
                    case "Node_Voltage":
                        UpdateVoltageInfoList();
                        break;
                    case "Node_FANSpeed":
                        UpdateFanSpeedInfoList();
                        break;
                    case "Node_Temperature":
                        UpdateTemperatureInfoList();
                        break;
                    case "Node_Signal":
                        UpdateSignalStrengthInfoList();
                        break;
                }
            }
        }

        /// <summary>
        /// Overload that always clears the list before filling it.
        /// </summary>
        private void DisplayWMIInfoList(string WmiClassName, string TitleField)
        {
            DisplayWMIInfoList(WmiClassName, TitleField, true);
        }

        /// <summary>
        /// Groups each WMI instance under the value of TitleField and adds one row per scalar,
        /// non-null property, with per-class rules that hide or reformat some properties.
        /// </summary>
        private void DisplayWMIInfoList(string WmiClassName, string TitleField, bool ClearNode)
        {
            // The wait cursor is set before the query and restored after the try block, so it is
            // reset even when the query throws.
            TreeView_SysInfo.Cursor = Cursors.WaitCursor;
            ListView_SysInfo.Cursor = Cursors.WaitCursor;
            if (ClearNode)
            {
                ListView_SysInfo.Items.Clear();
            }
            try
            {
                string query = null;
                // Network adapters are limited to physical ones by the WHERE clause; every other
                // class is queried in full.
                if (WmiClassName.Equals("Win32_NetworkAdapter", StringComparison.InvariantCultureIgnoreCase))
                {
                    query = "SELECT * from Win32_NetworkAdapter WHERE PhysicalAdapter=True";
                }
                else
                {
                    query = "SELECT * from " + WmiClassName.ToString();
                }
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                ManagementObjectCollection results = searcher.Get();
                foreach (ManagementObject obj in results)
                {
                    // The group key and header are the title property's value; a null title throws
                    // and ends the whole fill silently through the empty catch.
                    ListViewGroup group = ListView_SysInfo.Groups.Add(obj[TitleField].ToString(), obj[TitleField].ToString());
                    foreach (PropertyData prop in obj.Properties)
                    {
                        double decimalSize = 0d;
                        double binarySize = 0d;
                        string customText = null;
                        // Array-valued and null properties have no single display value, so they
                        // are skipped.
                        if (prop.IsArray || prop.Value == null)
                        {
                            continue;
                        }
                        if (WmiClassName.Equals("Win32_BIOS", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (prop.Name.Equals("SerialNumber", StringComparison.InvariantCultureIgnoreCase))
                            {
                                continue;
                            }
                            // A BIOS release date longer than eight characters is cut to its first
                            // eight; for a 25-character value only characters 0 to 7 remain.
                            if (prop.Name.Equals("ReleaseDate", StringComparison.InvariantCultureIgnoreCase) && prop.Value.ToString().Length > 8)
                            {
                                customText = prop.Value.ToString().Substring(0, 8);
                            }
                        }
                        else if (WmiClassName.Equals("Win32_Battery", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (prop.Name.Equals("Name", StringComparison.InvariantCultureIgnoreCase))
                            {
                                continue;
                            }
                        }
                        else if (WmiClassName.Equals("Win32_DiskDrive", StringComparison.InvariantCultureIgnoreCase) || WmiClassName.Equals("Win32_LogicalDisk", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Disk sizes are shown in decimal units; for example 500107862016
                            // bytes is over 1e9, becomes 500.107862016 and shows as "500.11 GB".
                            if (prop.Name.Equals("Size", StringComparison.InvariantCultureIgnoreCase) || prop.Name.Equals("FreeSpace", StringComparison.InvariantCultureIgnoreCase))
                            {
                                decimalSize = Convert.ToDouble(prop.Value);
                            }
                        }
                        else if (WmiClassName.Equals("Win32_PhysicalMemory", StringComparison.InvariantCultureIgnoreCase) || WmiClassName.Equals("Win32_VideoController", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Memory and video RAM sizes use binary units; 8589934592 bytes is
                            // over 1073741824, divides to 8 and shows as "8.00 GB".
                            if (prop.Name.Equals("Capacity", StringComparison.InvariantCultureIgnoreCase) || prop.Name.Equals("AdapterRAM", StringComparison.InvariantCultureIgnoreCase))
                            {
                                binarySize = Convert.ToDouble(prop.Value);
                            }
                        }
                        else if (WmiClassName.Equals("Win32_NetworkAdapter", StringComparison.InvariantCultureIgnoreCase)
                            && !prop.Name.Equals("AdapterType", StringComparison.InvariantCultureIgnoreCase)
                            && !prop.Name.Equals("MACAddress", StringComparison.InvariantCultureIgnoreCase)
                            && !prop.Name.Equals("Manufacturer", StringComparison.InvariantCultureIgnoreCase)
                            && !prop.Name.Equals("Name", StringComparison.InvariantCultureIgnoreCase)
                            && !prop.Name.Equals("NetConnectionID", StringComparison.InvariantCultureIgnoreCase)
                            && !prop.Name.Equals("PNPDeviceID", StringComparison.InvariantCultureIgnoreCase)
                            && !prop.Name.Equals("ServiceName", StringComparison.InvariantCultureIgnoreCase))
                        {
                            continue;
                        }

                        ListViewItem item = new ListViewItem(group);
                        item.Text = prop.Name;
                        // Row shading alternates by the list's total item count, so it continues
                        // across groups and across appended classes.
                        item.BackColor = ListView_SysInfo.Items.Count % 2 == 0 ? Color.White : Color.WhiteSmoke;
                        // The size fields only become positive for the matched size properties, so
                        // a zero size falls through and shows the raw value.
                        if (decimalSize > 0d)
                        {
                            if (decimalSize > 1e+09)
                            {
                                decimalSize /= 1e+09;
                                item.SubItems.Add(decimalSize.ToString("N2") + " GB");
                            }
                            else if (decimalSize > 1e+06)
                            {
                                decimalSize /= 1e+06;
                                item.SubItems.Add(decimalSize.ToString("N2") + " MB");
                            }
                            else if (decimalSize > 1000d)
                            {
                                decimalSize /= 1000d;
                                item.SubItems.Add(decimalSize.ToString("N2") + " KB");
                            }
                            else
                            {
                                // Values of 1000 or less stay in bytes, printed from the original
                                // property value.
                                item.SubItems.Add(prop.Value.ToString() + " Bytes");
                            }
                        }
                        else if (binarySize > 0d)
                        {
                            if (binarySize > 1073741824d)
                            {
                                binarySize /= 1073741824d;
                                item.SubItems.Add(binarySize.ToString("N2") + " GB");
                            }
                            else if (binarySize > 1048576d)
                            {
                                binarySize /= 1048576d;
                                item.SubItems.Add(binarySize.ToString("N2") + " MB");
                            }
                            else if (binarySize > 1024d)
                            {
                                binarySize /= 1024d;
                                item.SubItems.Add(binarySize.ToString("N2") + " KB");
                            }
                            else
                            {
                                item.SubItems.Add(prop.Value.ToString() + " Bytes");
                            }
                        }
                        else if (customText != null)
                        {
                            item.SubItems.Add(customText);
                        }
                        else
                        {
                            item.SubItems.Add(prop.Value.ToString());
                        }
                        ListView_SysInfo.Items.Add(item);
                    }
                }
                results.Dispose();
                searcher.Dispose();
            }
            catch
            {
            }
            TreeView_SysInfo.Cursor = Cursors.Default;
            ListView_SysInfo.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Adds one placeholder row at index 0, which UpdateVoltageInfoList overwrites.
        /// </summary>
        private void DisplayVoltageInfoList()
        {
            ListView_SysInfo.Items.Clear();
            ListViewGroup group = ListView_SysInfo.Groups.Add(TreeView_SysInfo.SelectedNode.Text, TreeView_SysInfo.SelectedNode.Text);
            ListViewItem cpuItem = new ListViewItem(group);
            cpuItem.Text = Strings.Mtr_Item_CPUV;
            cpuItem.SubItems.Add("----");
            ListView_SysInfo.Items.Add(cpuItem);
        }

        /// <summary>
        /// Row order is fixed: duty at index 0 and speed at index 1, matching what
        /// UpdateFanSpeedInfoList writes.
        /// </summary>
        private void DisplayFanSpeedInfoList()
        {
            ListView_SysInfo.Items.Clear();
            ListViewGroup group = ListView_SysInfo.Groups.Add(TreeView_SysInfo.SelectedNode.Text, TreeView_SysInfo.SelectedNode.Text);
            ListViewItem dutyItem = new ListViewItem(group);
            dutyItem.Text = Strings.Sys_TN_FanDuty;
            dutyItem.SubItems.Add("----");
            ListViewItem speedItem = new ListViewItem(group);
            speedItem.Text = Strings.Sys_TN_FanSpeed;
            speedItem.SubItems.Add("----");
            ListView_SysInfo.Items.Add(dutyItem);
            ListView_SysInfo.Items.Add(speedItem);
        }

        private void DisplaySignalStrengthInfoList()
        {
            ListView_SysInfo.Items.Clear();
            ListViewGroup group = ListView_SysInfo.Groups.Add(TreeView_SysInfo.SelectedNode.Text, TreeView_SysInfo.SelectedNode.Text);
            ListViewItem wlanItem = new ListViewItem(group);
            // The row caption reuses the summary panel's WLAN label, so it follows the current
            // language.
            wlanItem.Text = Txt_WLAN.Text;
            wlanItem.SubItems.Add("----");
            ListView_SysInfo.Items.Add(wlanItem);
        }

        /// <summary>
        /// Four rows in the order CPU, GPU, battery, HDD, which UpdateTemperatureInfoList relies on
        /// when it passes indexes 0 to 3.
        /// </summary>
        private void DisplayTemperatureInfoList()
        {
            ListView_SysInfo.Items.Clear();
            ListViewGroup group = ListView_SysInfo.Groups.Add(TreeView_SysInfo.SelectedNode.Text, TreeView_SysInfo.SelectedNode.Text);
            ListViewItem cpuItem = new ListViewItem(group);
            cpuItem.Text = Strings.Sys_TN_CPU;
            cpuItem.SubItems.Add("----");
            ListView_SysInfo.Items.Add(cpuItem);
            ListViewItem gpuItem = new ListViewItem(group);
            gpuItem.Text = Strings.Sys_TN_GPU;
            gpuItem.SubItems.Add("----");
            ListView_SysInfo.Items.Add(gpuItem);
            ListViewItem batteryItem = new ListViewItem(group);
            batteryItem.Text = Strings.Sys_TN_Battery;
            batteryItem.SubItems.Add("----");
            ListView_SysInfo.Items.Add(batteryItem);
            ListViewItem hddItem = new ListViewItem(group);
            hddItem.Text = Strings.Sys_TN_HDD;
            hddItem.SubItems.Add("----");
            ListView_SysInfo.Items.Add(hddItem);
        }

        private void UpdateFanSpeedInfoList()
        {
            try
            {
                // The reply's first integer is shown as a percentage and its second as rpm; any
                // failure, including missing rows, shows dashes.
                MessageMgr.MessageStruct msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETFANSPEED);
                ListView_SysInfo.Items[0].SubItems[1].Text = msg.int1.ToString() + " %";
                ListView_SysInfo.Items[1].SubItems[1].Text = msg.int2.ToString() + " rpm";
            }
            catch
            {
                ListView_SysInfo.Items[0].SubItems[1].Text = "----";
                ListView_SysInfo.Items[1].SubItems[1].Text = "----";
            }
        }

        private void UpdateVoltageInfoList()
        {
            try
            {
                MessageMgr.MessageStruct msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETCPUVOLTAGE);
                // Readings above 100 are treated as millivolts and shown in volts, so 1250 becomes
                // "1.25 V"; 100 or less is shown as is, e.g. "95 mV".
                if (msg.int1 > 100)
                {
                    ListView_SysInfo.Items[0].SubItems[1].Text = string.Format("{0:F2} V", msg.int1 / 1000f);
                }
                else
                {
                    ListView_SysInfo.Items[0].SubItems[1].Text = string.Format("{0:D} mV", msg.int1);
                }
            }
            catch
            {
                ListView_SysInfo.Items[0].SubItems[1].Text = "----";
            }
        }

        /// <summary>
        /// Formats up to two temperatures from one reply into the row at index: bit 2 of flag
        /// enables the first reading, bit 4 the second, and if neither bit is set the row keeps its
        /// previous text.
        /// </summary>
        private void UpdateTemperatureInfoItem(MessageMgr.CommandSet cmd, int index)
        {
            try
            {
                MessageMgr.MessageStruct msg = GarroLorMgr.SendCommandEX(cmd);
                if ((msg.flag & 2) != 0)
                {
                    // Raw values above 127 are read as signed bytes, so 200 becomes 200 - 256 =
                    // -56.
                    if (msg.int1 > 127)
                    {
                        msg.int1 -= 256;
                    }
                    // Padding depends on the range: 0 gets two leading spaces, -9 to -1 and 1 to
                    // 99 get one, anything else none; 45 shows as " 45 °C", -56 as "-56 °C".
                    if (msg.int1 == 0)
                    {
                        ListView_SysInfo.Items[index].SubItems[1].Text = "  " + msg.int1.ToString() + degreeC;
                    }
                    else if ((msg.int1 >= -9 && msg.int1 <= -1) || (msg.int1 >= 1 && msg.int1 <= 99))
                    {
                        ListView_SysInfo.Items[index].SubItems[1].Text = " " + msg.int1.ToString() + degreeC;
                    }
                    else
                    {
                        ListView_SysInfo.Items[index].SubItems[1].Text = msg.int1.ToString() + degreeC;
                    }
                }
                if ((msg.flag & 4) != 0)
                {
                    if (msg.int2 > 127)
                    {
                        msg.int2 -= 256;
                    }
                    // With both bits set, the second reading is appended after a bar to the first
                    // reading's text, using the same padding scheme.
                    if ((msg.flag & 2) != 0)
                    {
                        if (msg.int1 > 127)
                        {
                            msg.int1 -= 256;
                        }
                        ListViewItem.ListViewSubItem subItem = ListView_SysInfo.Items[index].SubItems[1];
                        if (msg.int2 == 0)
                        {
                            subItem.Text = subItem.Text + " |   " + msg.int2.ToString() + degreeC;
                        }
                        else if ((msg.int2 >= -9 && msg.int2 <= -1) || (msg.int2 >= 1 && msg.int2 <= 99))
                        {
                            subItem.Text = subItem.Text + " |  " + msg.int2.ToString() + degreeC;
                        }
                        else
                        {
                            subItem.Text = subItem.Text + " | " + msg.int2.ToString() + degreeC;
                        }
                    }
                    else if (msg.int2 == 0)
                    {
                        ListView_SysInfo.Items[index].SubItems[1].Text = "  " + msg.int2.ToString() + degreeC;
                    }
                    else if ((msg.int2 >= -9 && msg.int2 <= -1) || (msg.int2 >= 1 && msg.int2 <= 99))
                    {
                        ListView_SysInfo.Items[index].SubItems[1].Text = " " + msg.int2.ToString() + degreeC;
                    }
                    else
                    {
                        ListView_SysInfo.Items[index].SubItems[1].Text = msg.int2.ToString() + degreeC;
                    }
                }
            }
            catch
            {
                ListView_SysInfo.Items[index].SubItems[1].Text = "----";
            }
        }

        /// <summary>
        /// Indexes must match the row order created by DisplayTemperatureInfoList.
        /// </summary>
        private void UpdateTemperatureInfoList()
        {
            int index = 0;
            UpdateTemperatureInfoItem(MessageMgr.CommandSet.GETCPUTEMP, index);
            index++;
            UpdateTemperatureInfoItem(MessageMgr.CommandSet.GETGPUTEMP, index);
            index++;
            UpdateTemperatureInfoItem(MessageMgr.CommandSet.GETBATTTEMP, index);
            index++;
            UpdateTemperatureInfoItem(MessageMgr.CommandSet.GETHDDTEMP, index);
        }

        private void UpdateSignalStrengthInfoList()
        {
            try
            {
                MessageMgr.MessageStruct msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETWLANSIGNAL);
                ListView_SysInfo.Items[0].SubItems[1].Text = msg.int1 + "%";
            }
            catch
            {
                ListView_SysInfo.Items[0].SubItems[1].Text = "----";
            }
        }

        /// <summary>
        /// Shows the frequency of the first ProcessorPerformance instance in the root\wmi
        /// namespace; if the query throws, the label shows dashes.
        /// </summary>
        private void UpdateCPUClockDisplay()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("\\root\\wmi", "SELECT frequency from ProcessorPerformance");
                ManagementObjectCollection results = searcher.Get();
                foreach (ManagementObject obj in results)
                {
                    Label_CPUC.Text = obj["frequency"].ToString() + "MHz";
                    break;
                }
                results.Dispose();
                searcher.Dispose();
            }
            catch
            {
                Label_CPUC.Text = "----";
            }
        }

        /// <summary>
        /// The label is rebuilt on each call: bit 256 of flag adds the first load, bit 512 appends
        /// the second after a bar, and with neither bit set the label ends up empty.
        /// </summary>
        private void UpdateCPULoadDisplay()
        {
            try
            {
                MessageMgr.MessageStruct msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETCPULOAD);
                Label_CPUL.Text = "";
                if ((msg.flag & 256) != 0)
                {
                    Label_CPUL.Text = Label_CPUL.Text + msg.double1.ToString("F2") + " %";
                }
                if ((msg.flag & 512) != 0)
                {
                    Label_CPUL.Text = Label_CPUL.Text + " | " + msg.double2.ToString("F2") + " %";
                }
            }
            catch
            {
                Label_CPUL.Text = "----";
            }
        }

        private void UpdateWlanSignalStrengthDisplay()
        {
            try
            {
                MessageMgr.MessageStruct msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETWLANSIGNAL);
                // A reading outside the bar's 0 to 100 range makes the Value setter throw, which
                // lands in the catch and shows no signal with the bar disabled.
                ProBar_WLAN.Value = msg.int1;
                ProBar_WLAN.Enabled = true;
                // Thresholds pick a word for the signal: 80 and up, 60, 40, 20, above 0, and 0 for
                // no signal; for example 65 falls in the second band.
                if (ProBar_WLAN.Value >= 80)
                {
                    Label_WLAN.Text = Strings.Sys_Signal_Excellent;
                }
                else if (ProBar_WLAN.Value >= 60)
                {
                    Label_WLAN.Text = Strings.Sys_Signal_Good;
                }
                else if (ProBar_WLAN.Value >= 40)
                {
                    Label_WLAN.Text = Strings.Sys_Signal_Normal;
                }
                else if (ProBar_WLAN.Value >= 20)
                {
                    Label_WLAN.Text = Strings.Sys_Signal_Low;
                }
                else if (ProBar_WLAN.Value > 0)
                {
                    Label_WLAN.Text = Strings.Sys_Signal_VeryLow;
                }
                else
                {
                    Label_WLAN.Text = Strings.Sys_Signal_No;
                }
            }
            catch
            {
                Label_WLAN.Text = Strings.Sys_Signal_No;
                ProBar_WLAN.Value = 0;
                ProBar_WLAN.Enabled = false;
            }
        }

        private void UpdateBatteryPercentageDiaplay()
        {
            try
            {
                MessageMgr.MessageStruct msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETBATTERYPERCENT);
                // The bar is set before the label, so an out-of-range value throws first and the
                // label shows dashes instead of the number.
                ProBar_Batt.Value = msg.int1;
                Label_Batt.Text = msg.int1.ToString() + "%";
            }
            catch
            {
                Label_Batt.Text = "----";
                ProBar_Batt.Value = 0;
                ProBar_Batt.Enabled = false;
            }
        }

        /// <summary>
        /// FreePhysicalMemory and TotalVisibleMemorySize are both in kilobytes, so the unit steps
        /// divide by 1048576 for GB and by 1024 for MB.
        /// </summary>
        private void UpdateFreeMemoryDisplay()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * from Win32_OperatingSystem");
                ManagementObjectCollection results = searcher.Get();
                foreach (ManagementObject os in results)
                {
                    ulong freeMem = (ulong)os["FreePhysicalMemory"];
                    ulong totalMem = (ulong)os["TotalVisibleMemorySize"];
                    if (freeMem > 1048576ul)
                    {
                        double freeGB = freeMem / 1048576d;
                        // For example 4194304 KB free of 8388608 KB shows "4.00 GB (50%)"; the
                        // percentage uses integer division and rounds down.
                        Label_RAM.Text = freeGB.ToString("N2") + " GB (" + (freeMem * 100ul / totalMem).ToString() + "%)";
                    }
                    else if (freeMem > 1024ul)
                    {
                        double freeMB = freeMem / 1024d;
                        Label_RAM.Text = freeMB.ToString("N2") + " MB (" + (freeMem * 100ul / totalMem).ToString() + "%)";
                    }
                    else
                    {
                        Label_RAM.Text = freeMem.ToString() + " KB (" + (freeMem * 100ul / totalMem).ToString() + "%)";
                    }
                    break;
                }
                results.Dispose();
                searcher.Dispose();
            }
            catch
            {
                Label_RAM.Text = "----";
            }
        }

        /// <summary>
        /// Each timer tick refreshes the visible view before the base tick runs.
        /// </summary>
        protected override void UpdateTimer_Tick(object sender, EventArgs e)
        {
            Update_Dynamic_System_Info();
            base.UpdateTimer_Tick(sender, e);
        }

        /// <summary>
        /// Refreshes right away when the page comes back into view, without waiting for the next
        /// tick.
        /// </summary>
        public override void Process_PageSelected(object o, EventArgs e)
        {
            Update_Dynamic_System_Info();
            base.Process_PageSelected(o, e);
        }

        public override void Process_PageDeselected(object o, EventArgs e)
        {
            // Leaving the page stops the WLAN monitor even if the summary or signal node started
            // it.
            GarroLorMgr.SendCommand2("STOPWLANMON");
            base.Process_PageDeselected(o, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: the node Name strings assigned here are the keys matched by
        /// ChangeLanguage, Update_Static_System_Info and Update_Dynamic_System_Info, and
        /// HasUpdateTimer is set so the base panel's timer hooks apply.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Summary");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("CPU");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Chipset");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("GPU");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Sound");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("BIOS");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Motherboard");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Memory");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("I/O Ports");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("NIC");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("System", new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10});
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Temperature");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("FAN Speed");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Voltage");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Sensors", new System.Windows.Forms.TreeNode[] {
            treeNode12,
            treeNode13,
            treeNode14});
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Logical");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Physical");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Optical");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Disk Drives", new System.Windows.Forms.TreeNode[] {
            treeNode16,
            treeNode17,
            treeNode18});
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("Battery");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("Signal Strength");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("Display");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("Operating System");
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.GroupBox_SysInfo = new LANTEBEX.GManager.Components.GMGroupBox();
            this.TreeView_SysInfo = new System.Windows.Forms.TreeView();
            this.Desc_SysInfo = new System.Windows.Forms.Label();
            this.Panel_Summary = new System.Windows.Forms.Panel();
            this.ProBar_WLAN = new System.Windows.Forms.ProgressBar();
            this.ProBar_Batt = new System.Windows.Forms.ProgressBar();
            this.Label_WLAN = new System.Windows.Forms.Label();
            this.Label_Batt = new System.Windows.Forms.Label();
            this.Label_CPUL = new System.Windows.Forms.Label();
            this.Label_CPUC = new System.Windows.Forms.Label();
            this.Label_RAM = new System.Windows.Forms.Label();
            this.Label_OSName = new System.Windows.Forms.Label();
            this.Label_OSVer = new System.Windows.Forms.Label();
            this.Label_Model = new System.Windows.Forms.Label();
            System.Windows.Forms.PictureBox PicBox_Sys1 = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox PicBox_Sys2 = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox PicBox_Sys3 = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox PicBox_Sys4 = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox PicBox_Sys5 = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox PicBox_Sys6 = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox PicBox_Sys7 = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox PicBox_Sys8 = new System.Windows.Forms.PictureBox();
            this.Txt_WLAN = new System.Windows.Forms.Label();
            this.Txt_Batt = new System.Windows.Forms.Label();
            this.Txt_CPUL = new System.Windows.Forms.Label();
            this.Txt_CPUC = new System.Windows.Forms.Label();
            this.Txt_RAM = new System.Windows.Forms.Label();
            this.Txt_OSName = new System.Windows.Forms.Label();
            this.Txt_OSVer = new System.Windows.Forms.Label();
            this.Txt_Model = new System.Windows.Forms.Label();
            this.ListView_SysInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.PictureBox PicBox_Icon = new System.Windows.Forms.PictureBox();
            this.GroupBox_SysInfo.SuspendLayout();
            this.Panel_Summary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = LANTEBEX.GManager.Properties.Resources.icon_system;
            PicBox_Icon.Location = new System.Drawing.Point(13, 6);
            PicBox_Icon.Name = "PicBox_Icon";
            PicBox_Icon.Size = new System.Drawing.Size(94, 68);
            PicBox_Icon.TabIndex = 4;
            PicBox_Icon.TabStop = false;
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(161, 37);
            this.Label_Header.TabIndex = 6;
            this.Label_Header.Text = "Summary";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
            this.Txt_SelItem.TabIndex = 5;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // GroupBox_SysInfo
            // 
            this.GroupBox_SysInfo.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_SysInfo.Controls.Add(this.TreeView_SysInfo);
            this.GroupBox_SysInfo.Controls.Add(this.Desc_SysInfo);
            this.GroupBox_SysInfo.Controls.Add(this.Panel_Summary);
            this.GroupBox_SysInfo.Controls.Add(this.ListView_SysInfo);
            this.GroupBox_SysInfo.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_SysInfo.Name = "GroupBox_SysInfo";
            this.GroupBox_SysInfo.Padding = new System.Windows.Forms.Padding(15, 7, 15, 7);
            this.GroupBox_SysInfo.RoundCorner = 10;
            this.GroupBox_SysInfo.SeparatorEnabled = true;
            this.GroupBox_SysInfo.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_SysInfo.SeparatorPosition = 180;
            this.GroupBox_SysInfo.Size = new System.Drawing.Size(600, 242);
            this.GroupBox_SysInfo.TabIndex = 7;
            this.GroupBox_SysInfo.TabStop = false;
            this.GroupBox_SysInfo.Text = "System Information";
            this.GroupBox_SysInfo.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_SysInfo.TitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            // 
            // TreeView_SysInfo
            // 
            this.TreeView_SysInfo.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TreeView_SysInfo.Location = new System.Drawing.Point(18, 74);
            this.TreeView_SysInfo.Name = "TreeView_SysInfo";
            treeNode1.Name = "Node_Summary";
            treeNode1.Text = "Summary";
            treeNode2.Name = "Node_CPU";
            treeNode2.Text = "CPU";
            treeNode3.Name = "Node_Chipset";
            treeNode3.Text = "Chipset";
            treeNode4.Name = "Node_GPU";
            treeNode4.Text = "GPU";
            treeNode5.Name = "Node_Sound";
            treeNode5.Text = "Sound";
            treeNode6.Name = "Node_BIOS";
            treeNode6.Text = "BIOS";
            treeNode7.Name = "Node_Motherboard";
            treeNode7.Text = "Motherboard";
            treeNode8.Name = "Node_Memory";
            treeNode8.Text = "Memory";
            treeNode9.Name = "Node_IOPorts";
            treeNode9.Text = "I/O Ports";
            treeNode10.Name = "Node_NIC";
            treeNode10.Text = "NIC";
            treeNode11.Name = "Node_System";
            treeNode11.Text = "System";
            treeNode12.Name = "Node_Temperature";
            treeNode12.Text = "Temperature";
            treeNode13.Name = "Node_FANSpeed";
            treeNode13.Text = "FAN Speed";
            treeNode14.Name = "Node_Voltage";
            treeNode14.Text = "Voltage";
            treeNode15.Name = "Node_Sensor";
            treeNode15.Text = "Sensors";
            treeNode16.Name = "Node_Logical";
            treeNode16.Text = "Logical";
            treeNode17.Name = "Node_Physical";
            treeNode17.Text = "Physical";
            treeNode18.Name = "Node_Optical";
            treeNode18.Text = "Optical";
            treeNode19.Name = "Node_Disk";
            treeNode19.Text = "Disk Drives";
            treeNode20.Name = "Node_Battery";
            treeNode20.Text = "Battery";
            treeNode21.Name = "Node_Signal";
            treeNode21.Text = "Signal Strength";
            treeNode22.Name = "Node_Display";
            treeNode22.Text = "Display";
            treeNode23.Name = "Node_OS";
            treeNode23.Text = "Operating System";
            this.TreeView_SysInfo.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode11,
            treeNode15,
            treeNode19,
            treeNode20,
            treeNode21,
            treeNode22,
            treeNode23});
            this.TreeView_SysInfo.Size = new System.Drawing.Size(151, 158);
            this.TreeView_SysInfo.TabIndex = 3;
            this.TreeView_SysInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_SysInfo_AfterSelect);
            // 
            // Desc_SysInfo
            // 
            this.Desc_SysInfo.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Desc_SysInfo.Location = new System.Drawing.Point(12, 21);
            this.Desc_SysInfo.Name = "Desc_SysInfo";
            this.Desc_SysInfo.Size = new System.Drawing.Size(160, 55);
            this.Desc_SysInfo.TabIndex = 2;
            this.Desc_SysInfo.Text = "Select a component from the list to see detailed information.";
            // 
            // Panel_Summary
            // 
            this.Panel_Summary.Controls.Add(this.ProBar_WLAN);
            this.Panel_Summary.Controls.Add(this.ProBar_Batt);
            this.Panel_Summary.Controls.Add(this.Label_WLAN);
            this.Panel_Summary.Controls.Add(this.Label_Batt);
            this.Panel_Summary.Controls.Add(this.Label_CPUL);
            this.Panel_Summary.Controls.Add(this.Label_CPUC);
            this.Panel_Summary.Controls.Add(this.Label_RAM);
            this.Panel_Summary.Controls.Add(this.Label_OSName);
            this.Panel_Summary.Controls.Add(this.Label_OSVer);
            this.Panel_Summary.Controls.Add(this.Label_Model);
            this.Panel_Summary.Controls.Add(PicBox_Sys1);
            this.Panel_Summary.Controls.Add(PicBox_Sys2);
            this.Panel_Summary.Controls.Add(PicBox_Sys3);
            this.Panel_Summary.Controls.Add(PicBox_Sys4);
            this.Panel_Summary.Controls.Add(PicBox_Sys5);
            this.Panel_Summary.Controls.Add(PicBox_Sys6);
            this.Panel_Summary.Controls.Add(PicBox_Sys7);
            this.Panel_Summary.Controls.Add(PicBox_Sys8);
            this.Panel_Summary.Controls.Add(this.Txt_WLAN);
            this.Panel_Summary.Controls.Add(this.Txt_Batt);
            this.Panel_Summary.Controls.Add(this.Txt_CPUL);
            this.Panel_Summary.Controls.Add(this.Txt_CPUC);
            this.Panel_Summary.Controls.Add(this.Txt_RAM);
            this.Panel_Summary.Controls.Add(this.Txt_OSName);
            this.Panel_Summary.Controls.Add(this.Txt_OSVer);
            this.Panel_Summary.Controls.Add(this.Txt_Model);
            this.Panel_Summary.Location = new System.Drawing.Point(193, 21);
            this.Panel_Summary.Name = "Panel_Summary";
            this.Panel_Summary.Size = new System.Drawing.Size(379, 211);
            this.Panel_Summary.TabIndex = 6;
            // 
            // ProBar_WLAN
            // 
            this.ProBar_WLAN.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ProBar_WLAN.Location = new System.Drawing.Point(178, 11);
            this.ProBar_WLAN.Margin = new System.Windows.Forms.Padding(1);
            this.ProBar_WLAN.Name = "ProBar_WLAN";
            this.ProBar_WLAN.Size = new System.Drawing.Size(109, 10);
            this.ProBar_WLAN.TabIndex = 40;
            // 
            // ProBar_Batt
            // 
            this.ProBar_Batt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ProBar_Batt.Location = new System.Drawing.Point(178, 36);
            this.ProBar_Batt.Margin = new System.Windows.Forms.Padding(1);
            this.ProBar_Batt.Name = "ProBar_Batt";
            this.ProBar_Batt.Size = new System.Drawing.Size(109, 10);
            this.ProBar_Batt.TabIndex = 41;
            // 
            // Label_WLAN
            // 
            this.Label_WLAN.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_WLAN.Location = new System.Drawing.Point(297, 1);
            this.Label_WLAN.Name = "Label_WLAN";
            this.Label_WLAN.Size = new System.Drawing.Size(82, 26);
            this.Label_WLAN.TabIndex = 38;
            this.Label_WLAN.Text = "----";
            this.Label_WLAN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt
            // 
            this.Label_Batt.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_Batt.Location = new System.Drawing.Point(297, 27);
            this.Label_Batt.Name = "Label_Batt";
            this.Label_Batt.Size = new System.Drawing.Size(82, 26);
            this.Label_Batt.TabIndex = 39;
            this.Label_Batt.Text = "-- hr -- mins";
            this.Label_Batt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_CPUL
            // 
            this.Label_CPUL.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_CPUL.Location = new System.Drawing.Point(176, 53);
            this.Label_CPUL.Name = "Label_CPUL";
            this.Label_CPUL.Size = new System.Drawing.Size(203, 26);
            this.Label_CPUL.TabIndex = 32;
            this.Label_CPUL.Text = "----";
            this.Label_CPUL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_CPUC
            // 
            this.Label_CPUC.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_CPUC.Location = new System.Drawing.Point(176, 79);
            this.Label_CPUC.Name = "Label_CPUC";
            this.Label_CPUC.Size = new System.Drawing.Size(203, 26);
            this.Label_CPUC.TabIndex = 33;
            this.Label_CPUC.Text = "----";
            this.Label_CPUC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_RAM
            // 
            this.Label_RAM.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_RAM.Location = new System.Drawing.Point(176, 105);
            this.Label_RAM.Name = "Label_RAM";
            this.Label_RAM.Size = new System.Drawing.Size(203, 26);
            this.Label_RAM.TabIndex = 34;
            this.Label_RAM.Text = "----";
            this.Label_RAM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_OSName
            // 
            this.Label_OSName.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_OSName.Location = new System.Drawing.Point(176, 131);
            this.Label_OSName.Name = "Label_OSName";
            this.Label_OSName.Size = new System.Drawing.Size(203, 28);
            this.Label_OSName.TabIndex = 35;
            this.Label_OSName.Text = "Microsoft Windows XP Perferssional";
            this.Label_OSName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Label_OSName.UseMnemonic = false;
            // 
            // Label_OSVer
            // 
            this.Label_OSVer.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_OSVer.Location = new System.Drawing.Point(176, 157);
            this.Label_OSVer.Name = "Label_OSVer";
            this.Label_OSVer.Size = new System.Drawing.Size(203, 26);
            this.Label_OSVer.TabIndex = 36;
            this.Label_OSVer.Text = "----";
            this.Label_OSVer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Model
            // 
            this.Label_Model.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_Model.Location = new System.Drawing.Point(176, 183);
            this.Label_Model.Name = "Label_Model";
            this.Label_Model.Size = new System.Drawing.Size(203, 26);
            this.Label_Model.TabIndex = 37;
            this.Label_Model.Text = "----";
            this.Label_Model.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PicBox_Sys1
            // 
            PicBox_Sys1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys1.Image = LANTEBEX.GManager.Properties.Resources.icon_WLAN;
            PicBox_Sys1.Location = new System.Drawing.Point(0, 1);
            PicBox_Sys1.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys1.Name = "PicBox_Sys1";
            PicBox_Sys1.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            PicBox_Sys1.TabIndex = 24;
            PicBox_Sys1.TabStop = false;
            // 
            // PicBox_Sys2
            // 
            PicBox_Sys2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys2.Image = LANTEBEX.GManager.Properties.Resources.icon_battery_s;
            PicBox_Sys2.Location = new System.Drawing.Point(0, 27);
            PicBox_Sys2.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys2.Name = "PicBox_Sys2";
            PicBox_Sys2.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            PicBox_Sys2.TabIndex = 25;
            PicBox_Sys2.TabStop = false;
            // 
            // PicBox_Sys3
            // 
            PicBox_Sys3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys3.Image = LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys3.Location = new System.Drawing.Point(0, 53);
            PicBox_Sys3.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys3.Name = "PicBox_Sys3";
            PicBox_Sys3.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            PicBox_Sys3.TabIndex = 26;
            PicBox_Sys3.TabStop = false;
            // 
            // PicBox_Sys4
            // 
            PicBox_Sys4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys4.Image = LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys4.Location = new System.Drawing.Point(0, 79);
            PicBox_Sys4.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys4.Name = "PicBox_Sys4";
            PicBox_Sys4.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            PicBox_Sys4.TabIndex = 27;
            PicBox_Sys4.TabStop = false;
            // 
            // PicBox_Sys5
            // 
            PicBox_Sys5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys5.Image = LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys5.Location = new System.Drawing.Point(0, 105);
            PicBox_Sys5.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys5.Name = "PicBox_Sys5";
            PicBox_Sys5.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            PicBox_Sys5.TabIndex = 28;
            PicBox_Sys5.TabStop = false;
            // 
            // PicBox_Sys6
            // 
            PicBox_Sys6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys6.Image = LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys6.Location = new System.Drawing.Point(0, 131);
            PicBox_Sys6.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys6.Name = "PicBox_Sys6";
            PicBox_Sys6.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            PicBox_Sys6.TabIndex = 29;
            PicBox_Sys6.TabStop = false;
            // 
            // PicBox_Sys7
            // 
            PicBox_Sys7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys7.Image = LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys7.Location = new System.Drawing.Point(0, 157);
            PicBox_Sys7.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys7.Name = "PicBox_Sys7";
            PicBox_Sys7.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            PicBox_Sys7.TabIndex = 30;
            PicBox_Sys7.TabStop = false;
            // 
            // PicBox_Sys8
            // 
            PicBox_Sys8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys8.Image = LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys8.Location = new System.Drawing.Point(0, 183);
            PicBox_Sys8.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys8.Name = "PicBox_Sys8";
            PicBox_Sys8.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            PicBox_Sys8.TabIndex = 31;
            PicBox_Sys8.TabStop = false;
            // 
            // Txt_WLAN
            // 
            this.Txt_WLAN.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_WLAN.Location = new System.Drawing.Point(30, 1);
            this.Txt_WLAN.Name = "Txt_WLAN";
            this.Txt_WLAN.Size = new System.Drawing.Size(140, 28);
            this.Txt_WLAN.TabIndex = 16;
            this.Txt_WLAN.Text = "WLAN:";
            this.Txt_WLAN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt
            // 
            this.Txt_Batt.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_Batt.Location = new System.Drawing.Point(30, 27);
            this.Txt_Batt.Name = "Txt_Batt";
            this.Txt_Batt.Size = new System.Drawing.Size(140, 28);
            this.Txt_Batt.TabIndex = 17;
            this.Txt_Batt.Text = "Battery Total:";
            this.Txt_Batt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_CPUL
            // 
            this.Txt_CPUL.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_CPUL.Location = new System.Drawing.Point(30, 53);
            this.Txt_CPUL.Name = "Txt_CPUL";
            this.Txt_CPUL.Size = new System.Drawing.Size(140, 28);
            this.Txt_CPUL.TabIndex = 18;
            this.Txt_CPUL.Text = "CPU Load:";
            this.Txt_CPUL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_CPUC
            // 
            this.Txt_CPUC.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_CPUC.Location = new System.Drawing.Point(30, 79);
            this.Txt_CPUC.Name = "Txt_CPUC";
            this.Txt_CPUC.Size = new System.Drawing.Size(140, 28);
            this.Txt_CPUC.TabIndex = 19;
            this.Txt_CPUC.Text = "CPU Clock:";
            this.Txt_CPUC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_RAM
            // 
            this.Txt_RAM.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_RAM.Location = new System.Drawing.Point(30, 105);
            this.Txt_RAM.Name = "Txt_RAM";
            this.Txt_RAM.Size = new System.Drawing.Size(140, 28);
            this.Txt_RAM.TabIndex = 20;
            this.Txt_RAM.Text = "RAM Free:";
            this.Txt_RAM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_OSName
            // 
            this.Txt_OSName.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_OSName.Location = new System.Drawing.Point(30, 131);
            this.Txt_OSName.Name = "Txt_OSName";
            this.Txt_OSName.Size = new System.Drawing.Size(140, 28);
            this.Txt_OSName.TabIndex = 21;
            this.Txt_OSName.Text = "OS Family:";
            this.Txt_OSName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_OSVer
            // 
            this.Txt_OSVer.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_OSVer.Location = new System.Drawing.Point(30, 157);
            this.Txt_OSVer.Name = "Txt_OSVer";
            this.Txt_OSVer.Size = new System.Drawing.Size(140, 28);
            this.Txt_OSVer.TabIndex = 22;
            this.Txt_OSVer.Text = "OS Version:";
            this.Txt_OSVer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Model
            // 
            this.Txt_Model.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_Model.Location = new System.Drawing.Point(30, 183);
            this.Txt_Model.Name = "Txt_Model";
            this.Txt_Model.Size = new System.Drawing.Size(140, 28);
            this.Txt_Model.TabIndex = 23;
            this.Txt_Model.Text = "Product Model:";
            this.Txt_Model.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ListView_SysInfo
            // 
            this.ListView_SysInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.ListView_SysInfo.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ListView_SysInfo.Location = new System.Drawing.Point(193, 21);
            this.ListView_SysInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ListView_SysInfo.Name = "ListView_SysInfo";
            this.ListView_SysInfo.Size = new System.Drawing.Size(379, 211);
            this.ListView_SysInfo.TabIndex = 5;
            this.ListView_SysInfo.UseCompatibleStateImageBehavior = false;
            this.ListView_SysInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Caption";
            this.columnHeader1.Width = 126;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 217;
            // 
            // GMSystemPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.GroupBox_SysInfo);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.HasUpdateTimer = true;
            this.Name = "GMSystemPanel";
            this.GroupBox_SysInfo.ResumeLayout(false);
            this.Panel_Summary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
