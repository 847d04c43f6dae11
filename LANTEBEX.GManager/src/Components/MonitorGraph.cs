/*
 * Draws a scrolling graph of recent values, one vertical line per pixel column. Scale labels for
 * Max, (Max-Min)/2 and Min sit on the right, and the control's Text is drawn as a caption along
 * the bottom. Callers set the scale with SetGraphInfo or SetGraphInfoWithAutoUnitBytes, feed
 * samples through PushLastValue, and refresh the caption with GenerateNormalFormatText.
 * AdjustGraphLayout measures the labels to size the plot area graphrect and runs on each resize
 * and scale change; OnPaint draws with the layout from the latest of these.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace LANTEBEX.GManager.Components
{
    public class MonitorGraph : Control
    {
        /// <summary>
        /// Pixels left between the plot area and the labels to its right and below it.
        /// </summary>
        private const int gap = 5;

        private System.ComponentModel.IContainer components = null;

        private string _unit = "%";
        public string Unit
        {
            set
            {
                _unit = value;
            }
            get
            {
                return _unit;
            }
        }

        private double _min = 0;
        public double Min
        {
            set
            {
                _min = value;
            }
            get
            {
                return _min;
            }
        }

        private double _max = 100.0;
        public double Max
        {
            set
            {
                _max = value;
            }
            get
            {
                return _max;
            }
        }

        private string _title = "Unknown Item:";
        public string Title
        {
            set
            {
                _title = value;
            }
            get
            {
                return _title;
            }
        }

        private Color _barcolor = Color.FromArgb(0x42, 0xcc, 0xcc);
        public Color BarColor
        {
            set
            {
                _barcolor = value;
            }
            get
            {
                return _barcolor;
            }
        }

        /// <summary>
        /// Width of the widest scale label and the label height in pixels, set by
        /// AdjustGraphLayout. strheight also places the label rows and the caption in OnPaint.
        /// </summary>
        private int strwidth;
        private int strheight;
        /// <summary>
        /// Samples in arrival order, oldest first. PushLastValue caps the count at the control's
        /// width in pixels.
        /// </summary>
        private List<double> _values = new List<double>();

        public MonitorGraph()
        {
            InitializeComponent();
            // Double buffering with user painting keeps the full redraw on each Invalidate from
            // flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        #region INTERNAL METHOD
        /// <summary>
        /// Measures the three scale labels in the current font, keeps the widest width and the
        /// height, and shrinks graphrect by those plus gap. Example: a 200x90 control whose widest
        /// label is 30x12 gets a 165x73 plot at the top-left corner.
        /// </summary>
        private void AdjustGraphLayout()
        {
            double max = Max;
            double half = (Max - Min) / 2.0;
            double min = Min;
            // Reading Handle creates the window handle if it does not exist yet.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {

                SizeF sizeMax = g.MeasureString(max.ToString("G4") + Unit, this.Font);
                SizeF sizeHalf = g.MeasureString(half.ToString("G4") + Unit, this.Font);
                SizeF sizeMin = g.MeasureString(min.ToString("G4") + Unit, this.Font);

                this.strheight = (int)sizeMax.Height;
                // Reset before taking the maximum, so a narrower new scale can shrink the label
                // column.
                this.strwidth = 0;
                if (sizeMax.Width > this.strwidth)
                {
                    strwidth = (int)sizeMax.Width;
                }
                if (sizeHalf.Width > this.strwidth)
                {
                    strwidth = (int)sizeHalf.Width;
                }
                if (sizeMin.Width > this.strwidth)
                {
                    strwidth = (int)sizeMin.Width;
                }

                this.graphrect =
                    new Rectangle(0, 0,
                            this.Width - this.strwidth - gap,
                            this.Height - this.strheight - gap);
            }
        }

        private Rectangle graphrect = new Rectangle();
        #endregion

        #region oVERRIDE EVENTS
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.AdjustGraphLayout();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            double max = Max;
            double half = (Max - Min) / 2.0;
            double min = Min;

            // Walks from newest to oldest and draws sample i at column Right - i, so the graph
            // scrolls left as values arrive. It stops once the plot width is used up.
            for (int i = 0; i < _values.Count && i < this.graphrect.Width; i++)
            {
                int idx = _values.Count - 1 - i;
                int col = this.graphrect.Right - i;
                // Scales the value into the plot height, measured up from the bottom. Example:
                // height 73, bottom 73, Min 0, Max 100, value 25 gives 73*25/100 = 18.25,
                // truncated to 18, so row 55.
                int row = this.graphrect.Bottom - (int)(this.graphrect.Height * (_values[idx] - Min) / (Max - Min));
                pe.Graphics.DrawLine(new Pen(this.BarColor),
                        new Point(col, row),
                        new Point(col, this.graphrect.Bottom));
            }

            // Draws a baseline under the plot, a midline at half its height, and a vertical
            // divider between the plot and the labels.
            pe.Graphics.DrawLine(Pens.Black,
                    0, this.graphrect.Bottom + 1,
                    this.graphrect.Right, this.graphrect.Bottom + 1);
            pe.Graphics.DrawLine(Pens.Black,
                    0, this.graphrect.Bottom / 2,
                    this.graphrect.Right, this.graphrect.Bottom / 2);
            pe.Graphics.DrawLine(Pens.Black,
                    this.graphrect.Right + 1, 0,
                    this.graphrect.Right + 1, this.graphrect.Bottom + 1);


            pe.Graphics.DrawString(max.ToString("G4") + Unit,
                    this.Font, Brushes.Black, this.graphrect.Right + 2, 0);
            // The labels sit at the top, centred on the midline, and ending at the baseline,
            // matching the three lines above.
            pe.Graphics.DrawString(half.ToString("G4") + Unit,
                    this.Font, Brushes.Black, this.graphrect.Right + 2,
                    (this.graphrect.Bottom - this.strheight) / 2);
            pe.Graphics.DrawString(min.ToString("G4") + Unit,
                    this.Font, Brushes.Black, this.graphrect.Right + 2,
                    this.graphrect.Bottom - this.strheight);

            // The caption comes from GenerateNormalFormatText or any Text the callers set. It is
            // drawn at the bottom-left, below the plot.
            pe.Graphics.DrawString(this.Text,
                    this.Font, Brushes.Black, 0,
                    this.ClientRectangle.Bottom - this.strheight);
            base.OnPaint(pe);
        }
        #endregion

        /// <summary>
        /// Appends a sample and drops the oldest once the list is longer than the control is wide,
        /// since there are no more columns to show them. Invalidate schedules the repaint.
        /// </summary>
        public void PushLastValue(double value)
        {
            this._values.Add(value);
            if (_values.Count > this.Width)
                _values.RemoveAt(0);
            this.Invalidate();
        }

        /// <summary>
        /// When hasValidValue is true this reads the newest sample, so PushLastValue must have been
        /// called at least once. Otherwise it shows dashes in place of the number. Example: Title
        /// CPU, last sample 42.5 and Unit % give "CPU: 42.5 %".
        /// </summary>
        public void GenerateNormalFormatText(bool hasValidValue)
        {
            if (hasValidValue)
                this.Text = this.Title + ": " + _values[_values.Count - 1].ToString("G4") + " " + this.Unit;
            else
                this.Text = this.Title + ": ---- " + this.Unit; 
        }

        /// <summary>
        /// Writes the fields directly and then redoes the layout, because the label widths depend
        /// on the new numbers and unit. No repaint is requested here.
        /// </summary>
        public void SetGraphInfo(double min, double max, string unit)
        {
            this._min = min;
            this._max = max;
            _unit = unit;
            this.AdjustGraphLayout();
        }

        /// <summary>
        /// Divides max by 1024 until it drops below 1024 and picks the unit from the number of
        /// divisions, up to ZB. Example: 3,145,728 is divided twice to 3 and labelled MB.
        /// </summary>
        public void SetGraphInfoWithAutoUnitBytes(double min, double max)
        {
            if (max < 1024)
                this.SetGraphInfo(min, max, "");
            else if ((max /= 1024) < 1024)
                this.SetGraphInfo(min, max, "KB");
            else if ((max /= 1024) < 1024)
                this.SetGraphInfo(min, max, "MB");
            else if ((max /= 1024) < 1024)
                this.SetGraphInfo(min, max, "GB");
            else if ((max /= 1024) < 1024)
                this.SetGraphInfo(min, max, "TB");
            else if ((max /= 1024) < 1024)
                this.SetGraphInfo(min, max, "PB");
            else if ((max /= 1024) < 1024)
                this.SetGraphInfo(min, max, "EB");
            else
                this.SetGraphInfo(min, max, "ZB");
        }

        /// <summary>
        /// Uses the same stepwise division by 1024 as SetGraphInfoWithAutoUnitBytes but returns
        /// only the scaled number, not the unit. Example: 5,120 returns 5, and 3,145,728 returns 3.
        /// </summary>
        public double AutoFitBytes(double fittingValue)
        {
            double value = fittingValue;
            if (value < 1024)
                return value;
            else if ((value /= 1024) < 1024)
                return value;
            else if ((value /= 1024) < 1024)
                return value;
            else if ((value /= 1024) < 1024)
                return value;
            else if ((value /= 1024) < 1024)
                return value;
            else if ((value /= 1024) < 1024)
                return value;
            else if ((value /= 1024) < 1024)
                return value;
            else
                return value;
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
        /// Sets the default 200x90 size and the Arial font. AdjustGraphLayout measures the label
        /// sizes in this font.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MonitorGraph
            // 
            this.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Size = new System.Drawing.Size(200, 90);
            this.ResumeLayout(false);
        }
    }
}
