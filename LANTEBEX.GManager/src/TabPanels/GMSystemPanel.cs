/*
 * Shows a system-information tab with a tree of hardware categories on the left. On the right it
 * shows either a summary panel of live readings or a two-column property list for the selected
 * category. Selecting a node runs the static step, which fills the list from a WMI query or builds
 * placeholder rows for sensor categories. It then runs the dynamic step, which writes live values
 * into those rows or into the summary labels. Live values come from GarroLorMgr commands whose
 * returned flag bits mark which fields are valid. The timer, page selection and tree selection all
 * reuse the dynamic step, so it depends on the row order the placeholder builders create.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using LANTEBEX.Util;

namespace LANTEBEX.GManager.TabPanels
{
    /// <summary>
    /// Panel for the system tab; the base class supplies ModelName, the update timer,
    /// page-selection hooks and the font and language plumbing it overrides.
    /// </summary>
    public class GMSystemPanel : LANTEBEX.GManager.Components.GMTabPanel
    {
        #region Class Constructor
        /// <summary>
        /// Unit suffix appended to every temperature reading: a space, the degree sign and C, so 45
        /// becomes "45 °C".
        /// </summary>
        private string degreeC = " " + '\u00B0' + "C";

        /// <summary>
        /// Builds the designer controls first, then decides the battery-temperature mode, then
        /// applies the program font, which walks the controls and so needs them to exist.
        /// </summary>
        public GMSystemPanel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            //check if the system supports 3 batt display mode
            if (string.Compare(ModelName, 0, "H100", 0, 4, true) == 0 ||
                string.Compare(ModelName, 0, "RX10", 0, 4, true) == 0)
            {
                // A nonzero value makes UpdateTemperatureInfoItem show only the first battery
                // reading. Both comparisons are case-insensitive and cover only the first four
                // characters of ModelName, so a name like "h100-xyz" matches.
                _battLimitShown = 1;
            }

            // set font size for system info
            SetProgramFontName(this, Program.FontName);
        }
        #endregion

        #region Implement of base class

        /// <summary>
        /// Applies fontName through the control tree. Children whose exact runtime type is
        /// GMGroupBox or Panel are searched recursively, and subclasses of those types fall to the
        /// last branch. Group boxes also get a new title font that keeps the old size, style and
        /// unit.
        /// </summary>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            //Looping through the controls.
            foreach (Control childCtrl in parent.Controls)
            {
                // GetType() equality rather than "is" means only exact GMGroupBox instances take
                // this branch.
                if (childCtrl.GetType() == typeof(LANTEBEX.GManager.Components.GMGroupBox))
                {
                    SetProgramFontName(childCtrl, fontName);
                    //change the title font
                    LANTEBEX.GManager.Components.GMGroupBox GMGB = childCtrl as LANTEBEX.GManager.Components.GMGroupBox;
                    // TitleFont is rebuilt because a Font's family cannot be changed in place;
                    // only the family is replaced.
                    GMGB.TitleFont = new System.Drawing.Font(fontName, GMGB.TitleFont.Size, GMGB.TitleFont.Style, GMGB.TitleFont.Unit);
                }
                else if (childCtrl.GetType() == typeof(System.Windows.Forms.Panel))
                {
                    SetProgramFontName(childCtrl, fontName);
                }
                else
                {
                    // For any other child, the base version is applied to the whole parent, not to
                    // the child, so it runs once per such child.
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        /// <summary>
        /// Reloads every visible caption from the current language resources, then lets the base
        /// class finish. The header is refreshed from the selected node so it matches the newly
        /// translated tree text.
        /// </summary>
        public override void ChangeLanguage()
        {
            Txt_SelItem.Text = LANTEBEX.GManager.Lang.Strings.Txt_SelectedItem;
            Desc_SysInfo.Text = LANTEBEX.GManager.Lang.Strings.Sys_Desc;
            GroupBox_SysInfo.Text = LANTEBEX.GManager.Lang.Strings.Sys_Txt_SysInfo;

            Txt_WLAN.Text = LANTEBEX.GManager.Lang.Strings.Sys_Item_Wlan;
            Txt_Batt.Text = LANTEBEX.GManager.Lang.Strings.Sys_Item_Batt;
            Txt_CPUL.Text = LANTEBEX.GManager.Lang.Strings.Sys_Item_CPUL;
            Txt_CPUC.Text = LANTEBEX.GManager.Lang.Strings.Sys_Item_CPUC;
            Txt_OSVer.Text = LANTEBEX.GManager.Lang.Strings.Sys_Item_OSVer;
            Txt_Model.Text = LANTEBEX.GManager.Lang.Strings.Sys_Item_Model;
            Txt_RAM.Text = LANTEBEX.GManager.Lang.Strings.Sys_Item_RamFree;
            Txt_OSName.Text = LANTEBEX.GManager.Lang.Strings.Sys_Item_OSName;

            // The list-view column headers are localized here as well as the labels.
            columnHeader1.Text = LANTEBEX.GManager.Lang.Strings.Txt_Caption;
            columnHeader2.Text = LANTEBEX.GManager.Lang.Strings.Txt_Value;

            // Each lookup searches the whole tree by key and takes the first hit. If a key finds
            // nothing, indexing [0] throws, the catch ends the block, and later nodes and the
            // header keep their old text.
            try
            {
                TreeView_SysInfo.Nodes.Find("Node_Summary", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Summary;
                TreeView_SysInfo.Nodes.Find("Node_CPU", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_CPU;
                TreeView_SysInfo.Nodes.Find("Node_Chipset", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Chipset;
                TreeView_SysInfo.Nodes.Find("Node_GPU", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_GPU;
                TreeView_SysInfo.Nodes.Find("Node_Sound", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Sound;
                TreeView_SysInfo.Nodes.Find("Node_BIOS", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_BIOS;
                TreeView_SysInfo.Nodes.Find("Node_Motherboard", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Motherboard;
                TreeView_SysInfo.Nodes.Find("Node_Memory", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Memoey;
                TreeView_SysInfo.Nodes.Find("Node_IOPorts", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_IO;
                TreeView_SysInfo.Nodes.Find("Node_NIC", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_NIC;
                TreeView_SysInfo.Nodes.Find("Node_System", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_System;
                TreeView_SysInfo.Nodes.Find("Node_Temperature", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Temp;
                // A foreach is used because Process_FormLoad may remove this node; with zero
                // matches the loop does nothing instead of throwing.
                foreach (TreeNode fanNode in TreeView_SysInfo.Nodes.Find("Node_FANSpeed", true)) fanNode.Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_FanSpeed;
                TreeView_SysInfo.Nodes.Find("Node_Voltage", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Vol;
                TreeView_SysInfo.Nodes.Find("Node_Sensor", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Sensors;
                TreeView_SysInfo.Nodes.Find("Node_Logical", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Logical;
                TreeView_SysInfo.Nodes.Find("Node_Physical", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Physical;
                TreeView_SysInfo.Nodes.Find("Node_Optical", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Optical;
                TreeView_SysInfo.Nodes.Find("Node_Disk", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_DiskDrive;
                TreeView_SysInfo.Nodes.Find("Node_Battery", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Battery;
                TreeView_SysInfo.Nodes.Find("Node_Signal", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Signal;
                TreeView_SysInfo.Nodes.Find("Node_Display", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Display;
                TreeView_SysInfo.Nodes.Find("Node_OS", true)[0].Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_OS;

                // Runs after the node texts change so the header copies the translated caption.
                if (TreeView_SysInfo.SelectedNode != null)
                {
                    Label_Header.Text = TreeView_SysInfo.SelectedNode.Text;
                }
            }
            catch (Exception)
            {
            }

            base.ChangeLanguage();
        }

        /// <summary>
        /// One-time setup when the form loads. It fills the static summary labels, removes the fan
        /// node if the service reports no fan data, collapses the tree and selects Summary.
        /// Selecting Summary fires AfterSelect, so the first static and dynamic refresh happen
        /// before the timer starts.
        /// </summary>
        public override void Process_FormLoad(EventArgs e)
        {
            //update general information, including OS name, OS Version, Product Model

            // fill summary info
            Label_Model.Text = ModelName;
            try
            {
                // Only the first Win32_OperatingSystem instance is read; the break leaves the loop
                // after one object.
                ManagementObjectSearcher objSearcher_OSinfo = new ManagementObjectSearcher("SELECT * from Win32_OperatingSystem");
                ManagementObjectCollection col_OSinfo = objSearcher_OSinfo.Get();
                foreach (ManagementObject obj_OSinfo in col_OSinfo)
                {
                    // Trim strips leading and trailing spaces and newlines from the caption; if
                    // the query or property access throws, both labels show "----".
                    Label_OSName.Text = obj_OSinfo["Caption"].ToString().Trim(new char[] { ' ', '\n' });
                    Label_OSVer.Text = obj_OSinfo["Version"].ToString().Trim();
                    break;
                }
                col_OSinfo.Dispose();
                objSearcher_OSinfo.Dispose();
            }
            catch
            {
                Label_OSName.Text = "----";
                Label_OSVer.Text = "----";
            }

            // remove fan speed node when fan speed is not supported
            try
            {
                // A flag of 0 in the GFANINFO reply is treated as no fan support, and the fan node
                // is removed. Any exception here leaves the node in place.
                MessageMgr.MessageStruct retMsg = GarroLorMgr.SendCommand2(MessageMgr.CommandSet.GFANINFO.ToString());
                if (retMsg.flag == 0)
                {
                    TreeNode[] nodes = TreeView_SysInfo.Nodes.Find("Node_FANSpeed", true);
                    if ((null != nodes) && (nodes.Length > 0))
                    {
                        // The node is found with a recursive search because it sits under the
                        // Sensors node, not at the root.
                        TreeView_SysInfo.Nodes.Remove(nodes[0]);
                    }
                }
            }
            catch
            {
            }

            // Collapsing before selection leaves only the root categories visible, and setting
            // SelectedNode raises AfterSelect for Summary.
            TreeView_SysInfo.CollapseAll();
            TreeView_SysInfo.SelectedNode = TreeView_SysInfo.Nodes["Node_Summary"];
            // Starts the periodic refresh only after the first selection has built the view the
            // timer will update.
            this.StartUpdateTimer();
        }

        /// <summary>
        /// Swaps the right-hand view according to the selected node, then refreshes it.
        /// Panel_Summary and ListView_SysInfo share the same location and size, so exactly one is
        /// shown. The static step must run first because the dynamic step writes into rows it
        /// creates.
        /// </summary>
        private void TreeView_SysInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A null selection is treated like Summary so that the panel, not an empty list, is
            // shown.
            if (TreeView_SysInfo.SelectedNode == null || TreeView_SysInfo.SelectedNode.Name == "Node_Summary")
            {
                Panel_Summary.Show();
                ListView_SysInfo.Hide();
            }
            else
            {
                Panel_Summary.Hide();

                //revise listview column width control
                ListView_SysInfo.Columns[0].Width = (int)(0.45 * ListView_SysInfo.ClientSize.Width);
                // Splits the client width 45/55 between the columns. For example, a client width
                // of 360 gives 162 and 198 pixels, with fractions truncated by the int cast.
                ListView_SysInfo.Columns[1].Width = (int)(0.55 * ListView_SysInfo.ClientSize.Width);

                ListView_SysInfo.Show();
            }

            Update_Static_System_Info();
            Update_Dynamic_System_Info();
        }

        /// <summary>
        /// Rebuilds the content for the selected node. Hardware categories query WMI, and sensor
        /// categories get placeholder rows for the dynamic step to fill. Parent nodes with no case,
        /// such as System, Sensors and Disk Drives, leave the list as it is.
        /// </summary>
        private void Update_Static_System_Info()
        {
            //force motor to update system data
            GarroLorMgr.SendCommand2(MessageMgr.CommandSet.HELLO.ToString());

            //update Label_Header
            Label_Header.Text = TreeView_SysInfo.SelectedNode.Text;
            // Update() repaints the header at once, before the WMI query that may follow blocks
            // the UI thread.
            Label_Header.Update();

            switch (TreeView_SysInfo.SelectedNode.Name)
            {
                // The summary shows a WLAN signal bar, so the service's WLAN monitor is started.
                // Process_PageDeselected stops it with STOPWLANMON.
                case "Node_Summary":
                    //wakeup wlan monitor thread in the service
                    GarroLorMgr.SendCommand2(MessageMgr.CommandSet.STARTWLANMON.ToString());
                    break;
                case "Node_CPU":
                    DisplayWMIInfoList("Win32_Processor", "Name");
                    break;
                // Three queries feed one list. Only the first clears the items, and the other two
                // pass false so their groups are appended.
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
                    //show Motherboard device by Caption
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
                // Sensor categories get fixed placeholder rows instead of WMI data. Their values
                // arrive in Update_Dynamic_System_Info through the matching Update*InfoList
                // method.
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
                    // wakeup wlan monitor thread in the service
                    GarroLorMgr.SendCommand2(MessageMgr.CommandSet.STARTWLANMON.ToString());
                    break;
                default:
                    break;
            }

            return;
        }

        /// <summary>
        /// Refreshes live values in whichever view is visible. The list branch writes by row index,
        /// so it assumes the Display*InfoList method for the same node built the rows. WMI
        /// categories have no live case and stay static.
        /// </summary>
        private void Update_Dynamic_System_Info()
        {
            if (Panel_Summary.Visible == true)
            {
                UpdateCPULoadDisplay();
                UpdateCPUClockDisplay();
                UpdateBatteryPercentageDiaplay();
                UpdateWlanSignalStrengthDisplay();
                UpdateFreeMemoryDisplay();
            }
            else if (ListView_SysInfo.Visible == true)
            {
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
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Default overload that replaces the list's current items.
        /// </summary>
        private void DisplayWMIInfoList(string WmiClassName, string TitleField)
        {
            DisplayWMIInfoList(WmiClassName, TitleField, true);
        }

        /// <summary>
        /// Runs a WMI query for the class and adds one list group per returned object, headed by
        /// that object's TitleField value. Each scalar, non-null property becomes a name/value row,
        /// after class-specific filtering and unit formatting. Any exception stops the listing
        /// silently, leaving the rows added so far.
        /// </summary>
        private void DisplayWMIInfoList(string WmiClassName, string TitleField, bool ClearNode)
        {
            // Shows a wait cursor on both views during the blocking WMI query; the cursors are
            // reset after the try/catch, so a failed query also restores them.
            TreeView_SysInfo.Cursor = Cursors.WaitCursor;
            ListView_SysInfo.Cursor = Cursors.WaitCursor;

            // Only items are cleared here, not groups, so groups added by earlier calls stay in
            // ListView_SysInfo.Groups.
            if (true == ClearNode)
            {
                ListView_SysInfo.Items.Clear();
            }

            try
            {
                String QueryString = null;
                if (WmiClassName.Equals("Win32_NetworkAdapter", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Network adapters are limited to those WMI marks as physical; every other
                    // class is queried in full.
                    QueryString = "SELECT * from Win32_NetworkAdapter WHERE PhysicalAdapter=True";
                }
                else
                {
                    QueryString = "SELECT * from " + WmiClassName.ToString();
                }
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(QueryString);
                ManagementObjectCollection col = objSearcher.Get();
                foreach (ManagementObject obj in col)
                {
                    // The group key and header both come from the TitleField value. An object
                    // where that property is null throws here, which ends the whole listing
                    // through the catch.
                    ListViewGroup LVG = ListView_SysInfo.Groups.Add(obj[TitleField].ToString(), obj[TitleField].ToString());

                    foreach (PropertyData Prop in obj.Properties)
                    {
                        // d carries byte counts scaled in powers of 1000, m carries byte counts
                        // scaled in powers of 1024, and s carries replacement text. A value stays
                        // 0 or null unless its class and property branch sets it.
                        double d = 0;
                        double m = 0;
                        String s = null;
                        if (false == Prop.IsArray && null != Prop.Value)
                        {
                            if (WmiClassName.Equals("Win32_BIOS", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The BIOS serial number is skipped and never shown.
                                if (Prop.Name.Equals("SerialNumber", StringComparison.InvariantCultureIgnoreCase)) continue;
                                if (Prop.Name.Equals("ReleaseDate", StringComparison.InvariantCultureIgnoreCase) && Prop.Value.ToString().Length > 8)
                                {
                                    // WMI datetimes start with yyyymmdd, so the first 8 characters
                                    // keep only the date. For example, "20150312000000.000000+000"
                                    // becomes "20150312".
                                    s = Prop.Value.ToString().Substring(0, 8);
                                }
                            }
                            else if (WmiClassName.Equals("Win32_Battery", StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (Prop.Name.Equals("Name", StringComparison.InvariantCultureIgnoreCase)) continue;
                            }
                            else if (WmiClassName.Equals("Win32_DiskDrive", StringComparison.InvariantCultureIgnoreCase) ||
                                     WmiClassName.Equals("Win32_LogicalDisk", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Disk Size and FreeSpace are routed to decimal units. For
                                // example, 500107862016 bytes is over 1000^3, so it shows as
                                // "500.11 GB".
                                if (Prop.Name.Equals("Size", StringComparison.InvariantCultureIgnoreCase) ||
                                    Prop.Name.Equals("FreeSpace", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    d = Convert.ToDouble(Prop.Value);
                                }
                            }
                            else if (WmiClassName.Equals("Win32_PhysicalMemory", StringComparison.InvariantCultureIgnoreCase) ||
                                     WmiClassName.Equals("Win32_VideoController", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Memory Capacity and AdapterRAM are routed to binary units. For
                                // example, 8589934592 bytes divided by 1073741824 shows as "8.00
                                // GB".
                                if (Prop.Name.Equals("Capacity", StringComparison.InvariantCultureIgnoreCase) ||
                                    Prop.Name.Equals("AdapterRAM", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    m = Convert.ToDouble(Prop.Value);
                                }
                            }
                            else if (WmiClassName.Equals("Win32_NetworkAdapter", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Network adapters show only these seven properties; every other
                                // property is skipped.
                                if (Prop.Name.Equals("AdapterType", StringComparison.InvariantCultureIgnoreCase) == false &&
                                    Prop.Name.Equals("MACAddress", StringComparison.InvariantCultureIgnoreCase) == false &&
                                    Prop.Name.Equals("Manufacturer", StringComparison.InvariantCultureIgnoreCase) == false &&
                                    Prop.Name.Equals("Name", StringComparison.InvariantCultureIgnoreCase) == false &&
                                    Prop.Name.Equals("NetConnectionID", StringComparison.InvariantCultureIgnoreCase) == false &&
                                    Prop.Name.Equals("PNPDeviceID", StringComparison.InvariantCultureIgnoreCase) == false &&
                                    Prop.Name.Equals("ServiceName", StringComparison.InvariantCultureIgnoreCase) == false)
                                {
                                    continue;
                                }
                            }

                            ListViewItem LVI = new ListViewItem(LVG);
                            LVI.Text = Prop.Name;
                            // The row color alternates on the item count before this row is added,
                            // so even positions are white and odd ones WhiteSmoke across all
                            // groups.
                            LVI.BackColor = ((ListView_SysInfo.Items.Count % 2) == 0) ? Color.White : Color.WhiteSmoke;
                            // A zero size falls through to the plain value branch, because only a
                            // positive d or m selects unit formatting.
                            if (d > 0)
                            {
                                if (d > 1000 * 1000 * 1000)
                                {
                                    d /= (1000 * 1000 * 1000);
                                    LVI.SubItems.Add(d.ToString("N2") + " GB");
                                }
                                else if (d > 1000 * 1000)
                                {
                                    d /= (1000 * 1000);
                                    LVI.SubItems.Add(d.ToString("N2") + " MB");
                                }
                                else if (d > 1000)
                                {
                                    d /= (1000);
                                    LVI.SubItems.Add(d.ToString("N2") + " KB");
                                }
                                else
                                {
                                    // Values of 1000 or less are printed from the original
                                    // property, not from d.
                                    LVI.SubItems.Add(Prop.Value.ToString() + " Bytes");
                                }
                            }
                            else if (m > 0)
                            {
                                // Thresholds use strict greater-than. For example, exactly 1048576
                                // bytes is not over 1024^2, so it shows as "1,024.00 KB".
                                if (m > (1024 * 1024 * 1024))
                                {
                                    m /= (1024 * 1024 * 1024);
                                    LVI.SubItems.Add(m.ToString("N2") + " GB");
                                }
                                else if (m > (1024 * 1024))
                                {
                                    m /= (1024 * 1024);
                                    LVI.SubItems.Add(m.ToString("N2") + " MB");
                                }
                                else if (m > 1024)
                                {
                                    m /= (1024);
                                    LVI.SubItems.Add(m.ToString("N2") + " KB");
                                }
                                else
                                {
                                    LVI.SubItems.Add(Prop.Value.ToString() + " Bytes");
                                }
                            }
                            else if (null != s)
                            {
                                LVI.SubItems.Add(s);
                            }
                            else
                            {
                                LVI.SubItems.Add(Prop.Value.ToString());
                            }
                            ListView_SysInfo.Items.Add(LVI);
                        }
                    }
                }
                col.Dispose();
                objSearcher.Dispose();
            }
            catch (Exception)
            {
            }

            TreeView_SysInfo.Cursor = Cursors.Default;
            ListView_SysInfo.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds one placeholder row for CPU core voltage at index 0, which UpdateVoltageInfoList
        /// overwrites.
        /// </summary>
        private void DisplayVoltageInfoList()
        {
            ListView_SysInfo.Items.Clear();

            //create a group
            ListViewGroup LVG = ListView_SysInfo.Groups.Add(TreeView_SysInfo.SelectedNode.Text, TreeView_SysInfo.SelectedNode.Text);

            //Show CPU Core Voltage
            ListViewItem LVI_CPUV = new ListViewItem(LVG);
            LVI_CPUV.Text = LANTEBEX.GManager.Lang.Strings.Mtr_Item_CPUV;
            LVI_CPUV.SubItems.Add("----");
            ListView_SysInfo.Items.Add(LVI_CPUV);
        }

        /// <summary>
        /// Builds the fan rows in a fixed order: duty at index 0 and speed at index 1.
        /// UpdateFanSpeedInfoList writes to these indices.
        /// </summary>
        private void DisplayFanSpeedInfoList()
        {
            ListView_SysInfo.Items.Clear();

            //create a group
            ListViewGroup LVG = ListView_SysInfo.Groups.Add(TreeView_SysInfo.SelectedNode.Text, TreeView_SysInfo.SelectedNode.Text);

            //Show FAN Duty
            ListViewItem LVI_FanDuty = new ListViewItem(LVG);
            LVI_FanDuty.Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_FanDuty;
            LVI_FanDuty.SubItems.Add("----");
            //Show FAN Speed
            ListViewItem LVI_FanSpeed = new ListViewItem(LVG);
            LVI_FanSpeed.Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_FanSpeed;
            LVI_FanSpeed.SubItems.Add("----");

            ListView_SysInfo.Items.Add(LVI_FanDuty);
            ListView_SysInfo.Items.Add(LVI_FanSpeed);
        }

        /// <summary>
        /// Builds one WLAN row at index 0, captioned with the already-localized summary label text.
        /// UpdateSignalStrengthInfoList fills it in.
        /// </summary>
        private void DisplaySignalStrengthInfoList()
        {
            ListView_SysInfo.Items.Clear();

            //create a group
            ListViewGroup LVG = ListView_SysInfo.Groups.Add(TreeView_SysInfo.SelectedNode.Text, TreeView_SysInfo.SelectedNode.Text);

            //Show WLAN Signal
            ListViewItem LVI_WLAN = new ListViewItem(LVG);
            LVI_WLAN.Text = Txt_WLAN.Text;
            LVI_WLAN.SubItems.Add("----");
            ListView_SysInfo.Items.Add(LVI_WLAN);
        }

        /// <summary>
        /// Builds four temperature rows in the order CPU 0, GPU 1, battery 2, HDD 3.
        /// UpdateTemperatureInfoList relies on this exact order.
        /// </summary>
        private void DisplayTemperatureInfoList()
        {
            ListView_SysInfo.Items.Clear();

            //create a group
            ListViewGroup LVG = ListView_SysInfo.Groups.Add(TreeView_SysInfo.SelectedNode.Text, TreeView_SysInfo.SelectedNode.Text);

            //Show CPU Temp
            ListViewItem LVI_CPUTemp = new ListViewItem(LVG);
            LVI_CPUTemp.Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_CPU;
            LVI_CPUTemp.SubItems.Add("----");
            ListView_SysInfo.Items.Add(LVI_CPUTemp);

            //Show GPU Temp
            ListViewItem LVI_GPUTemp = new ListViewItem(LVG);
            LVI_GPUTemp.Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_GPU;
            LVI_GPUTemp.SubItems.Add("----");
            ListView_SysInfo.Items.Add(LVI_GPUTemp);

            //Show Batt Temp
            ListViewItem LVI_BatTemp = new ListViewItem(LVG);
            LVI_BatTemp.Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_Battery;
            LVI_BatTemp.SubItems.Add("----");
            ListView_SysInfo.Items.Add(LVI_BatTemp);

            //Show HDD Temp
            ListViewItem LVI_HDDTemp = new ListViewItem(LVG);
            LVI_HDDTemp.Text = LANTEBEX.GManager.Lang.Strings.Sys_TN_HDD;
            LVI_HDDTemp.SubItems.Add("----");
            ListView_SysInfo.Items.Add(LVI_HDDTemp);
        }

        /// <summary>
        /// Asks the service for fan data. A flag of 0 shows "----"; otherwise int1 is the duty in
        /// percent and int2 the speed in rpm, for example "45 %" and "3200 rpm".
        /// </summary>
        private void UpdateFanSpeedInfoList()
        {
            try
            {
                MessageMgr.MessageStruct retMsg = GarroLorMgr.SendCommandEX(
                    MessageMgr.CommandSet.GFANINFO);
                if (retMsg.flag == 0)
                {
                    ListView_SysInfo.Items[0].SubItems[1].Text = "----";
                    ListView_SysInfo.Items[1].SubItems[1].Text = "----";
                }
                else
                {
                    ListView_SysInfo.Items[0].SubItems[1].Text = (retMsg.int1).ToString() + " %";
                    ListView_SysInfo.Items[1].SubItems[1].Text = (retMsg.int2).ToString() + " rpm";
                }
            }
            catch
            {
                ListView_SysInfo.Items[0].SubItems[1].Text = "----";
                ListView_SysInfo.Items[1].SubItems[1].Text = "----";
            }
        }

        /// <summary>
        /// int1 is read as millivolts. Values above 100 are shown in volts with two decimals, so
        /// 1150 becomes "1.15 V"; values of 100 or less stay as millivolts, so 95 becomes "95 mV".
        /// A flag of 0 shows "----".
        /// </summary>
        private void UpdateVoltageInfoList()
        {
            try
            {
                MessageMgr.MessageStruct retMsg = GarroLorMgr.SendCommandEX(
                    MessageMgr.CommandSet.GCPUVOL);
                if (retMsg.flag != 0)
                {
                    if (retMsg.int1 > 100)
                    {
                        ListView_SysInfo.Items[0].SubItems[1].Text = string.Format("{0:F2} V", (float)retMsg.int1 / 1000);
                    }
                    else
                    {
                        ListView_SysInfo.Items[0].SubItems[1].Text = string.Format("{0:D} mV", retMsg.int1);
                    }
                }else
                {
                    ListView_SysInfo.Items[0].SubItems[1].Text = "----";
                }
            }
            catch
            {
                ListView_SysInfo.Items[0].SubItems[1].Text = "----";
            }
        }

        /// <summary>
        /// Formats up to two temperature readings from the reply to cmd and writes them to row
        /// index. Flag bit 0x02 marks int1 as present and bit 0x04 marks int2 as present. Both
        /// readings give "a | b", and neither gives "----". In battery-limit mode only the first
        /// reading is used, so a lone second battery reading also shows "----".
        /// </summary>
        private void UpdateTemperatureInfoItem(MessageMgr.CommandSet cmd, int index)
        {
            try
            {
                MessageMgr.MessageStruct retMsg = GarroLorMgr.SendCommandEX(cmd);

                int showbattlimit = 0;
                // The limit applies only to the battery command, so other sensors keep both
                // readings even on limited models.
                if (_battLimitShown != 0 && cmd == MessageMgr.CommandSet.GBATTTEMP)
                {
                    showbattlimit = _battLimitShown;
                }

                int tmp1 = retMsg.int1;
                int tmp2 = retMsg.int2;
                string str1 = null;
                string str2 = null;

                string strTemp = "----";
                if ((retMsg.flag & 0x02) != 0)//if thermometer 1 was installed
                {
                    // Treats the raw value as a signed byte. For example, 250 becomes -6, and 127
                    // stays 127.
                    if (tmp1 > 127)
                    {
                        tmp1 -= 256;
                    }
                    // Pads short values so they line up: 0 gets two leading spaces, -9..-1 and
                    // 1..99 get one, and anything else gets none. For example, 5 becomes " 5 °C"
                    // and -12 becomes "-12 °C".
                    if (tmp1 == 0)
                    {
                        str1 = "  " + tmp1.ToString() + degreeC;
                    }
                    else if (tmp1 >= -9 && tmp1 <= -1 ||
                            tmp1 >= 1 && tmp1 <= 99)
                    {
                        str1 = " " + tmp1.ToString() + degreeC;
                    }
                    else
                    {
                        str1 = tmp1.ToString() + degreeC;
                    }
                }

                if ((retMsg.flag & 0x04) != 0)//if thermometer 2 was installed
                {
                    if (tmp2 > 127)
                    {
                        tmp2 -= 256;
                    }
                    if (tmp2 == 0)
                    {
                        str2 = "  " + tmp2.ToString() + degreeC;
                    }
                    else if (tmp2 >= -9 && tmp2 <= -1 ||
                            tmp2 >= 1 && tmp2 <= 99)
                    {
                        str2 = " " + tmp2.ToString() + degreeC;
                    }
                    else
                    {
                        str2 = tmp2.ToString() + degreeC;
                    }
                }

                if (str1 != null)
                {
                    strTemp = str1;
                    if (showbattlimit == 0 && str2 != null)
                    {
                        strTemp += " | " + str2;
                    }
                }
                else if (showbattlimit == 0 && str2 != null)
                {
                    strTemp = str2;
                }

                ListView_SysInfo.Items[index].SubItems[1].Text = strTemp;
            }
            catch
            {
                ListView_SysInfo.Items[index].SubItems[1].Text = "----";
            }
        }

        /// <summary>
        /// Refreshes the four temperature rows. The command order must match the row order built by
        /// DisplayTemperatureInfoList.
        /// </summary>
        private void UpdateTemperatureInfoList()
        {
            int i = 0;
            UpdateTemperatureInfoItem(MessageMgr.CommandSet.GCPUTEMP, i); i++;
            UpdateTemperatureInfoItem(MessageMgr.CommandSet.GGPUTEMP, i); i++;
            UpdateTemperatureInfoItem(MessageMgr.CommandSet.GBATTTEMP, i); i++;
            UpdateTemperatureInfoItem(MessageMgr.CommandSet.GHDTEMP, i); i++;
        }

        /// <summary>
        /// Writes the signal percentage to row 0 without checking the reply's flag. For example, an
        /// int1 of 72 shows "72%".
        /// </summary>
        private void UpdateSignalStrengthInfoList()
        {
            try
            {
                MessageMgr.MessageStruct retMsg = GarroLorMgr.SendCommandEX(
                    MessageMgr.CommandSet.GWLANSS);
                ListView_SysInfo.Items[0].SubItems[1].Text = retMsg.int1 + "%";
            }
            catch
            {
                ListView_SysInfo.Items[0].SubItems[1].Text = "----";
            }
        }

        // Get the CPU clock from CPU via WMI
        private void UpdateCPUClockDisplay()
        {
            try
            {
                // Reads ProcessorPerformance from the root\wmi namespace, not the default
                // namespace, and uses the first instance only. For example, 2400 shows as
                // "2400MHz", with no space.
                ManagementObjectSearcher objSearcher_cpu = new ManagementObjectSearcher(@"\root\wmi", "SELECT frequency from ProcessorPerformance");
                ManagementObjectCollection col_cpu = objSearcher_cpu.Get();

                foreach (ManagementObject obj_cpu in col_cpu)
                {
                    Label_CPUC.Text = obj_cpu["frequency"].ToString() + "MHz";
                    break;
                }
                col_cpu.Dispose();
                objSearcher_cpu.Dispose();
            }
            catch
            {
                Label_CPUC.Text = "----";
            }
        }

        //Get CPU loading from Service
        private void UpdateCPULoadDisplay()
        {
            // Builds the label from up to two load values. Flag bit 0x100 adds double1 and bit
            // 0x200 adds " | " plus double2, giving for example "12.50 % | 30.00 %". With neither
            // bit set, the label is left empty.
            try
            {
                MessageMgr.MessageStruct retMsg = GarroLorMgr.SendCommandEX(
                    MessageMgr.CommandSet.GCPULOAD);

                Label_CPUL.Text = "";
                if ((retMsg.flag & 0x00000100) != 0x00)
                {
                    Label_CPUL.Text += (retMsg.double1).ToString("F2") + " %";
                }
                if ((retMsg.flag & 0x00000200) != 0x00)
                {
                    Label_CPUL.Text += " | " + (retMsg.double2).ToString("F2") + " %";
                }
            }
            catch
            {
                Label_CPUL.Text = "----";
            }
        }

        //Get wlan Signal strength from service via ioctrl on stream device
        private void UpdateWlanSignalStrengthDisplay()
        {
            try
            {
                MessageMgr.MessageStruct retMsg = GarroLorMgr.SendCommandEX(
                    MessageMgr.CommandSet.GWLANSS);
                // ProgressBar.Value throws outside Minimum..Maximum, which default to 0..100. An
                // out-of-range int1 therefore reaches the catch, which shows no signal and
                // disables the bar.
                ProBar_WLAN.Value = retMsg.int1;
                ProBar_WLAN.Enabled = true;
                // Maps the percentage to a rating using thresholds of 80, 60, 40, 20 and above 0.
                // For example, 65 is Good, and exactly 0 means no signal.
                if (ProBar_WLAN.Value >= 80)
                {
                    Label_WLAN.Text = LANTEBEX.GManager.Lang.Strings.Sys_Signal_Excellent;
                }
                else if (ProBar_WLAN.Value >= 60)
                {
                    Label_WLAN.Text = LANTEBEX.GManager.Lang.Strings.Sys_Signal_Good;
                }
                else if (ProBar_WLAN.Value >= 40)
                {
                    Label_WLAN.Text = LANTEBEX.GManager.Lang.Strings.Sys_Signal_Normal;
                }
                else if (ProBar_WLAN.Value >= 20)
                {
                    Label_WLAN.Text = LANTEBEX.GManager.Lang.Strings.Sys_Signal_Low;
                }
                else if (ProBar_WLAN.Value > 0)
                {
                    Label_WLAN.Text = LANTEBEX.GManager.Lang.Strings.Sys_Signal_VeryLow;
                }
                else
                {
                    Label_WLAN.Text = LANTEBEX.GManager.Lang.Strings.Sys_Signal_No;
                }
            }
            catch
            {
                Label_WLAN.Text = LANTEBEX.GManager.Lang.Strings.Sys_Signal_No;
                ProBar_WLAN.Value = 0;
                ProBar_WLAN.Enabled = false;
            }
        }

        //Get Battery total percentage from service via ioctrl on stream device
        private void UpdateBatteryPercentageDiaplay()
        {
            try
            {
                MessageMgr.MessageStruct retMsg = GarroLorMgr.SendCommandEX(
                    MessageMgr.CommandSet.GBATTPER);
                // A value outside the bar's range throws before the label is set, so the catch
                // shows "----" and zeroes and disables the bar.
                ProBar_Batt.Value = retMsg.int1;
                Label_Batt.Text = retMsg.int1.ToString() + "%";
            }
            catch
            {
                Label_Batt.Text = "----";
                ProBar_Batt.Value = 0;
                ProBar_Batt.Enabled = false;
            }
        }

        // Update free memory via WMI
        private void UpdateFreeMemoryDisplay()
        {
            try
            {
                // FreePhysicalMemory and TotalVisibleMemorySize are in kilobytes, so the scaling
                // starts from KB. The percentage uses integer division. For example, 3145728 of
                // 8388608 KB shows "3.00 GB (37%)". A total of 0 throws on the division, and the
                // catch shows "----".
                ManagementObjectSearcher objSearcher_OSinfo = new ManagementObjectSearcher("SELECT * from Win32_OperatingSystem");
                ManagementObjectCollection col_OSinfo = objSearcher_OSinfo.Get();
                foreach (ManagementObject obj_OSinfo in col_OSinfo)
                {
                    // The unboxing casts require the WMI values to be UInt64; any other type
                    // throws and the label shows "----".
                    ulong v1 = (ulong)obj_OSinfo["FreePhysicalMemory"];
                    ulong v2 = (ulong)obj_OSinfo["TotalVisibleMemorySize"];
                    if (v1 > (1024 * 1024))
                    {
                        double v = (double)v1 / (1024 * 1024);
                        Label_RAM.Text = v.ToString("N2") + " GB (" + (v1 * 100 / v2) + "%)";
                    }
                    else if (v1 > 1024)
                    {
                        double v = (double)v1 / (1024);
                        Label_RAM.Text = v.ToString("N2") + " MB (" + (v1 * 100 / v2) + "%)";
                    }
                    else
                    {
                        Label_RAM.Text = v1.ToString() + " KB (" + (v1 * 100 / v2) + "%)";
                    }
                    break;
                }

                col_OSinfo.Dispose();
                objSearcher_OSinfo.Dispose();
            }
            catch
            {
                Label_RAM.Text = "----";
            }
        }
        #endregion

        #region Message Process Methods

        /// <summary>
        /// Each tick refreshes only the live values of the visible view, not the static WMI lists.
        /// </summary>
        protected override void UpdateTimer_Tick(object sender, EventArgs e)
        {
            //refresh the real-time system info on tabpanel -- summary
            Update_Dynamic_System_Info();

            base.UpdateTimer_Tick(sender, e);
        }

        /// <summary>
        /// Refreshes live values as soon as the tab is shown instead of waiting for the next tick.
        /// </summary>
        public override void Process_PageSelected(object o, EventArgs e)
        {
            Update_Dynamic_System_Info();
            base.Process_PageSelected(o, e);
        }

        public override void Process_PageDeselected(object o, EventArgs e)
        {
            // Pairs with the STARTWLANMON sent when Summary or Signal Strength is selected, so the
            // service's WLAN monitor stops while this tab is hidden.
            GarroLorMgr.SendCommand2("STOPWLANMON");
            base.Process_PageDeselected(o, e);
        }
        #endregion

        #region Resource Cleanup
        /// <summary>
        /// Disposes the designer component container, if any, when called from Dispose(); the base
        /// class then releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer Variable Declarations
        /// <summary>
        /// Battery-temperature display mode: 0 shows both readings and nonzero shows only the
        /// first. It is set once in the constructor from ModelName.
        /// </summary>
        private int _battLimitShown;
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_SysInfo;
        private System.Windows.Forms.Label Desc_SysInfo;
        /// <summary>
        /// Category tree whose node Name keys drive every switch in this class; the captions come
        /// from Text and are replaced on language change.
        /// </summary>
        private System.Windows.Forms.TreeView TreeView_SysInfo;
        /// <summary>
        /// Property list that sits on top of Panel_Summary at the same location and size;
        /// AfterSelect shows one and hides the other.
        /// </summary>
        private System.Windows.Forms.ListView ListView_SysInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// Holds the live summary labels and bars; its visibility decides which branch
        /// Update_Dynamic_System_Info refreshes.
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
        /// Both bars keep the default 0..100 range, which bounds the percentages their update
        /// methods can show.
        /// </summary>
        private System.Windows.Forms.ProgressBar ProBar_WLAN;
        private System.Windows.Forms.ProgressBar ProBar_Batt;
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
            System.Windows.Forms.PictureBox PicBox_Icon;
            System.Windows.Forms.PictureBox PicBox_Sys1;
            System.Windows.Forms.PictureBox PicBox_Sys2;
            System.Windows.Forms.PictureBox PicBox_Sys3;
            System.Windows.Forms.PictureBox PicBox_Sys4;
            System.Windows.Forms.PictureBox PicBox_Sys5;
            System.Windows.Forms.PictureBox PicBox_Sys6;
            System.Windows.Forms.PictureBox PicBox_Sys7;
            System.Windows.Forms.PictureBox PicBox_Sys8;
            PicBox_Icon = new System.Windows.Forms.PictureBox();
            PicBox_Sys1 = new System.Windows.Forms.PictureBox();
            PicBox_Sys2 = new System.Windows.Forms.PictureBox();
            PicBox_Sys3 = new System.Windows.Forms.PictureBox();
            PicBox_Sys4 = new System.Windows.Forms.PictureBox();
            PicBox_Sys5 = new System.Windows.Forms.PictureBox();
            PicBox_Sys6 = new System.Windows.Forms.PictureBox();
            PicBox_Sys7 = new System.Windows.Forms.PictureBox();
            PicBox_Sys8 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys8)).BeginInit();
            this.GroupBox_SysInfo.SuspendLayout();
            this.Panel_Summary.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = global::LANTEBEX.GManager.Properties.Resources.icon_system;
            PicBox_Icon.Location = new System.Drawing.Point(13, 6);
            PicBox_Icon.Name = "PicBox_Icon";
            PicBox_Icon.Size = new System.Drawing.Size(94, 68);
            PicBox_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Icon.TabIndex = 4;
            PicBox_Icon.TabStop = false;
            // 
            // PicBox_Sys1
            // 
            PicBox_Sys1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys1.Image = global::LANTEBEX.GManager.Properties.Resources.icon_WLAN;
            PicBox_Sys1.Location = new System.Drawing.Point(0, 1);
            PicBox_Sys1.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys1.Name = "PicBox_Sys1";
            PicBox_Sys1.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Sys1.TabIndex = 24;
            PicBox_Sys1.TabStop = false;
            // 
            // PicBox_Sys2
            // 
            PicBox_Sys2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys2.Image = global::LANTEBEX.GManager.Properties.Resources.icon_battery_s;
            PicBox_Sys2.Location = new System.Drawing.Point(0, 27);
            PicBox_Sys2.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys2.Name = "PicBox_Sys2";
            PicBox_Sys2.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Sys2.TabIndex = 25;
            PicBox_Sys2.TabStop = false;
            // 
            // PicBox_Sys3
            // 
            PicBox_Sys3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys3.Image = global::LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys3.Location = new System.Drawing.Point(0, 53);
            PicBox_Sys3.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys3.Name = "PicBox_Sys3";
            PicBox_Sys3.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Sys3.TabIndex = 26;
            PicBox_Sys3.TabStop = false;
            // 
            // PicBox_Sys4
            // 
            PicBox_Sys4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys4.Image = global::LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys4.Location = new System.Drawing.Point(0, 79);
            PicBox_Sys4.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys4.Name = "PicBox_Sys4";
            PicBox_Sys4.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Sys4.TabIndex = 27;
            PicBox_Sys4.TabStop = false;
            // 
            // PicBox_Sys5
            // 
            PicBox_Sys5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys5.Image = global::LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys5.Location = new System.Drawing.Point(0, 105);
            PicBox_Sys5.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys5.Name = "PicBox_Sys5";
            PicBox_Sys5.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Sys5.TabIndex = 28;
            PicBox_Sys5.TabStop = false;
            // 
            // PicBox_Sys6
            // 
            PicBox_Sys6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys6.Image = global::LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys6.Location = new System.Drawing.Point(0, 131);
            PicBox_Sys6.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys6.Name = "PicBox_Sys6";
            PicBox_Sys6.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Sys6.TabIndex = 29;
            PicBox_Sys6.TabStop = false;
            // 
            // PicBox_Sys7
            // 
            PicBox_Sys7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys7.Image = global::LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys7.Location = new System.Drawing.Point(0, 157);
            PicBox_Sys7.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys7.Name = "PicBox_Sys7";
            PicBox_Sys7.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Sys7.TabIndex = 30;
            PicBox_Sys7.TabStop = false;
            // 
            // PicBox_Sys8
            // 
            PicBox_Sys8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            PicBox_Sys8.Image = global::LANTEBEX.GManager.Properties.Resources.icon_chip;
            PicBox_Sys8.Location = new System.Drawing.Point(0, 183);
            PicBox_Sys8.Margin = new System.Windows.Forms.Padding(1);
            PicBox_Sys8.Name = "PicBox_Sys8";
            PicBox_Sys8.Size = new System.Drawing.Size(26, 26);
            PicBox_Sys8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Sys8.TabIndex = 31;
            PicBox_Sys8.TabStop = false;
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(161, 37);
            this.Label_Header.TabIndex = 6;
            this.Label_Header.Text = "Summary";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.GroupBox_SysInfo.TitleFont = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // TreeView_SysInfo
            // 
            this.TreeView_SysInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.Desc_SysInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.Label_WLAN.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_WLAN.Location = new System.Drawing.Point(297, 1);
            this.Label_WLAN.Name = "Label_WLAN";
            this.Label_WLAN.Size = new System.Drawing.Size(101, 26);
            this.Label_WLAN.TabIndex = 38;
            this.Label_WLAN.Text = "----";
            this.Label_WLAN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt
            // 
            this.Label_Batt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt.Location = new System.Drawing.Point(297, 27);
            this.Label_Batt.Name = "Label_Batt";
            this.Label_Batt.Size = new System.Drawing.Size(101, 26);
            this.Label_Batt.TabIndex = 39;
            this.Label_Batt.Text = "-- hr -- mins";
            this.Label_Batt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_CPUL
            // 
            this.Label_CPUL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_CPUL.Location = new System.Drawing.Point(176, 53);
            this.Label_CPUL.Name = "Label_CPUL";
            this.Label_CPUL.Size = new System.Drawing.Size(222, 26);
            this.Label_CPUL.TabIndex = 32;
            this.Label_CPUL.Text = "----";
            this.Label_CPUL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_CPUC
            // 
            this.Label_CPUC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_CPUC.Location = new System.Drawing.Point(176, 79);
            this.Label_CPUC.Name = "Label_CPUC";
            this.Label_CPUC.Size = new System.Drawing.Size(222, 26);
            this.Label_CPUC.TabIndex = 33;
            this.Label_CPUC.Text = "----";
            this.Label_CPUC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_RAM
            // 
            this.Label_RAM.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_RAM.Location = new System.Drawing.Point(176, 105);
            this.Label_RAM.Name = "Label_RAM";
            this.Label_RAM.Size = new System.Drawing.Size(222, 26);
            this.Label_RAM.TabIndex = 34;
            this.Label_RAM.Text = "----";
            this.Label_RAM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_OSName
            // 
            this.Label_OSName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_OSName.Location = new System.Drawing.Point(176, 131);
            this.Label_OSName.Name = "Label_OSName";
            this.Label_OSName.Size = new System.Drawing.Size(222, 28);
            this.Label_OSName.TabIndex = 35;
            this.Label_OSName.Text = "Microsoft Windows XP Perferssional";
            this.Label_OSName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Label_OSName.UseMnemonic = false;
            // 
            // Label_OSVer
            // 
            this.Label_OSVer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_OSVer.Location = new System.Drawing.Point(176, 157);
            this.Label_OSVer.Name = "Label_OSVer";
            this.Label_OSVer.Size = new System.Drawing.Size(222, 26);
            this.Label_OSVer.TabIndex = 36;
            this.Label_OSVer.Text = "----";
            this.Label_OSVer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Model
            // 
            this.Label_Model.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Model.Location = new System.Drawing.Point(176, 183);
            this.Label_Model.Name = "Label_Model";
            this.Label_Model.Size = new System.Drawing.Size(222, 26);
            this.Label_Model.TabIndex = 37;
            this.Label_Model.Text = "----";
            this.Label_Model.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_WLAN
            // 
            this.Txt_WLAN.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_WLAN.Location = new System.Drawing.Point(30, 1);
            this.Txt_WLAN.Name = "Txt_WLAN";
            this.Txt_WLAN.Size = new System.Drawing.Size(140, 28);
            this.Txt_WLAN.TabIndex = 16;
            this.Txt_WLAN.Text = "WLAN:";
            this.Txt_WLAN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt
            // 
            this.Txt_Batt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt.Location = new System.Drawing.Point(30, 27);
            this.Txt_Batt.Name = "Txt_Batt";
            this.Txt_Batt.Size = new System.Drawing.Size(140, 28);
            this.Txt_Batt.TabIndex = 17;
            this.Txt_Batt.Text = "Battery Total:";
            this.Txt_Batt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_CPUL
            // 
            this.Txt_CPUL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_CPUL.Location = new System.Drawing.Point(30, 53);
            this.Txt_CPUL.Name = "Txt_CPUL";
            this.Txt_CPUL.Size = new System.Drawing.Size(140, 28);
            this.Txt_CPUL.TabIndex = 18;
            this.Txt_CPUL.Text = "CPU Load:";
            this.Txt_CPUL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_CPUC
            // 
            this.Txt_CPUC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_CPUC.Location = new System.Drawing.Point(30, 79);
            this.Txt_CPUC.Name = "Txt_CPUC";
            this.Txt_CPUC.Size = new System.Drawing.Size(140, 28);
            this.Txt_CPUC.TabIndex = 19;
            this.Txt_CPUC.Text = "CPU Clock:";
            this.Txt_CPUC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_RAM
            // 
            this.Txt_RAM.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_RAM.Location = new System.Drawing.Point(30, 105);
            this.Txt_RAM.Name = "Txt_RAM";
            this.Txt_RAM.Size = new System.Drawing.Size(140, 28);
            this.Txt_RAM.TabIndex = 20;
            this.Txt_RAM.Text = "RAM Free:";
            this.Txt_RAM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_OSName
            // 
            this.Txt_OSName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_OSName.Location = new System.Drawing.Point(30, 131);
            this.Txt_OSName.Name = "Txt_OSName";
            this.Txt_OSName.Size = new System.Drawing.Size(140, 28);
            this.Txt_OSName.TabIndex = 21;
            this.Txt_OSName.Text = "OS Family:";
            this.Txt_OSName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_OSVer
            // 
            this.Txt_OSVer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_OSVer.Location = new System.Drawing.Point(30, 157);
            this.Txt_OSVer.Name = "Txt_OSVer";
            this.Txt_OSVer.Size = new System.Drawing.Size(140, 28);
            this.Txt_OSVer.TabIndex = 22;
            this.Txt_OSVer.Text = "OS Version:";
            this.Txt_OSVer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Model
            // 
            this.Txt_Model.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.ListView_SysInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.Controls.Add(this.GroupBox_SysInfo);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.HasUpdateTimer = true;
            this.Name = "GMSystemPanel";
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Sys8)).EndInit();
            this.GroupBox_SysInfo.ResumeLayout(false);
            this.Panel_Summary.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
