/*
 * Shows a grid of live graphs for hardware and environment readings, picking which items to show
 * from the LantebexReg.GManager.Monitor flags. The constructor sets each graph's range, unit and
 * title through its Init method, then ReLayoutMonitorItems sizes the table and window to the
 * number of enabled items and places them in a fixed order. On each UpdateTimer tick every Update
 * method runs; each one returns at once when its flag is off, and otherwise reads a value from WMI
 * or from a command sent through the GarroLorMgr proxy and pushes it into its graph. A failed
 * reading pushes the graph's Min and regenerates its text with false, while a good reading passes
 * true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Management;

using LANTEBEX.Util;
using LANTEBEX.Util.Mtclwcp;
using static LANTEBEX.Util.MessageMgr;

using LANTEBEX.GManager.Components;

namespace LANTEBEX.GManager
{
    public partial class GMMonitorForm : Form
    {
        // NOTE: Other values are initialized in the designer with default values.
        private LantebexMsgProxy GarroLorMgr;
        /// <summary>
        /// There is one graph per monitored item. All of them are created and initialized for the
        /// life of the form, even when disabled, so a later relayout can add any of them back to
        /// the table without setting it up again.
        /// </summary>
        private MonitorGraph GraphCPUC = new MonitorGraph();
        private MonitorGraph GraphCPUL = new MonitorGraph();
        private MonitorGraph GraphCPUV = new MonitorGraph();
        private MonitorGraph GraphCPUT = new MonitorGraph();
        private MonitorGraph GraphFANS = new MonitorGraph();
        private MonitorGraph GraphGPUT = new MonitorGraph();
        private MonitorGraph GraphBATL = new MonitorGraph();
        private MonitorGraph GraphBATP = new MonitorGraph();
        private MonitorGraph GraphHDDT = new MonitorGraph();
        private MonitorGraph GraphHDDF = new MonitorGraph();
        private MonitorGraph GraphRAMF = new MonitorGraph();
        private MonitorGraph GraphVRAM = new MonitorGraph();
        private MonitorGraph GraphWLAN = new MonitorGraph();
        private MonitorGraph GraphEILL = new MonitorGraph();

        public GMMonitorForm(LantebexMsgProxy mgr)
        {
            // The proxy is stored before InitializeComponent2 because that call ends in
            // ReLayoutMonitorItems, which sends a WLAN start or stop command through this field.
            this.GarroLorMgr = mgr;
            // InitializeComponent must run first, because it creates TablePanel and UpdateTimer,
            // which the layout step fills and configures.
            this.InitializeComponent();
            this.InitializeComponent2();

            this.SuspendLayout();
            // The factor is the screen DPI divided by 96 on each axis, so 144 DPI scales by 1.5.
            // The designer sets AutoScaleMode to None, so this explicit Scale call is what adapts
            // the form to the display.
            SizeF factor = new SizeF(this.GetDpiFactor());
            this.AutoScaleDimensions = new SizeF(this.GetDpi());
            this.Scale(factor);
            // Besides the form-wide Scale call, any MonitorGraph found directly in the form's own
            // Controls collection is scaled again here.
            foreach (Control c in this.Controls)
            {
                if (c is MonitorGraph)
                {
                    c.Scale(factor);
                }
            }
            this.ResumeLayout();

            // The font family is swapped after scaling, so each control keeps its scaled size and
            // only the family changes.
            this.SetProgramFontName(this, Program.FontName);
        }
        /// <summary>
        /// Walks the control tree, descending only into controls whose exact runtime type is
        /// TableLayoutPanel; a type derived from it would get its own font replaced instead of
        /// being walked. The panels themselves keep their font.
        /// </summary>
        protected void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.GetType() == typeof(TableLayoutPanel))
                {
                    this.SetProgramFontName(c, fontName);
                }
                else
                {
                    this.ChangeFontName(c, fontName);
                }
            }
        }
        internal void ChangeFontName(Control c, string fontName)
        {
            // Size, style and unit are copied from the current font, so a control at 7.5 point
            // bold stays 7.5 point bold in the new family.
            Font newFont = new Font(fontName, c.Font.Size, c.Font.Style, c.Font.Unit);
            c.Font = newFont;
        }
        private PointF GetDpi()
        {
            float xDpi = 0, yDpi = 0;
            // The Graphics object is disposed in the finally block even if reading DpiX or DpiY
            // throws; in that case the exception still propagates to the caller.
            Graphics graphics = CreateGraphics();
            try
            {
                xDpi = graphics.DpiX;
                yDpi = graphics.DpiY;
            }
            finally
            {
                graphics.Dispose();
            }
            return new PointF(xDpi, yDpi);
        }
        private PointF GetDpiFactor()
        {
            // Dividing by 96 gives 1.0 at 96 DPI and 1.25 at 120 DPI.
            float std_dpi = 96.0f;
            PointF dpi = this.GetDpi();
            return new PointF(dpi.X / std_dpi, dpi.Y / std_dpi);
        }
        /// <summary>
        /// Every graph gets its range, unit and title before the first tick can push values.
        /// ReLayoutMonitorItems runs last, so the graphs are fully set up before they are added to
        /// the table.
        /// </summary>
        private void InitializeComponent2()
        {
            this.InitCPUClockGraph();
            this.InitCPULoadGraph();
            this.InitCPUTempGraph();
            this.InitCPUVoltageGraph();
            this.InitFanSpeedGraph();
            this.InitGPUTempGraph();
            this.InitBattLeftTimeGraph();
            this.InitBattPercentageGraph();
            this.InitHDDSpaceGraph();
            this.InitHDDTempGraph();
            this.InitRAMFreeGraph();
            this.InitVRAMFreeGraph();
            this.InitEILLGraph();
            this.InitWLANGraph();
            this.ReLayoutMonitorItems();
        }
        /// <summary>
        /// Only the titles are refreshed. Units, ranges and the layout stay as they are.
        /// </summary>
        public void ChangeLanguage()
        {
            this.GraphBATL.Title = Lang.Strings.Mtr_Item_BattLife;
            this.GraphBATP.Title = Lang.Strings.Mtr_Item_BattPer;
            this.GraphCPUC.Title = Lang.Strings.Mtr_Item_CPUC;
            this.GraphCPUL.Title = Lang.Strings.Mtr_Item_CPUL;
            this.GraphCPUT.Title = Lang.Strings.Mtr_Item_CPUT;
            this.GraphCPUV.Title = Lang.Strings.Mtr_Item_CPUV;
            this.GraphEILL.Title = Lang.Strings.Mtr_Item_EnvIll;
            this.GraphFANS.Title = Lang.Strings.Mtr_Item_FanSpeed;
            this.GraphGPUT.Title = Lang.Strings.Mtr_Item_GPUT;
            this.GraphHDDF.Title = Lang.Strings.Mtr_Item_HDDFree;
            this.GraphHDDT.Title = Lang.Strings.Mtr_Item_HDDTemp;
            this.GraphRAMF.Title = Lang.Strings.Mtr_Item_Ram;
            this.GraphVRAM.Title = Lang.Strings.Mtr_Item_VRam;
            this.GraphWLAN.Title = Lang.Strings.Mtr_Item_Wlan;
        }
        public void ReLayoutMonitorItems()
        {
            // Counts the enabled items so the grid can be sized before any graph is added. The
            // flags checked here must stay in step with the AddItemIntoLayout calls below, or the
            // grid will not match what is placed.
            int item_cnt = 0;
            if (LantebexReg.GManager.Monitor.CPUClock)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.CPULoad)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.CPUTemp)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.CPUVoltage)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.FANSpeed)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.GPUTemp)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.BattLife)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.BattPer)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.HDDFree)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.HDDTemp)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.RAMFree)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.VRAMFree)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.WLAN)
            { item_cnt++; }
            if (LantebexReg.GManager.Monitor.ELL)
            { item_cnt++; }

            // Clearing first lets this method run again after the settings change, without leaving
            // disabled graphs or duplicates in the table.
            this.TablePanel.Controls.Clear();

            // Picks the smallest grid that fits the count. For example, 7 items give 3 rows by 3
            // columns in a 640 by 330 window, and 5 items give 3 rows by 2 columns at 426 by 330.
            // Counts that share a case share a grid, so 3 items leave one cell of the 2 by 2 grid
            // empty.
            switch (item_cnt)
            {
                case 1:
                    this.TablePanel.RowCount = 1;
                    this.TablePanel.ColumnCount = 1;
                    this.Width = 213;
                    this.Height = 110;
                    break;
                case 2:
                    this.TablePanel.RowCount = 1;
                    this.TablePanel.ColumnCount = 2;
                    this.Width = 426;
                    this.Height = 110;
                    break;
                case 3:
                case 4:
                    this.TablePanel.RowCount = 2;
                    this.TablePanel.ColumnCount = 2;
                    this.Width = 426;
                    this.Height = 220;
                    break;
                case 5:
                case 6:
                    this.TablePanel.RowCount = 3;
                    this.TablePanel.ColumnCount = 2;
                    this.Width = 426;
                    this.Height = 330;
                    break;
                case 7:
                case 8:
                case 9:
                    this.TablePanel.RowCount = 3;
                    this.TablePanel.ColumnCount = 3;
                    this.Width = 640;
                    this.Height = 330;
                    break;
                case 10:
                case 11:
                case 12:
                    this.TablePanel.RowCount = 4;
                    this.TablePanel.ColumnCount = 3;
                    this.Width = 640;
                    this.Height = 440;
                    break;
                case 13:
                case 14:
                    this.TablePanel.RowCount = 5;
                    this.TablePanel.ColumnCount = 3;
                    this.Width = 640;
                    this.Height = 440;
                    break;
                // With no item enabled the count is 0 and the form is closed. The placement calls
                // below still run but add nothing, because every flag is off.
                default:
                    this.Close();
                    break;
            }

            // idx counts the graphs placed so far. The order of these calls fixes each item's
            // cell, so reordering them moves graphs on screen.
            int idx = 0;
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.CPUClock, GraphCPUC, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.CPULoad, GraphCPUL, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.CPUTemp, GraphCPUT, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.CPUVoltage, GraphCPUV, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.FANSpeed, GraphFANS, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.GPUTemp, GraphGPUT, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.BattLife, GraphBATL, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.BattPer, GraphBATP, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.HDDFree, GraphHDDF, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.HDDTemp, GraphHDDT, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.RAMFree, GraphRAMF, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.VRAMFree, GraphVRAM, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.WLAN, GraphWLAN, ref idx);
            this.AddItemIntoLayout(LantebexReg.GManager.Monitor.ELL, GraphEILL, ref idx);

            this.TopMost = LantebexReg.GManager.Monitor.TopMost;
            // The stored interval is in seconds and is converted to milliseconds, so a setting of
            // 2 gives 2000 ms. A WinForms Timer rejects an interval below 1, so a stored value of
            // 0 would throw here.
            this.UpdateTimer.Interval = LantebexReg.GManager.Monitor.Interval * 1000;

            // This command is sent on every relayout, so the proxy's WLAN monitoring follows the
            // current flag.
            if (LantebexReg.GManager.Monitor.WLAN)
            {
                this.GarroLorMgr.SendCommand2(CommandSet.STARTWLANMON.ToString());
            }
            else
            {
                this.GarroLorMgr.SendCommand2(CommandSet.STOPWLANMON.ToString());
            }
        }
        /// <summary>
        /// Fills the grid down each column before moving right: the column is idx / RowCount and
        /// the row is idx % RowCount. With RowCount 3, idx 0 to 2 go to column 0 rows 0 to 2, idx 3
        /// goes to column 1 row 0, and idx 4 goes to column 1 row 1. A disabled item leaves idx
        /// unchanged, so no cell is skipped.
        /// </summary>
        private void AddItemIntoLayout(bool enable, MonitorGraph graph, ref int idx)
        {
            if (enable)
            {
                this.TablePanel.Controls.Add(graph, (idx / this.TablePanel.RowCount), (idx % this.TablePanel.RowCount));
                idx++;
            }
        }
        /// <summary>
        /// Draws two vertical separator images at one third and two thirds of the client width,
        /// centered vertically, and three horizontal ones at each quarter of the height, centered
        /// horizontally. Integer division applies, so a width of 634 gives x positions of 211 and
        /// 422. The positions do not depend on the current row or column count.
        /// </summary>
        private void GMMonitorForm_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 1; i <= 2; i++)
            {
                e.Graphics.DrawImage(Properties.Resources.line1, (this.ClientRectangle.Width / 3 * i), ((this.ClientRectangle.Height - Properties.Resources.line1.Height) / 2), Properties.Resources.line1.Width, Properties.Resources.line1.Height);
            }

            for (int i = 1; i <= 3; i++)
            {
                e.Graphics.DrawImage(Properties.Resources.line2, ((this.ClientRectangle.Width - Properties.Resources.line2.Width) / 2), (this.ClientRectangle.Height / 4 * i), Properties.Resources.line2.Width, Properties.Resources.line2.Height);
            }
        }

        /// <summary>
        /// The WinForms timer raises this on the UI thread, so every WMI query and proxy call made
        /// below holds the UI until it returns. A disabled item costs only its flag check.
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            this.UpdateCPUClockGraph();
            this.UpdateCPULoadGraph();
            this.UpdateCPUTempGraph();
            this.UpdateCPUVoltageGraph();
            this.UpdateFanSpeedGrapg();
            this.UpdateGPUTempGraph();
            this.UpdateBattLeftTimeGraph();
            this.UpdateBattPercentageGraph();
            this.UpdateHDDSpaceGraph();
            this.UpdateHDDTempGraph();
            this.UpdateRAMFreeGraph();
            this.UpdateVRAMFreeGraph();
            this.UpdateEILLGraph();
            this.UpdateWLANGraph();
        }
        // Init Item
        private void InitCPUClockGraph()
        {
            try
            {
                // The rated clock is rounded to hundreds after adding 15, so 2394 gives 2400 but
                // 2384 gives 2300. With several processor rows, only a value above the current Max
                // is applied, so the largest one sets the range.
                UInt32 maxClockSpeed = 0;
                ManagementObjectSearcher mos = new ManagementObjectSearcher(@"\\root\cimv2", @"SELECT MaxClockSpeed from Win32_Processor");
                ManagementObjectCollection moc = mos.Get();
                foreach (ManagementObject mo in moc)
                {
                    maxClockSpeed = ((((UInt32)mo["MaxClockSpeed"] + 15) / 100) * 100);
                    if (maxClockSpeed > GraphCPUC.Max)
                    {
                        GraphCPUC.SetGraphInfo(0, maxClockSpeed, "Mhz");
                    }
                }
                moc.Dispose();
                mos.Dispose();
            }
            catch (Exception ex)
            {
                // Any WMI failure here falls back to a range of 0 to 2500 Mhz.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace.ToString());
                GraphCPUC.SetGraphInfo(0, 2500, "Mhz");
            }

            GraphCPUC.Title = Lang.Strings.Mtr_Item_CPUC;
            GraphCPUC.GenerateNormalFormatText(false);
        }
        private void UpdateCPUClockGraph()
        {
            if (!LantebexReg.GManager.Monitor.CPUClock)
            {
                return;
            }
            try
            {
                // Reads the root\wmi ProcessorPerformance class and uses only the first instance,
                // because of the break below.
                ManagementObjectSearcher mos = new ManagementObjectSearcher(@"\\root\wmi", @"SELECT frequency from ProcessorPerformance");
                ManagementObjectCollection moc = mos.Get();
                UInt32 clk;
                foreach (ManagementObject mo in moc)
                {
                    clk = (UInt32)mo["frequency"];
                    // A reading above Max raises Max to that reading floored to hundreds, so 3150
                    // sets Max to 3100.
                    if (clk > GraphCPUC.Max)
                    {
                        GraphCPUC.Max = (((clk) / 100) * 100);
                    }
                    GraphCPUC.PushLastValue(clk);
                    GraphCPUC.GenerateNormalFormatText(true);
                    break;
                }
                moc.Dispose();
                mos.Dispose();
            }
            catch
            {
                // Each Update method recovers from a failure the same way: it pushes the graph's
                // Min and regenerates the text with false, so the graph keeps advancing on every
                // tick.
                GraphCPUC.PushLastValue(GraphCPUC.Min);
                GraphCPUC.GenerateNormalFormatText(false);
            }
        }
        private void InitCPULoadGraph()
        {
            GraphCPUL.SetGraphInfo(0, 100, "%");
            GraphCPUL.Title = Lang.Strings.Mtr_Item_CPUL;
            GraphCPUL.GenerateNormalFormatText(false);
        }
        private void UpdateCPULoadGraph()
        {
            if (!LantebexReg.GManager.Monitor.CPULoad)
            {
                return;
            }
            try
            {
                MessageStruct s = this.GarroLorMgr.SendCommandEX(CommandSet.GCPULOAD);

                double load = 0;
                // Bit 256 of the reply flag decides whether double1 is used. For example, flag 256
                // with double1 37.5 pushes 37.5. When the bit is clear, 0 is pushed and the
                // reading is still marked as good.
                if ((s.flag & 256) != 0)
                {
                    load += s.double1;
                }
                GraphCPUL.PushLastValue(load);
                GraphCPUL.GenerateNormalFormatText(true);
            }
            catch
            {
                GraphCPUL.PushLastValue(GraphCPUL.Min);
                GraphCPUL.GenerateNormalFormatText(false);
            }
        }
        private void InitCPUTempGraph()
        {
            GraphCPUT.SetGraphInfo(0, 100, "c");
            GraphCPUT.Title = Lang.Strings.Mtr_Item_CPUT;
            GraphCPUT.GenerateNormalFormatText(false);
        }
        private void UpdateCPUTempGraph()
        {
            if (!LantebexReg.GManager.Monitor.CPUTemp)
            {
                return;
            }
            try
            {
                MessageStruct s = this.GarroLorMgr.SendCommandEX(CommandSet.GCPUTEMP);

                // The integer int1 from the reply is plotted as is on the 0 to 100 "c" range set
                // in InitCPUTempGraph.
                GraphCPUT.PushLastValue(s.int1);
                GraphCPUT.GenerateNormalFormatText(true);
            }
            catch
            {
                GraphCPUT.PushLastValue(GraphCPUT.Min);
                GraphCPUT.GenerateNormalFormatText(false);
            }
        }
        private void InitCPUVoltageGraph()
        {
            GraphCPUV.SetGraphInfo(0, 1.5, "V");
            GraphCPUV.Title = Lang.Strings.Mtr_Item_CPUV;
            GraphCPUV.GenerateNormalFormatText(false);
        }
        private void UpdateCPUVoltageGraph()
        {
            if (!LantebexReg.GManager.Monitor.CPUVoltage)
            {
                return;
            }
            try
            {
                MessageStruct s = this.GarroLorMgr.SendCommandEX(CommandSet.GCPUVOL);

                // int1 is divided by 1000, so 1150 becomes 1.15 on the 0 to 1.5 range.
                GraphCPUV.PushLastValue((s.int1 / (Double)(1000))); //In V
                GraphCPUV.GenerateNormalFormatText(true);
            }
            catch
            {
                GraphCPUV.PushLastValue(GraphCPUV.Min);
                GraphCPUV.GenerateNormalFormatText(false);
            }
        }
        private void InitBattPercentageGraph()
        {
            GraphBATP.SetGraphInfo(0, 100, "%");
            GraphBATP.Title = Lang.Strings.Mtr_Item_BattPer;
            GraphBATP.GenerateNormalFormatText(false);
        }
        private void UpdateBattPercentageGraph()
        {
            if (!LantebexReg.GManager.Monitor.BattPer)
            {
                return;
            }
            try
            {
                MessageStruct s = this.GarroLorMgr.SendCommandEX(CommandSet.GBATTPER);

                // double1 is plotted directly on the 0 to 100 % range.
                GraphBATP.PushLastValue(s.double1);
                GraphBATP.GenerateNormalFormatText(true);
            }
            catch
            {
                GraphBATP.PushLastValue(GraphBATP.Min);
                GraphBATP.GenerateNormalFormatText(false);
            }
        }
        private void InitBattLeftTimeGraph()
        {
            GraphBATL.SetGraphInfo(0, 12, "hrs");
            GraphBATL.Title = Lang.Strings.Mtr_Item_BattLife;
            GraphBATL.GenerateNormalFormatText(false);
        }
        private void UpdateBattLeftTimeGraph()
        {
            if (!LantebexReg.GManager.Monitor.BattLife)
            {
                return;
            }
            try
            {
                MessageStruct s = this.GarroLorMgr.SendCommandEX(CommandSet.GBATTRCCR);

                // When int2 is zero or positive, the graph's Max is pushed with false, which is
                // the top of the scale rather than the Min used on failure. Otherwise the value is
                // int1 divided by int2 and negated so it comes out positive; for example, int1
                // 36000 and int2 -12000 give 3.0 on the 0 to 12 hrs range.
                if (s.int2 >= 0)
                {
                    GraphBATL.PushLastValue(GraphBATL.Max);
                    GraphBATL.GenerateNormalFormatText(false);
                }
                else
                {
                    GraphBATL.PushLastValue((s.int1 / (Double)s.int2 * -1));
                    GraphBATL.GenerateNormalFormatText(true);
                }
            }
            catch
            {
                GraphBATL.PushLastValue(GraphBATL.Min);
                GraphBATL.GenerateNormalFormatText(false);
            }
        }
        private void InitGPUTempGraph()
        {
            GraphGPUT.SetGraphInfo(0, 100, "c");
            GraphGPUT.Title = Lang.Strings.Mtr_Item_GPUT;
            GraphGPUT.GenerateNormalFormatText(false);
        }
        private void UpdateGPUTempGraph()
        {
            if (!LantebexReg.GManager.Monitor.GPUTemp)
            {
                return;
            }
            try
            {
                MessageStruct s = this.GarroLorMgr.SendCommandEX(CommandSet.GGPUTEMP);

                GraphGPUT.PushLastValue(s.int1);
                GraphGPUT.GenerateNormalFormatText(true);
            }
            catch
            {
                GraphGPUT.PushLastValue(GraphGPUT.Min);
                GraphGPUT.GenerateNormalFormatText(false);
            }
        }
        private void InitFanSpeedGraph()
        {
            GraphFANS.SetGraphInfo(0, 5000, "rpm");
            GraphFANS.Title = Lang.Strings.Mtr_Item_FanSpeed;
            GraphFANS.GenerateNormalFormatText(false);
        }
        private void UpdateFanSpeedGrapg()
        {
            if (!LantebexReg.GManager.Monitor.FANSpeed)
            {
                return;
            }
            try
            {
                MessageStruct s = this.GarroLorMgr.SendCommandEX(CommandSet.GFANINFO);

                // The fan graph uses int2 of the GFANINFO reply, not int1, on the 0 to 5000 rpm
                // range.
                GraphFANS.PushLastValue(s.int2);
                GraphFANS.GenerateNormalFormatText(true);
            }
            catch
            {
                GraphFANS.PushLastValue(GraphFANS.Min);
                GraphFANS.GenerateNormalFormatText(false);
            }
        }
        private void InitHDDTempGraph()
        {
            GraphHDDT.SetGraphInfo(0, 100, "c");
            GraphHDDT.Title = Lang.Strings.Mtr_Item_HDDTemp;
            GraphHDDT.GenerateNormalFormatText(false);
        }
        private void UpdateHDDTempGraph()
        {
            if (!LantebexReg.GManager.Monitor.HDDTemp)
            {
                return;
            }
            try
            {
                MessageStruct s = this.GarroLorMgr.SendCommandEX(CommandSet.GHDTEMP);

                // int1 is plotted directly on the 0 to 100 "c" range.
                GraphHDDT.PushLastValue(s.int1);
                GraphHDDT.GenerateNormalFormatText(true);
            }
            catch
            {
                GraphHDDT.PushLastValue(GraphHDDT.Min);
                GraphHDDT.GenerateNormalFormatText(false);
            }
        }
        private void InitHDDSpaceGraph()
        {
            UInt64 size = 0;
            try
            {
                // Sums Size over every local disk (DriveType 3) so the range covers total
                // capacity. Bytes are divided by 1024 three times for the "G" unit, so the
                // fallback of 107374182400 gives a maximum of 100.
                ManagementObjectSearcher mos = new ManagementObjectSearcher(@"\\root\cimv2", @"SELECT Size from Win32_LogicalDisk where DriveType = 3");
                ManagementObjectCollection moc = mos.Get();
                foreach (ManagementObject mo in moc)
                {
                    UInt64 tmp = (UInt64)mo["Size"];
                    size += tmp;
                }

                moc.Dispose();
                mos.Dispose();
            }
            catch
            {
                size = 107374182400;
            }

            GraphHDDF.SetGraphInfo(0, size / 1024.0 / 1024.0 / 1024.0, "G");
            GraphHDDF.Title = Lang.Strings.Mtr_Item_HDDFree;
            GraphHDDF.GenerateNormalFormatText(false);
        }
        private void UpdateHDDSpaceGraph()
        {
            if (!LantebexReg.GManager.Monitor.HDDFree)
            {
                return;
            }
            try
            {
                UInt64 freespace = 0;

                // Free space is summed over the same disk set as InitHDDSpaceGraph, so the value
                // stays comparable to that range. An exception on any disk discards the whole
                // reading and takes the catch path.
                ManagementObjectSearcher mos = new ManagementObjectSearcher(@"\\root\cimv2", @"SELECT FreeSpace from Win32_LogicalDisk where DriveType = 3");
                ManagementObjectCollection moc = mos.Get();
                foreach (ManagementObject mo in moc)
                {
                    freespace += (UInt64)mo["FreeSpace"];
                }

                moc.Dispose();
                mos.Dispose();

                GraphHDDF.PushLastValue(freespace / 1024.0 / 1024.0 / 1024.0);
                GraphHDDF.GenerateNormalFormatText(true);
            }
            catch
            {
                GraphHDDF.PushLastValue(GraphHDDF.Min);
                GraphHDDF.GenerateNormalFormatText(false);
            }
        }
        private void InitRAMFreeGraph()
        {
            UInt64 size = 0;
            try
            {
                // WMI reports this size in kilobytes. Only the first OS row is read, and the value
                // is multiplied by 1024 to get bytes for SetGraphInfoWithAutoUnitBytes, so the
                // fallback 4194304 becomes 4294967296 bytes.
                ManagementObjectSearcher mos = new ManagementObjectSearcher(@"\\root\cimv2", @"SELECT TotalVisibleMemorySize from Win32_OperatingSystem");
                ManagementObjectCollection moc = mos.Get();
                foreach (ManagementObject mo in moc)
                {
                    size += (UInt64)mo["TotalVisibleMemorySize"];
                    break;
                }

                moc.Dispose();
                mos.Dispose();
            }
            catch
            {
                size = 4194304;
            }

            GraphRAMF.SetGraphInfoWithAutoUnitBytes(0, size * 1024);
            GraphRAMF.Title = Lang.Strings.Mtr_Item_Ram;
            GraphRAMF.GenerateNormalFormatText(false);
        }
        private void UpdateRAMFreeGraph()
        {
            if (!LantebexReg.GManager.Monitor.RAMFree)
            {
                return;
            }
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher(@"\\root\cimv2", @"SELECT FreePhysicalMemory from Win32_OperatingSystem");
                ManagementObjectCollection moc = mos.Get();
                foreach (ManagementObject mo in moc)
                {
                    // FreePhysicalMemory is also in kilobytes and is scaled by 1024 to bytes. It
                    // then passes through the same graph's AutoFitBytes, so the reading and the
                    // range are both derived from byte counts by that graph.
                    GraphRAMF.PushLastValue(GraphRAMF.AutoFitBytes((UInt64)mo["FreePhysicalMemory"] * 1024.0));
                    GraphRAMF.GenerateNormalFormatText(true);
                    break;
                }
                moc.Dispose();
                mos.Dispose();
            }
            catch
            {
                GraphRAMF.PushLastValue(GraphRAMF.Min);
                GraphRAMF.GenerateNormalFormatText(false);
            }
        }
        private void InitVRAMFreeGraph()
        {
            UInt64 size = 0;
            try
            {
                // Follows the same pattern as InitRAMFreeGraph, with TotalVirtualMemorySize in
                // kilobytes turned into bytes and the same fallback.
                ManagementObjectSearcher mos = new ManagementObjectSearcher(@"\\root\cimv2", @"SELECT TotalVirtualMemorySize from Win32_OperatingSystem");
                ManagementObjectCollection moc = mos.Get();
                foreach (ManagementObject mo in moc)
                {
                    size += (UInt64)mo["TotalVirtualMemorySize"];
                    break;
                }

                moc.Dispose();
                mos.Dispose();
            }
            catch
            {
                size = 4194304;
            }

            GraphVRAM.SetGraphInfoWithAutoUnitBytes(0, size * 1024);
            GraphVRAM.Title = Lang.Strings.Mtr_Item_VRam;
            GraphVRAM.GenerateNormalFormatText(false);
        }
        private void UpdateVRAMFreeGraph()
        {
            if (!LantebexReg.GManager.Monitor.VRAMFree)
            {
                return;
            }
            try
            {

                ManagementObjectSearcher mos = new ManagementObjectSearcher(@"\\root\cimv2", @"SELECT FreeVirtualMemory from Win32_OperatingSystem");
                ManagementObjectCollection moc = mos.Get();
                foreach (ManagementObject mo in moc)
                {
                    // FreeVirtualMemory is in kilobytes, is turned into bytes, and goes through
                    // AutoFitBytes so it matches the range set in InitVRAMFreeGraph.
                    GraphVRAM.PushLastValue(GraphVRAM.AutoFitBytes((UInt64)mo["FreeVirtualMemory"] * 1024.0));
                    GraphVRAM.GenerateNormalFormatText(true);
                    break;
                }
                moc.Dispose();
                mos.Dispose();
            }
            catch
            {
                GraphVRAM.PushLastValue(GraphVRAM.Min);
                GraphVRAM.GenerateNormalFormatText(false);
            }
        }
        private void InitEILLGraph()
        {
            GraphEILL.SetGraphInfo(0, 1000, "lux");
            GraphEILL.Title = Lang.Strings.Mtr_Item_EnvIll;
            GraphEILL.GenerateNormalFormatText(false);
        }
        private void UpdateEILLGraph()
        {
            if (!LantebexReg.GManager.Monitor.ELL)
            {
                return;
            }
            try
            {
                // The state query passes the command as a string, unlike the other calls, which
                // pass the enum value.
                MessageStruct ds = this.GarroLorMgr.SendCommandEX(CommandSet.GLSRSTATE.ToString());

                // The light reading is fetched only while the device reports ON.
                if (ds.ds1 == DeviceState.ON)
                {
                    MessageStruct s = this.GarroLorMgr.SendCommandEX(CommandSet.GLSRLUX);

                    // int1 is plotted directly on the 0 to 1000 lux range.
                    GraphEILL.PushLastValue(s.int1);
                    GraphEILL.GenerateNormalFormatText(true);
                }
                else
                {
                    // Throwing here sends a device that is not ON down the same Min-and-false path
                    // as a failed call.
                    throw new Exception("GLSRSTATE fail");
                }
            }
            catch
            {
                GraphEILL.PushLastValue(GraphEILL.Min);
                GraphEILL.GenerateNormalFormatText(false);
            }
        }
        private void InitWLANGraph()
        {
            GraphWLAN.SetGraphInfo(0, 100, "%");
            GraphWLAN.Title = Lang.Strings.Mtr_Item_Wlan;
            GraphWLAN.GenerateNormalFormatText(false);
        }
        private void UpdateWLANGraph()
        {
            if (!LantebexReg.GManager.Monitor.WLAN)
            {
                return;
            }

            try
            {
                MessageStruct s = this.GarroLorMgr.SendCommandEX(CommandSet.GWLANSS);

                // int1 of the reply is plotted on the 0 to 100 % range. ReLayoutMonitorItems sends
                // STARTWLANMON whenever this item is enabled.
                GraphWLAN.PushLastValue(s.int1);
                GraphWLAN.GenerateNormalFormatText(true);
            }
            catch
            {
                GraphWLAN.PushLastValue(GraphWLAN.Min);
                GraphWLAN.GenerateNormalFormatText(false);
            }
        }
    }
}
