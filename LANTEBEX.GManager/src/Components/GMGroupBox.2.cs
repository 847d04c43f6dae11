/*
 * Draws a group box entirely by hand: a rounded border, an optional straight separator line and
 * the title text. Each appearance property repaints the control when it changes. OnPaint runs the
 * three painters in a fixed order, border first and title last, so the title's background fill
 * covers the part of the border that runs behind the text. The border's top edge sits half the
 * control font's size below the top. The title is drawn at y 0 with its own font, so the text
 * straddles the line.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LANTEBEX.GManager.Components
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.GroupBox))]
    public class GMGroupBox : GroupBox
    {
        #region Private field
        /// <summary>
        /// Corner radius in pixels; each corner arc is drawn inside a square twice this size.
        /// </summary>
        int _RoundCorner = 10;
        /// <summary>
        /// X coordinate of the line when it is vertical, Y coordinate when it is horizontal, in
        /// client pixels.
        /// </summary>
        int _SeparatorPosition;
        /// <summary>
        /// Off by default, so no separator is drawn until this is set.
        /// </summary>
        bool _SeparatorEnabled;
        /// <summary>
        /// Defaults to Vertical, the enum's first member.
        /// </summary>
        SeparatorOrientationMgr _SeparatorOrientation;
        Font _TitleFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
        Color _TitleColor = Color.Gray;
        Color _BorderColor = Color.Gray;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Public property
        /// <summary>
        /// Each property setter here stores the value with no range check and calls Invalidate, so
        /// the change shows on the next paint.
        /// </summary>
        public int SeparatorPosition
        {
            get { return _SeparatorPosition; }
            set
            {
                _SeparatorPosition = value;
                this.Invalidate();
            }
        }

        public bool SeparatorEnabled
        {
            get { return _SeparatorEnabled; }
            set
            {
                _SeparatorEnabled = value;
                this.Invalidate();
            }
        }

        public SeparatorOrientationMgr SeparatorOrientation
        {
            get { return _SeparatorOrientation; }
            set
            {
                _SeparatorOrientation = value;
                this.Invalidate();
            }
        }
        
        public int RoundCorner
        {
            get { return _RoundCorner; }
            set
            {
                _RoundCorner = value;
                this.Invalidate();
            }
        }

        public Font TitleFont
        {
            get { return _TitleFont; }
            set
            {
                _TitleFont = value;
                this.Invalidate();
            }
        }

        public Color TitleColor
        {
            get { return _TitleColor; }
            set
            {
                _TitleColor = value;
                this.Invalidate();
            }
        }

        public Color BorderColor
        {
            get { return _BorderColor; }
            set
            {
                _BorderColor = value;
                this.Invalidate();
            }
        }
        #endregion

        #region Public enum
        public enum SeparatorOrientationMgr
        {
            Vertical,
            Horizontal
        }
        #endregion

        #region Initial and deep constructor
        public GMGroupBox()
        {
            InitializeComponent();

            // UserPaint hands all drawing to OnPaint, and with AllPaintingInWmPaint and double
            // buffering the whole frame is composed off-screen in one pass.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true); // Reduce flicker
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
        #endregion

        #region Override function
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Order matters: the title must come after the border so that its filled background
            // erases the border segment under the text.
            PaintBorder(pe);
            PaintSeparator(pe);
            PaintGroupTitle(pe);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private function
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Builds one closed path from four quarter arcs, and CloseAllFigures joins them with
        /// straight edges. With RoundCorner 10 and Width 200, each arc box is 20 wide and the right
        /// arcs start at x 179, reaching x 199, the last pixel column.
        /// </summary>
        protected void PaintBorder(PaintEventArgs pe)
        {
            pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath Path = new GraphicsPath();

            int InnerDyWidth = RoundCorner * 2;
            int InnerDyHeight = RoundCorner * 2;
            int Left = 0;
            int Right = this.Width - (InnerDyWidth + 1);
            // Uses the control's Font, not TitleFont, so a size 12 font puts the top edge at y 6.
            int Top = ((int)this.Font.Size / 2);
            int Bottom = this.Height - (InnerDyHeight + 1);

            //1 -----
            //|     |
            //-------
            Path.AddArc(Left, Top, InnerDyWidth, InnerDyHeight, 180, 90);

            //----- 1
            //|     |
            //-------
            Path.AddArc(Right, Top, InnerDyWidth, InnerDyHeight, 270, 90);

            //-------
            //|     |
            //----- 1
            Path.AddArc(Right, Bottom, InnerDyWidth, InnerDyHeight, 360, 90);

            //-------
            //|     |
            //1 -----
            Path.AddArc(Left, Bottom, InnerDyWidth, InnerDyHeight, 90, 90);

            Path.CloseAllFigures();

            pe.Graphics.DrawPath(new Pen(BorderColor), Path);
        }

        protected void PaintGroupTitle(PaintEventArgs pe)
        {
            // The fill starts at x RoundCorner, just past the top-left arc, and is 6 pixels wider
            // than the text, which is drawn 3 pixels in. With RoundCorner 10 and a 50 pixel title,
            // the box spans x 10 to 66 and the text starts at 13.
            SizeF TextSize = pe.Graphics.MeasureString(this.Text, TitleFont);

            // Erase crossing background
            pe.Graphics.FillRectangle(new SolidBrush(this.BackColor),
                                        new RectangleF(RoundCorner,
                                                        0,
                                                        TextSize.Width + 6,
                                                        TextSize.Height)
                                        );

            pe.Graphics.DrawString(this.Text,
                                    TitleFont,
                                    new SolidBrush(TitleColor),
                                    new PointF(RoundCorner + 3, 0)
                                    );
        }

        /// <summary>
        /// Does nothing unless SeparatorEnabled is set. A vertical line runs at x SeparatorPosition
        /// from Padding.Top plus the control font size down to one pixel above the bottom padding.
        /// A horizontal line runs at y SeparatorPosition from the left padding to one pixel inside
        /// the right padding. The method is virtual so a subclass can draw its own.
        /// </summary>
        protected virtual void PaintSeparator(PaintEventArgs pe)
        {
            if (SeparatorEnabled == false)
                return;

            if (SeparatorOrientation == SeparatorOrientationMgr.Vertical)
                pe.Graphics.DrawLine(new Pen(BorderColor),
                                new Point(SeparatorPosition, this.Padding.Top + (int)this.Font.Size),
                                new Point(SeparatorPosition, this.Height - (1 + this.Padding.Bottom))
                                );
            else
                pe.Graphics.DrawLine(new Pen(BorderColor),
                                new Point(this.Padding.Left, SeparatorPosition),
                                new Point(this.Width - (1 + this.Padding.Right), SeparatorPosition)
                                );
        }
        #endregion
    }
}
