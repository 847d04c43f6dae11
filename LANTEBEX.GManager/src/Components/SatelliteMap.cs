/*
 * Draws satellites as colored 18 px circles on a polar sky plot and opens a detail popup when the
 * mouse moves over a circle. Distance from the center grows as elevation falls, and the angle
 * follows azimuth clockwise from the top. AddOneSatellite upserts readings keyed by PRN into
 * parallel source lists, and one of the Refresh methods copies them into the drawing lists and
 * invalidates the control. OnPaint draws satellites not listed in fixedPRN first and listed ones
 * second, recording each circle's box in the SatelliteMsg lists that OnMouseMove hit-tests. Circle
 * and popup colors follow the satellite type: GAL is purple, GLS red and every other type light
 * sky blue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANTEBEX.GManager.Components
{
    /// <summary>
    /// 衛星地圖
    /// </summary>
    public class SatelliteMap : System.Windows.Forms.PictureBox
    {
        /// <summary>
        /// Diameter of each circle and side of its square hit box. The 9 subtracted from positions
        /// in OnPaint is half of this value, which centers the circle on the computed point.
        /// </summary>
        private const int EllipseSize = 18;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Parallel source lists keyed by PRN: index i in each refers to the same satellite, so
        /// additions, updates and clears touch all five.
        /// </summary>
        private List<int> PRN = new List<int>();
        private List<int> Azimuth = new List<int>();
        private List<int> Elevation = new List<int>();
        private List<int> SNR = new List<int>();
        private List<int> SType = new List<int>();


        /// <summary>
        /// Snapshot read by OnPaint and replaced as a whole by the Refresh methods. Unlike
        /// SatelliteGraph, the SNR here is kept raw.
        /// </summary>
        private List<int> drawingPRN = new List<int>();
        private List<int> drawingAzimuth = new List<int>();
        private List<int> drawingElevation = new List<int>();
        private List<int> drawingSNR = new List<int>();
        private List<int> drawingSType = new List<int>();
        /// <summary>
        /// Hit-test table rebuilt on each paint; only the first SatelliteMsgLength entries are
        /// current.
        /// </summary>
        private List<int> SatelliteMsgX = new List<int>();
        private List<int> SatelliteMsgY = new List<int>();
        private List<int> SatelliteMsgPRN = new List<int>();
        private List<int> SatelliteMsgAzimuth = new List<int>();
        private List<int> SatelliteMsgElevation = new List<int>();
        private List<int> SatelliteMsgSNR = new List<int>();
        private List<int> SatelliteMsgSType = new List<int>();
        /// <summary>
        /// PRNs drawn in the second paint pass. SetFixedSatellite appends to this list, and only
        /// ClearSatellites empties it.
        /// </summary>
        private List<int> fixedPRN = new List<int>();
        private int SatelliteMsgLength = 0;

        /// <summary>
        /// Small font for the PRN number inside each circle. The center alignments set in the
        /// constructor keep the number in the middle of the circle's box.
        /// </summary>
        private Font strfont = new Font("Arial", 6);
        private StringFormat strformat = new StringFormat();

        /// <summary>
        /// 衛星地圖初始化
        /// </summary>
        public SatelliteMap()
        {
            InitializeComponent();
            strformat.Alignment = StringAlignment.Center;
            strformat.LineAlignment = StringAlignment.Center;
            SatelliteMsgX.Clear();
            SatelliteMsgY.Clear();
            SatelliteMsgPRN.Clear();
            SatelliteMsgAzimuth.Clear();
            SatelliteMsgElevation.Clear();
            SatelliteMsgSNR.Clear();
            SatelliteMsgSType.Clear();
            SatelliteMsgLength = 0;
            // OnPaint assigns these slots by index and adds more when over 48 satellites are drawn.
            for (int i = 0; i < 48; i++)
            {
                SatelliteMsgX.Add(0);
                SatelliteMsgY.Add(0);
                SatelliteMsgPRN.Add(0);
                SatelliteMsgAzimuth.Add(0);
                SatelliteMsgElevation.Add(0);
                SatelliteMsgSNR.Add(0);
                SatelliteMsgSType.Add(0);
            }
        }
        /// <summary>
        /// Finds the first recorded circle whose square box contains the pointer and opens a
        /// SatelliteMsgBox at the screen cursor position. Non-fixed satellites are recorded first.
        /// Where a fixed and a non-fixed circle overlap, the popup therefore describes the
        /// non-fixed one, even though the fixed one is drawn on top.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            string strmsg;
            for (int i = 0; i < SatelliteMsgLength; i++)
            {
                if (e.X > SatelliteMsgX[i] && e.X < SatelliteMsgX[i] + EllipseSize && e.Y > SatelliteMsgY[i] && e.Y < SatelliteMsgY[i] + EllipseSize)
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
                    // Only one popup opens per mouse event.
                    break;
                }
            }
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Call the OnPaint method of the base class.
            base.OnPaint(pe);
            int radius, i, j, ybegin, ellipsex, ellipsey;
            int fixedellipsex, fixedellipsey;
            System.Drawing.Rectangle rectchannel = this.ClientRectangle;
            // The radius and the center x both come from the width, and the center y from the
            // height. A non-square client area therefore gives a circle of radius Width / 2
            // centered at (Width / 2, Height / 2).
            radius = rectchannel.Width / 2;
            rectchannel = this.ClientRectangle;
            ybegin = rectchannel.Height / 2;
            // Reset on each paint so hit-testing reflects only what this paint draws.
            SatelliteMsgLength = 0;
            // Ensures a slot for every satellite before drawing. Both passes together record at
            // most drawingPRN.Count entries, so indexing by SatelliteMsgLength stays in range.
            while (SatelliteMsgX.Count < drawingPRN.Count)
            {
                SatelliteMsgX.Add(0);
                SatelliteMsgY.Add(0);
                SatelliteMsgPRN.Add(0);
                SatelliteMsgAzimuth.Add(0);
                SatelliteMsgElevation.Add(0);
                SatelliteMsgSNR.Add(0);
                SatelliteMsgSType.Add(0);
            }
            // First pass draws the satellites not in fixedPRN, which end up underneath the fixed
            // ones.
            for (j = 0; j < drawingPRN.Count; j++)
            {
                if (fixedPRN.IndexOf(drawingPRN[j]) < 0)
                {
                    // Distance from the center is (90 - elevation), scaled so that 90 degrees maps
                    // to the radius: elevation 90 sits at the center and elevation 0 on the rim.
                    // For Width 200 (radius 100), elevation 30 and azimuth 90, i = (int)(60 *
                    // 1.111) = 66 and x = 100 - 9 + 66 = 157. The cosine term is 0, so y = ybegin
                    // - 9 and the circle lies right of center.
                    i = 90 - drawingElevation[j];
                    i = (int)(i * (radius / 90.0f));
                    // Sine drives x and cosine is subtracted from y, so azimuth 0 points up,
                    // angles increase clockwise, and 180 is at the bottom.
                    ellipsex = radius - 9 + (int)(i * Math.Sin(drawingAzimuth[j] * Math.PI / 180));
                    ellipsey = ybegin - 9 - (int)(i * Math.Cos(drawingAzimuth[j] * Math.PI / 180));
                    SatelliteMsgX[SatelliteMsgLength] = ellipsex;
                    SatelliteMsgY[SatelliteMsgLength] = ellipsey;
                    SatelliteMsgPRN[SatelliteMsgLength] = drawingPRN[j];
                    SatelliteMsgElevation[SatelliteMsgLength] = drawingElevation[j];
                    SatelliteMsgAzimuth[SatelliteMsgLength] = drawingAzimuth[j];
                    SatelliteMsgSNR[SatelliteMsgLength] = drawingSNR[j];
                    SatelliteMsgSType[SatelliteMsgLength] = drawingSType[j];                  
                    SatelliteMsgLength++;
                    // GAL circles are purple and GLS circles red, both with white numbers; every
                    // other type is light sky blue with black numbers.
                    if (drawingSType[j] == (int)EN_SATELLLITE_TYPE.GAL ) 
                    {
                        pe.Graphics.FillEllipse(Brushes.Purple, ellipsex, ellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawEllipse(Pens.Black, ellipsex, ellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawString(drawingPRN[j].ToString(), strfont, Brushes.White, new Rectangle(ellipsex, ellipsey, EllipseSize, EllipseSize), strformat);
                    }
                    else if (drawingSType[j] == (int)EN_SATELLLITE_TYPE.GLS)
                    {
                        pe.Graphics.FillEllipse(Brushes.Red, ellipsex, ellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawEllipse(Pens.Black, ellipsex, ellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawString(drawingPRN[j].ToString(), strfont, Brushes.White, new Rectangle(ellipsex, ellipsey, EllipseSize, EllipseSize), strformat);
                    }
                    else
                    {
                        pe.Graphics.FillEllipse(Brushes.LightSkyBlue, ellipsex, ellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawEllipse(Pens.Black, ellipsex, ellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawString(drawingPRN[j].ToString(), strfont, Brushes.Black, new Rectangle(ellipsex, ellipsey, EllipseSize, EllipseSize), strformat);
                    }
                }
            }
            // Second pass draws the fixed satellites after the first pass, so they appear on top
            // and are recorded after it in the hit-test table.
            for (j = 0; j < drawingPRN.Count; j++)
            {
                if (fixedPRN.IndexOf(drawingPRN[j]) >= 0)
                {
                    i = 90 - drawingElevation[j];
                    i = (int)(i * (radius / 90.0f));
                    // Same polar mapping as in the first pass.
                    fixedellipsex = radius - 9 + (int)(i * Math.Sin(drawingAzimuth[j] * Math.PI / 180));
                    fixedellipsey = ybegin - 9 - (int)(i * Math.Cos(drawingAzimuth[j] * Math.PI / 180));
                    SatelliteMsgX[SatelliteMsgLength] = fixedellipsex;
                    SatelliteMsgY[SatelliteMsgLength] = fixedellipsey;
                    SatelliteMsgPRN[SatelliteMsgLength] = drawingPRN[j];
                    SatelliteMsgElevation[SatelliteMsgLength] = drawingElevation[j];
                    SatelliteMsgAzimuth[SatelliteMsgLength] = drawingAzimuth[j];
                    SatelliteMsgSNR[SatelliteMsgLength] = drawingSNR[j];
                    SatelliteMsgSType[SatelliteMsgLength] = drawingSType[j];
                    SatelliteMsgLength++;
                    if (drawingSType[j] == (int)EN_SATELLLITE_TYPE.GAL)
                    {
                        pe.Graphics.FillEllipse(Brushes.Purple, fixedellipsex, fixedellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawEllipse(Pens.Black, fixedellipsex, fixedellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawString(drawingPRN[j].ToString(), strfont, Brushes.White, new Rectangle(fixedellipsex, fixedellipsey, EllipseSize, EllipseSize), strformat);
                    }
                    else if (drawingSType[j] == (int)EN_SATELLLITE_TYPE.GLS)
                    {
                        pe.Graphics.FillEllipse(Brushes.Red, fixedellipsex, fixedellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawEllipse(Pens.Black, fixedellipsex, fixedellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawString(drawingPRN[j].ToString(), strfont, Brushes.White, new Rectangle(fixedellipsex, fixedellipsey, EllipseSize, EllipseSize), strformat);
                    }
                    else
                    {
                        pe.Graphics.FillEllipse(Brushes.LightSkyBlue, fixedellipsex, fixedellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawEllipse(Pens.Black, fixedellipsex, fixedellipsey, EllipseSize, EllipseSize);
                        pe.Graphics.DrawString(drawingPRN[j].ToString(), strfont, Brushes.Black, new Rectangle(fixedellipsex, fixedellipsey, EllipseSize, EllipseSize), strformat);
                    }                 
                }         
            }
        }
        /// <summary>
        /// 設置固定衛星
        /// </summary>
        /// <param name="PRNs"></param>
        public void SetFixedSatellite(int[] PRNs)
        {
            // Appends without removing earlier entries. The PRNs take effect at the next paint and
            // stay until ClearSatellites.
            foreach (int item in PRNs)
            {
                fixedPRN.Add(item);
            }
        }
        /// <summary>
        /// 清除衛星地圖資料
        /// </summary>
        public void ClearSatellites()
        {
            // Unlike SatelliteGraph, also empties fixedPRN. The drawing lists are untouched, so
            // the last picture remains until a Refresh call.
            PRN.Clear();
            Azimuth.Clear();
            Elevation.Clear();
            SNR.Clear();
            SType.Clear();
            fixedPRN.Clear();
        }
        /// <summary>
        /// 添加衛星地圖設備
        /// </summary>
        /// <param name="PRN"></param>
        /// <param name="Azimuth"></param>
        /// <param name="Elevation"></param>
        /// <param name="SNR"></param>
        /// <param name="SType"></param>
        public void AddOneSatellite(int PRN, int Azimuth, int Elevation, int SNR, int SType)
        {
            // Upserts by PRN: a new PRN is appended to all five lists, and a known PRN has its
            // entry overwritten at the same index.
            int index;
            index = this.PRN.IndexOf(PRN);
            if (index < 0)
            {
                this.PRN.Add(PRN);
                this.Azimuth.Add(Azimuth);
                this.Elevation.Add(Elevation);
                this.SNR.Add(SNR);
                this.SType.Add(SType);
            }
            else
            {
                this.PRN[index] = PRN;
                this.Azimuth[index] = Azimuth;
                this.Elevation[index] = Elevation;
                this.SNR[index] = SNR;
                this.SType[index] = SType;            
            }
        }
        /// <summary>
        /// 刷新衛星地圖
        /// </summary>
        public void RefreshSatelliteDrawing()
        {
            // Copies every source entry into the drawing lists and repaints outside the designer.
            drawingPRN.Clear();
            drawingAzimuth.Clear();
            drawingElevation.Clear();
            drawingSNR.Clear();
            drawingSType.Clear();
            for (int i = 0; i < PRN.Count; i++)
            {
                drawingPRN.Add(PRN[i]);
                drawingAzimuth.Add(Azimuth[i]);
                drawingElevation.Add(Elevation[i]);
                drawingSNR.Add(SNR[i]);
                drawingSType.Add(SType[i]);
            }
            if (!this.DesignMode)
                this.Invalidate();
        }
        /// <summary>
        /// 刷新GPS衛星地圖
        /// </summary>
        public void RefreshGPSatelliteDrawing()
        {
            // Copies every source entry whatever its SType, the same way RefreshSatelliteDrawing
            // does.
            drawingPRN.Clear();
            drawingAzimuth.Clear();
            drawingElevation.Clear();
            drawingSNR.Clear();
            drawingSType.Clear();
            for (int i = 0; i < PRN.Count; i++)
            {
                drawingPRN.Add(PRN[i]);
                drawingAzimuth.Add(Azimuth[i]);
                drawingElevation.Add(Elevation[i]);
                drawingSNR.Add(SNR[i]);
                drawingSType.Add(SType[i]);
            }
            if (!this.DesignMode)
                this.Invalidate();
        }
        /// <summary>
        /// 刷新GLONASS衛星地圖
        /// </summary>
        public void RefreshGLSatelliteDrawing()
        {
            // Also copies every source entry regardless of SType and then invalidates.
            drawingPRN.Clear();
            drawingAzimuth.Clear();
            drawingElevation.Clear();
            drawingSNR.Clear();
            drawingSType.Clear();
            for (int i = 0; i < PRN.Count; i++)
            {
                drawingPRN.Add(PRN[i]);
                drawingAzimuth.Add(Azimuth[i]);
                drawingElevation.Add(Elevation[i]);
                drawingSNR.Add(SNR[i]);
                drawingSType.Add(SType[i]);
            }
            if (!this.DesignMode)
                this.Invalidate();
        }

        /// <summary>
        /// 清理項目使用的所有資源
        /// </summary>
        /// <param name="disposing">如果受管資源應該被銷毀 m 返回 true ；否則m 返回 false</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container only on explicit disposal, then lets the PictureBox release
            // its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 組件初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
