/*
 * Draws a bar chart of satellite signal strength, one 24 px column per satellite, and opens a
 * popup with a satellite's details when the mouse moves over the top of its column. Callers feed
 * readings through AddOneSatellite, which keeps parallel lists keyed by PRN. They then call
 * RefreshSatelliteDrawing, which copies those lists into the drawing lists, scales each SNR to a
 * bar percentage and invalidates the control. OnPaint draws only from the drawing lists and
 * records each drawn column's position and values in the SatelliteMsg lists. OnMouseMove reads
 * those lists to hit-test the pointer and build the popup text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANTEBEX.GManager.Components
{
    /// <summary>
    /// 衛星位置顯示圖
    /// </summary>
    public class SatelliteGraph : System.Windows.Forms.Control
    {
        /// <summary>
        /// Height of the PRN label row at the bottom and of the top SNR label box; the bar area is
        /// the client height minus this value.
        /// </summary>
        private const int WordHeight = 18;
        /// <summary>
        /// Width of each column in pixels; the column count and each column's x offset both derive
        /// from it.
        /// </summary>
        private const int ColumnWidth = 24;
        private const int ColumnInterval = 4;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Source lists filled by AddOneSatellite. The five lists are parallel: index i in each
        /// belongs to the same satellite, so they must be added to, updated and cleared together.
        /// </summary>
        private List<int> PRN = new List<int>();
        private List<int> SNR = new List<int>();
        private List<int> Azimuth = new List<int>();
        private List<int> Elevation = new List<int>();
        private List<int> SType = new List<int>();

        /// <summary>
        /// Snapshot copied by RefreshSatelliteDrawing and read by OnPaint. drawingSNR holds the bar
        /// percentage (0 to 100, or -1 for no bar), while drawingAcSNR holds the raw SNR shown as
        /// text and in the popup.
        /// </summary>
        private List<int> drawingPRN = new List<int>();
        private List<int> drawingSNR = new List<int>();
        private List<int> drawingAzimuth = new List<int>();
        private List<int> drawingElevation = new List<int>();
        private List<int> drawingAcSNR = new List<int>();
        private List<int> drawingSType = new List<int>();

        /// <summary>
        /// Hit-test table rebuilt on each paint, where entry k describes the k-th drawn column.
        /// Only the first SatelliteMsgLength entries are current, because the lists are reused
        /// across paints and older values can remain past that count.
        /// </summary>
        private List<int> SatelliteMsgX = new List<int>();
        private List<int> SatelliteMsgY = new List<int>();
        private List<int> SatelliteMsgPRN = new List<int>();
        private List<int> SatelliteMsgAzimuth = new List<int>();
        private List<int> SatelliteMsgElevation = new List<int>();
        private List<int> SatelliteMsgSNR = new List<int>();
        private List<int> SatelliteMsgSType = new List<int>();
        private int SatelliteMsgLength = 0;

        /// <summary>
        /// Centers text horizontally and aligns it to the bottom of its box, so the SNR label drawn
        /// at a bar's top y sits just above the bar.
        /// </summary>
        private StringFormat strformat = new StringFormat();

        /// <summary>
        /// 衛星位置顯示圖初始化
        /// </summary>
        public SatelliteGraph()
        {
            InitializeComponent();
            strformat.Alignment = StringAlignment.Center;
            strformat.LineAlignment = StringAlignment.Far;
            SatelliteMsgX.Clear();
            SatelliteMsgY.Clear();
            SatelliteMsgPRN.Clear();
            SatelliteMsgAzimuth.Clear();
            SatelliteMsgElevation.Clear();
            SatelliteMsgSNR.Clear();
            SatelliteMsgSType.Clear();
            SatelliteMsgLength = 0;
            // OnPaint writes these slots by index and adds more when over 48 columns are drawn.
            for (int i = 0; i < 48; i++)
            {
                SatelliteMsgX.Add(0);//位置
                SatelliteMsgY.Add(0);
                SatelliteMsgPRN.Add(0);// 編號
                SatelliteMsgAzimuth.Add(0);//方位角
                SatelliteMsgElevation.Add(0);//仰角
                SatelliteMsgSNR.Add(0);//訊號強度
                SatelliteMsgSType.Add(0);

            }
        }
        /// <summary>
        /// Scans the columns recorded by the last paint and opens a SatelliteMsgBox at the screen
        /// cursor position for the first column whose hit box contains the pointer. Every mouse
        /// move event that lands inside a box creates a new popup.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            string strmsg;
            for (int i = 0; i < SatelliteMsgLength; i++)
            {
                // The hit box is one column wide (24 px) and WordHeight * 3 - 1 = 53 px tall,
                // measured down from the client top stored in OnPaint.
                if (e.X > SatelliteMsgX[i] && e.X < SatelliteMsgX[i] + ColumnWidth && e.Y > SatelliteMsgY[i] && e.Y < SatelliteMsgY[i] + (WordHeight * 3 - 1))
                {
                    strmsg = "Satellite No:" + SatelliteMsgPRN[i].ToString() + "\nElevation:" + SatelliteMsgElevation[i].ToString() + "\nAzimuth:" + SatelliteMsgAzimuth[i].ToString() + "\nSNR:" + SatelliteMsgSNR[i].ToString();
                    //新增訊號強度說明
                    if (SatelliteMsgSNR[i] > 40)
                    {
                        strmsg = strmsg + " (Excellent)";
                    }
                    else if (SatelliteMsgSNR[i] >= 25)
                    {
                        strmsg = strmsg + " (Very good)";
                    }
                    else if (SatelliteMsgSNR[i] >= 15)
                    {
                        strmsg = strmsg + " (Low signal)";
                    }
                    else if (SatelliteMsgSNR[i] >= 10)
                    {
                        strmsg = strmsg + " (Very low signal)";
                    }
                    else if (SatelliteMsgSNR[i] >= 5)
                    {
                        strmsg = strmsg + " (Very weak)";
                    }
                    //增加衛星類型數值共同組成一個系統
                    if (SatelliteMsgSType[i] == (int)EN_SATELLLITE_TYPE.GLS)
                    {
                        SatelliteMsgBox msgbox = new SatelliteMsgBox(strmsg, System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y, 1); //衛星類型數值:1,GLONASS  2,GALILEO 3,BEIDOU
                        msgbox.Show();
                    }
                    else if (SatelliteMsgSType[i] == (int)EN_SATELLLITE_TYPE.GAL)
                    {
                        SatelliteMsgBox msgbox = new SatelliteMsgBox(strmsg, System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y, 2);
                        msgbox.Show();
                    }
                    else
                    {
                        SatelliteMsgBox msgbox = new SatelliteMsgBox(strmsg, System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y, 0);
                        msgbox.Show();
                    }
                    // Stops at the first hit, so only one popup opens per event even when boxes
                    // overlap.
                    break;
                }
            }
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            int col, j;
            System.Drawing.Rectangle rectchannel = this.ClientRectangle;
            // Column count comes from the client width. For example, 300 px gives 12 columns, and
            // satellites past that column are neither drawn nor hit-testable.
            col = rectchannel.Width / ColumnWidth;
            // Reset on every paint so the hit-test table matches what is on screen; OnMouseMove
            // reads only up to this count.
            SatelliteMsgLength = 0;
            // Every column that fits is drawn. Columns with a satellite get a PRN label, a bar and
            // SNR text, and the rest show "--".
            for (j = 0; j < col; j++)
            {
                if (j < drawingPRN.Count)
                {
                    pe.Graphics.DrawString(drawingPRN[j].ToString(), Font, Brushes.Black, new Rectangle(j * ColumnWidth, rectchannel.Bottom - WordHeight, ColumnWidth, WordHeight), strformat);

                    // A bar percentage of -1, which marks an SNR of 0 or less, skips the bar. With
                    // H equal to the client height minus 18, the bar's top is H*(100-p)/100 - 1
                    // and its height is H*p/100 + 1, so the bar ends at H, just above the label
                    // row. For H = 100 and p = 51 it spans y 48 to 100.
                    if (drawingSNR[j] >= 0)
                    {
                        pe.Graphics.FillRectangle(Brushes.LimeGreen, j * (ColumnWidth) + 4, ((rectchannel.Height - WordHeight) * (100 - drawingSNR[j]) / 100 - 1), 16, ((rectchannel.Height - WordHeight) * drawingSNR[j] / 100 + 1));
                    }
                    // A raw SNR above 40 is written in white in the fixed box from y 18 to 36.
                    // Otherwise it is drawn in lime green, centered on the column at the bar's top
                    // y, where the Far line alignment places it above the bar.
                    if (drawingAcSNR[j] > 40)
                        pe.Graphics.DrawString(drawingAcSNR[j].ToString(), Font, Brushes.White, new Rectangle(j * ColumnWidth, rectchannel.Top + WordHeight, ColumnWidth, WordHeight), strformat);
                    else
                        pe.Graphics.DrawString(drawingAcSNR[j].ToString(), Font, Brushes.LimeGreen, j * ColumnWidth + 12, (rectchannel.Height - WordHeight) * (100 - drawingSNR[j]) / 100 - 1, strformat);

                    // Grows all seven hit-test lists together when more columns are drawn than
                    // slots exist, which keeps them parallel.
                    if (SatelliteMsgLength >= SatelliteMsgX.Count)
                    {
                        SatelliteMsgX.Add(0);
                        SatelliteMsgY.Add(0);
                        SatelliteMsgPRN.Add(0);
                        SatelliteMsgAzimuth.Add(0);
                        SatelliteMsgElevation.Add(0);
                        SatelliteMsgSNR.Add(0);
                        SatelliteMsgSType.Add(0);
                    }
                    SatelliteMsgX[SatelliteMsgLength] = j * ColumnWidth;
                    // Only the top of the client area is stored, so the hover region covers the
                    // upper part of the column rather than the whole bar.
                    SatelliteMsgY[SatelliteMsgLength] = rectchannel.Top;
                    SatelliteMsgPRN[SatelliteMsgLength] = drawingPRN[j];
                    SatelliteMsgElevation[SatelliteMsgLength] = drawingElevation[j];
                    SatelliteMsgAzimuth[SatelliteMsgLength] = drawingAzimuth[j];
                    // The popup shows the raw SNR, not the bar percentage.
                    SatelliteMsgSNR[SatelliteMsgLength] = drawingAcSNR[j];
                    SatelliteMsgSType[SatelliteMsgLength] = drawingSType[j];
                    SatelliteMsgLength++;
                }
                else
                {
                    pe.Graphics.DrawString("--", Font, Brushes.Black, new Rectangle(j * ColumnWidth, rectchannel.Bottom - WordHeight, ColumnWidth, WordHeight), strformat);
                }
            }
            // Called after the custom drawing, so Paint event handlers draw on top of the chart.
            base.OnPaint(pe);
        }
        /// <summary>
        /// 清除衛星精靈圖
        /// </summary>
        public void ClearSatellites()
        {
            // Clears only the source lists. The drawing lists and the hit-test table keep the last
            // picture until RefreshSatelliteDrawing and the next paint run.
            PRN.Clear();
            SNR.Clear();
            Azimuth.Clear();
            Elevation.Clear();
            SType.Clear();
        }
        /// <summary>
        /// 添加衛星精靈圖
        /// </summary>
        /// <param name="PRN"></param>
        /// <param name="Azimuth"></param>
        /// <param name="Elevation"></param>
        /// <param name="SNR"></param>
        public void AddOneSatellite(int PRN, int Azimuth, int Elevation, int SNR, int SType)
        {
            // Upserts by PRN. A new PRN is appended to every source list, and a known PRN has its
            // entry overwritten at the same index, so each PRN appears at most once. Changes
            // become visible only after RefreshSatelliteDrawing.
            int index;
            index = this.PRN.IndexOf(PRN);
            if (index < 0)
            {
                this.PRN.Add(PRN);
                this.SNR.Add(SNR);
                this.Elevation.Add(Elevation);
                this.Azimuth.Add(Azimuth);
                this.SType.Add(SType);

            }
            else
            {
                this.PRN[index] = PRN;
                this.SNR[index] = SNR;
                this.Elevation[index] = Elevation;
                this.Azimuth[index] = Azimuth;
                this.SType[index] = SType;
            }
        }

        /// <summary>
        /// 刷新衛星精靈圖
        /// </summary>
        public void RefreshSatelliteDrawing()
        {
            // Rebuilds the drawing snapshot from the source lists and requests a repaint outside
            // the designer. The SNR is clamped to 20..55 and mapped linearly to 0..100 with
            // integer division. SNR 38 gives (18 * 100) / 35 = 51, SNR 10 clamps to 20 and gives
            // 0, and SNR 60 clamps to 55 and gives 100.
            int snr;
            drawingPRN.Clear();
            drawingSNR.Clear();
            drawingAzimuth.Clear();
            drawingElevation.Clear();
            drawingAcSNR.Clear();
            drawingSType.Clear();
            for (int i = 0; i < PRN.Count; i++)
            {
                drawingPRN.Add(PRN[i]);
                drawingAcSNR.Add(SNR[i]);
                drawingAzimuth.Add(Azimuth[i]);
                drawingElevation.Add(Elevation[i]);
                drawingSType.Add(SType[i]);
                if (SNR[i] > 0)
                {
                    snr = SNR[i];
                    if (snr < 20)
                    {
                        snr = 20;
                    }
                    if (snr > 55)
                    {
                        snr = 55;
                    }
                    drawingSNR.Add((snr - 20) * 100 / 35);
                }
                else
                {
                    // An SNR of 0 or less marks the satellite as having no bar, which OnPaint
                    // detects as a value below zero.
                    drawingSNR.Add(-1);
                }
            }
            if (!this.DesignMode)
                this.Invalidate();
        }

        /// <summary>
        /// 清除原件佔用的資源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on explicit disposal, not from a finalizer, before the
            // base control releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化衛星位置顯示圖
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SatelliteGraph
            // 
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Lime;
            this.ResumeLayout(false);

        }
    }
}
