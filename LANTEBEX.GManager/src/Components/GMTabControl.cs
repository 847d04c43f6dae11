/*
 * Draws a tab strip from bitmap resources in place of the stock tab look. At construction the
 * control reads the screen DPI once and scales the sizes of five images, which the paint overrides
 * then use as fixed offsets. OnPaintBackground fills the area and draws the background image.
 * OnPaint draws, for each tab, either the three-piece selected shape or a separator, then the
 * caption in the selected or unselected font and colour. WndProc turns message 276 into HScroll
 * events with a repaint, and selecting a tab also repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LANTEBEX.GManager.Components
{
    [ToolboxBitmap(typeof(TabControl))]
    public partial class GMTabControl : TabControl
    {

        #region Variable

        /// <summary>
        /// The colours and fonts are only read during painting, and setting them does not
        /// invalidate the control, so a change shows at the next repaint.
        /// </summary>
        public Color SelectedFontColor
        {
            get
            {
                return _SelectedFontColor;
            }
            set
            {
                _SelectedFontColor = value;
            }
        }
        public Color UnselectFontColor
        {
            get
            {
                return _UnselectFontColor;
            }
            set
            {
                _UnselectFontColor = value;
            }
        }

        public Font SelectedTabFont
        {
            get
            {
                return _SelectedTabFont;
            }
            set
            {
                _SelectedTabFont = value;
            }
        }

        public Font UnselectTabFont
        {
            get
            {
                return _UnselectTabFont;
            }
            set
            {
                _UnselectTabFont = value;
            }
        }

        Color _SelectedFontColor = Color.Black;
        Color _UnselectFontColor = Color.White;

        /// <summary>
        /// The selected font is larger and bold, which marks the active tab along with the selected
        /// colour.
        /// </summary>
        Font _SelectedTabFont = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
        Font _UnselectTabFont = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point);

        /// <summary>
        /// These hold the DPI-scaled sizes of the right, left, middle, separator and background
        /// images. They are filled once by LoadCustomDrawingResources.
        /// </summary>
        SizeF _tr;
        SizeF _tl;
        SizeF _tm;
        SizeF _tsp;
        SizeF _tbg;

        StringFormat MyStringFormat = new StringFormat();

        PointF _dpiFactor = new PointF(1.0F, 1.0F);

        /// <summary>
        /// This is the scroll position from the last EndScroll event. It is passed as the old value
        /// of every later scroll event.
        /// </summary>
        int _oldValue;

        #endregion

        #region Constructor

        public GMTabControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // This runs before the paint styles are set and fixes the image sizes for the DPI seen
            // now. The sizes are not recomputed if the DPI changes later.
            LoadCustomDrawingResources();

            // Add any initialization after the InitializeComponent() call
            this.SetStyle(ControlStyles.UserPaint, true);
            // UserPaint together with AllPaintingInWmPaint routes all drawing through the
            // overrides below, and double buffering avoids flicker when tabs repaint on scroll or
            // selection.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            MyStringFormat.Alignment = StringAlignment.Center;
            MyStringFormat.LineAlignment = StringAlignment.Center;
        }

        #endregion

        #region Dpi

        PointF GetDpi()
        {
            float dpiX = 0.0F;
            float dpiY = 0.0F;
            // A temporary Graphics gives the device DPI. The finally block disposes it even if
            // reading the DPI throws.
            Graphics g = this.CreateGraphics();
            try
            {
                dpiX = g.DpiX;
                dpiY = g.DpiY;
            }
            finally
            {
                g.Dispose();
            }
            PointF p = new PointF(dpiX, dpiY);
            return p;
        }

        /// <summary>
        /// The factor is the DPI relative to 96. At 144 DPI it is 1.5, so a 10-pixel-wide image is
        /// drawn 15 pixels wide.
        /// </summary>
        PointF GetDpiFactor()
        {
            float baseDpi = 96.0F;
            PointF dpi = GetDpi();
            return new PointF(dpi.X / baseDpi, dpi.Y / baseDpi);
        }

        #endregion

        #region Paint Overrides

        private void LoadCustomDrawingResources()
        {
            _dpiFactor = GetDpiFactor();
            _tl = new SizeF(Properties.Resources.tab_left.Width * _dpiFactor.X,
                Properties.Resources.tab_left.Height * _dpiFactor.Y);
            _tr = new SizeF(Properties.Resources.tab_right.Width * _dpiFactor.X,
                Properties.Resources.tab_right.Height * _dpiFactor.Y);
            _tm = new SizeF(Properties.Resources.tab_middle.Width * _dpiFactor.X,
                Properties.Resources.tab_middle.Height * _dpiFactor.Y);
            _tbg = new SizeF(Properties.Resources.tab_BG.Width * _dpiFactor.X,
                Properties.Resources.tab_BG.Height * _dpiFactor.Y);
            _tsp = new SizeF(Properties.Resources.separate.Width * _dpiFactor.X,
                Properties.Resources.separate.Height * _dpiFactor.Y);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);            
            
            // The area is cleared to a light grey first, so any part the background image does not
            // cover has a plain fill.
            pevent.Graphics.Clear(Color.FromArgb(240, 240, 240));
            // draw background
            pevent.Graphics.DrawImage(Properties.Resources.tab_BG,
                0.0F, 0.0F, 
                _tbg.Width, _tbg.Height);
        }


        protected override void OnPaint(PaintEventArgs pe)
        {
            // Nearest-neighbour sampling with half-pixel offset keeps scaled tab images sharp
            // instead of blurring their edges.
            pe.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            pe.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            for (int i = 0; i < this.TabCount; i++)
            {
                Rectangle tabRect = this.GetTabRect(i);
                // Tabs whose rectangle starts at a negative x are not drawn.
                if (tabRect.Left >= 0)
                {
                    PaintTabBackground(pe, i, tabRect);
                    PaintTabText(pe, i, tabRect);
                }
            }
            // Continue the regular OnPaint
            base.OnPaint(pe);

        }

        protected void PaintTabBackground(PaintEventArgs pe, int index, Rectangle clipRect)
        {            
            // Every piece is bottom-aligned by offsetting the top by the tab height minus the
            // image height.
            if (index == this.SelectedIndex)
            {
                pe.Graphics.DrawImage(Properties.Resources.tab_left,
                    clipRect.Left,
                    clipRect.Top + (clipRect.Height - _tl.Height),
                    _tl.Width,
                     _tl.Height);
                
                // The middle piece starts one pixel inside the left piece and is one pixel wider,
                // so no gap shows. For a 100-wide tab with 8-wide ends, it starts at left+7 and is
                // 85 wide, ending at left+92, where the right piece begins.
                pe.Graphics.DrawImage(Properties.Resources.tab_middle,
                    clipRect.Left + _tl.Width - 1,
                    clipRect.Top + (clipRect.Height - _tm.Height),
                    clipRect.Width - _tl.Width - _tr.Width + 1,
                    _tm.Height);

                pe.Graphics.DrawImage(Properties.Resources.tab_right,
                    clipRect.Left + (clipRect.Width - _tr.Width),
                    clipRect.Top + (clipRect.Height - _tr.Height),
                    _tr.Width,
                    _tr.Height); 
            }
            else
            {
                // An unselected tab gets only a separator at its right edge.
                pe.Graphics.DrawImage(Properties.Resources.separate,
                    clipRect.Left + (clipRect.Width - _tsp.Width),
                    clipRect.Top + (clipRect.Height - _tsp.Height),
                    _tsp.Width,
                    _tsp.Height); 
            }
        }

        protected void PaintTabText(PaintEventArgs pe, int index, Rectangle clipRect)
        {
            // The text rectangle is moved down by twice the vertical padding and shrunk by the
            // same amount. With Padding.Y of 3, it starts 6 pixels lower and is 6 pixels shorter.
            // The centred string format then centres the caption within that smaller area.
            clipRect.Y = clipRect.Y + (this.Padding.Y * 2);
            clipRect.Height = clipRect.Height - (this.Padding.Y * 2);
            if (this.SelectedIndex == index)
            {
                pe.Graphics.DrawString(TabPages[index].Text,
                                       _SelectedTabFont,
                                       new SolidBrush(this._SelectedFontColor),
                                       clipRect,
                                       MyStringFormat);
            }
            else
            {

                pe.Graphics.DrawString(TabPages[index].Text,
                                       _UnselectTabFont,
                                       new SolidBrush(this._UnselectFontColor),
                                       clipRect,
                                       MyStringFormat);
            }

        }

        #endregion

        #region Message Handler

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // When message 276 arrives, the code treats it as a horizontal scroll. The low word of
            // WParam becomes the scroll type and the high word becomes the new position.
            if (m.Msg == 276)
            {
                this.OnHScroll(new ScrollEventArgs(
                    (ScrollEventType)this.LoWord(m.WParam),
                    _oldValue,
                    this.HiWord(m.WParam),
                    ScrollOrientation.HorizontalScroll
                    )
                );
            }
        }

        /// <summary>
        /// For a WParam of 327684, the low word is 4 and the high word is 5.
        /// </summary>
        private int LoWord(IntPtr dword)
        {
            return (int)dword & 65535;
        }

        private int HiWord(IntPtr dword)
        {
            return Convert.ToInt32((dword.ToInt64() >> 16) & 65535);
        }

        #endregion        

        #region Events

        public ScrollEventHandler HScroll;

        protected void OnHScroll(ScrollEventArgs se)
        {
            // The control repaints on every scroll step, so the custom-drawn tabs follow the
            // strip's new position.
            this.Invalidate();
            if (HScroll != null)
            {
                HScroll(this, se);
            }
            // The stored old value advances only on EndScroll. Events in between report the
            // position from the previous scroll end.
            if (se.Type == ScrollEventType.EndScroll)
            {
                _oldValue = se.NewValue;
            }
        }

        /// <summary>
        /// Changing the selection repaints the whole control, so the previous and new tabs swap
        /// their shape, font and colour.
        /// </summary>
        protected override void OnSelected(TabControlEventArgs e)
        {
            base.OnSelected(e);
            this.Invalidate();
        }

        #endregion
    }
}
