/*
 * Draws a group box by hand: a rounded border, an optional straight separator line and a title on
 * a filled background. OnPaint runs the three painters in order, so the title's background
 * rectangle is laid over the border's top edge. Sizes kept in the fields are in 96-DPI units and
 * are scaled by the screen DPI at each paint, either from the paint Graphics or from GetDpiFactor.
 * Every property setter invalidates the control so a change is repainted.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LANTEBEX.GManager.Components
{
	[ToolboxBitmap(typeof(System.Windows.Forms.GroupBox))]
	public class GMGroupBox : System.Windows.Forms.GroupBox
	{
        #region Propriétés

        /// <summary>
        /// Corner radius in 96-DPI units; the arc bounding box is twice this, then scaled by DPI.
        /// </summary>
        private int _RoundCorner = 10;
        /// <summary>
        /// Offset of the separator from the left edge (vertical) or top edge (horizontal), in
        /// 96-DPI units.
        /// </summary>
        private int _SeparatorPosition;
        private bool _SeparatorEnabled;
        /// <summary>
        /// Defaults to Vertical, the enum's first value.
        /// </summary>
        private SeparatorOrientationMgr _SeparatorOrientation;
        private Font _TitleFont = new Font("Arial" , 9 , FontStyle.Bold, GraphicsUnit.Point);
        private Color _TitleColor = Color.Gray;
        private Color _BorderColor = Color.Gray;

        public int SeparatorPosition
        {
            get { return _SeparatorPosition; }
            set { _SeparatorPosition = value; this.Invalidate(); }
        }

        public bool SeparatorEnabled
        {
            get { return _SeparatorEnabled; }
            set { _SeparatorEnabled = value; this.Invalidate(); }
        }

        public SeparatorOrientationMgr SeparatorOrientation
        {
            get { return _SeparatorOrientation; }
            set { _SeparatorOrientation = value; this.Invalidate(); }
        }

        public int RoundCorner
        {
            get { return _RoundCorner; }
            set { _RoundCorner = value; this.Invalidate(); }
        }

        public Font TitleFont
        {
            get { return _TitleFont; }
            set { _TitleFont = value; this.Invalidate(); }
        }

        public Color TitleColor
        {
            get { return _TitleColor; }
            set { _TitleColor = value; this.Invalidate(); }
        }

        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; this.Invalidate(); }
        }

        #endregion


		System.ComponentModel.Container components = null;
        public GMGroupBox()
		{
			InitializeComponent();

            // UserPaint hands all drawing to OnPaint; the two buffering flags paint in one
            // WM_PAINT pass to an off-screen buffer, which avoids flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

        protected override void OnPaint(PaintEventArgs pe)
        {
            PaintBorder(pe);
            PaintSeparator(pe);
            PaintGroupTitle(pe);
        }

        protected void PaintBorder(PaintEventArgs pe)
        {
            pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            GraphicsPath p = new GraphicsPath();

            // Average of horizontal and vertical DPI over 96; at 144 DPI this is 1.5, so a
            // RoundCorner of 10 gives 30-pixel arcs.
            float screenDpiRatio = (pe.Graphics.DpiX + pe.Graphics.DpiY) / 2f / 96f;

            // Text height in pixels from the control's Font size, converted from points when
            // TitleFont's unit is Point: 9 pt at 96 DPI gives 12, so the border's top edge sits at
            // 6, halfway down the title.
            float titleHeight = (int)(TitleFont.Unit == GraphicsUnit.Point ? this.Font.Size * pe.Graphics.DpiY / 72f : this.Font.Size);

            int arc1Width = (int)(RoundCorner * 2 * screenDpiRatio);
            int arc1Height = (int)(RoundCorner * 2 * screenDpiRatio);
            int arc1X = 0;
            // Right and bottom arcs are offset by one extra pixel so the 1-pixel pen stays inside
            // the client area.
            int arc2X = this.Width - (arc1Width + 1);
            int arc2Y = (int)(titleHeight / 2f);
            int arc3Y = this.Height - (arc1Height + 1);

            // Arcs run clockwise from top-left (180°) to bottom-left (90°); CloseAllFigures joins
            // them with the straight edges.
            p.AddArc(arc1X, arc2Y, arc1Width, arc1Height, 180, 90);
            p.AddArc(arc2X, arc2Y, arc1Width, arc1Height, 270, 90);
            p.AddArc(arc2X, arc3Y, arc1Width, arc1Height, 360, 90);
            p.AddArc(arc1X, arc3Y, arc1Width, arc1Height, 90, 90);

            p.CloseAllFigures();

            pe.Graphics.DrawPath(new Pen(BorderColor, 1), p);
        }

        protected void PaintGroupTitle(PaintEventArgs pe)
        {
            SizeF stringSize = pe.Graphics.MeasureString(this.Text, TitleFont);

            // The title starts after the scaled corner radius; the BackColor rectangle, six pixels
            // wider than the text, hides the border line behind the title, and the text is drawn
            // three units further right.
            PointF dpifactor = GetDpiFactor();
            

            //Background Title rectangle
            pe.Graphics.FillRectangle(new SolidBrush(this.BackColor), new RectangleF((int)(RoundCorner * dpifactor.X), 0, stringSize.Width + 6, stringSize.Height));

            //Title
            pe.Graphics.DrawString(this.Text, TitleFont, new SolidBrush(TitleColor), new PointF((int)((RoundCorner + 3) * dpifactor.X), 0.0F));
        }

        protected virtual void PaintSeparator(PaintEventArgs pe)
        {
            if (!SeparatorEnabled)
                return;

            PointF dpifactor = GetDpiFactor();


            if (SeparatorOrientation == SeparatorOrientationMgr.Vertical)
            {
                // The vertical line starts below the top padding plus the text height, so it does
                // not cross the title, and ends one pixel above the bottom padding.
                var textsize = this.Font.Unit == GraphicsUnit.Point ? this.Font.Size * pe.Graphics.DpiY / 72f : this.Font.Size;

                int top = this.Padding.Top + (int) textsize;
                int bottom = this.Height - (this.Padding.Bottom + 1);


                pe.Graphics.DrawLine(new Pen(BorderColor, 1), new Point((int)(SeparatorPosition * dpifactor.X), top), new Point((int)(SeparatorPosition*dpifactor.X), bottom));
            }
            else
            {
                // The horizontal line spans between the left and right padding; its y is
                // SeparatorPosition scaled by vertical DPI.
                int left = this.Padding.Left;
                int right = this.Width - (this.Padding.Right + 1);


                pe.Graphics.DrawLine(new Pen(BorderColor, 1), new Point(left , (int)(SeparatorPosition * dpifactor.Y)), new Point(right , (int)(SeparatorPosition * dpifactor.Y)));
            }
        }

        private PointF GetDpiFactor()
        {
            float dpiRatioX = 0, dpiRatioY = 0;
            float normalDpi = 96.0f;

            // A separate Graphics is created just to read DPI and is disposed in finally; at 120
            // DPI the factor is 1.25.
            Graphics grp = this.CreateGraphics();
            try
            {
                dpiRatioX = grp.DpiX;
                dpiRatioY = grp.DpiY;

            }
            finally
            {
                grp.Dispose();
            }

            return new PointF(dpiRatioX / normalDpi, dpiRatioY / normalDpi);
        }
   
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components is created in InitializeComponent and is disposed only when disposing
				// is true.
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur de composants
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

        #region enum
        public enum SeparatorOrientationMgr
        {
            Vertical,
            Horizontal
        }
        #endregion
	}
}
