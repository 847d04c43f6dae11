/*
 * Skins a WinForms tab strip by taking over its painting. The constructor turns on user painting
 * and double buffering. The background pass fills light grey and then draws a backdrop image at
 * the origin. The paint pass walks every tab header, drawing image pieces and then centred caption
 * text. The selected tab gets cap and middle images plus its own font and colour; the other tabs
 * get a separator image and the unselected font and colour. Property setters only store values, so
 * a change shows on the next repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANTEBEX.GManager.Components
{
    [System.Drawing.ToolboxBitmap(typeof(TabControl))]
    public class GMTabControl : TabControl
    {
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;

        private Color _SelectedFontColor = Color.Black;
        public Color SelectedFontColor
        {
            get { return _SelectedFontColor; }
            set { _SelectedFontColor = value; }
        }

        private Color _UnselectFontColor = Color.White;
        public Color UnselectFontColor
        {
            get { return _UnselectFontColor; }
            set { _UnselectFontColor = value; }
        }
        private Font _SelectedTabFont = new Font("Arial", 13, FontStyle.Bold, GraphicsUnit.Pixel);
        public Font SelectedTabFont
        {
            get { return _SelectedTabFont; }
            set { _SelectedTabFont = value; }
        }

        private Font _UnselectTabFont = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
        public Font UnselectTabFont
        {
            get { return _UnselectTabFont; }
            set { _UnselectTabFont = value; }
        }

        /// <summary>
        /// One shared format, centred both ways in the constructor, reused for every caption.
        /// </summary>
        private StringFormat MyStringFormat = new StringFormat();

        public GMTabControl()
        {
            InitializeComponent();
            // UserPaint routes drawing through the overrides below. AllPaintingInWmPaint keeps
            // background and foreground in one paint pass. Double buffering stops tile-by-tile
            // flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            MyStringFormat.Alignment = StringAlignment.Center;
            MyStringFormat.LineAlignment = StringAlignment.Center;
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);

            // Area the backdrop image does not cover stays grey.
            pevent.Graphics.Clear(Color.FromArgb(240, 240, 240));
            pevent.Graphics.DrawImage(Properties.Resources.tab_BG, 0, 0, Properties.Resources.tab_BG.Width, Properties.Resources.tab_BG.Height);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            for (int i = 0; i < this.TabCount; i++)
            {
                // Shifts each header rectangle 2 px up and left without resizing it, so
                // (2,2,80,24) becomes (0,0,80,24).
                Rectangle ClipRect = GetTabRect(i);
                ClipRect.X -= 2;
                ClipRect.Y -= 2;

                PaintTabBackground(pe, i, ClipRect);
                PaintTabText(pe, i, ClipRect);
            }

            // Raised after the custom drawing, so Paint event handlers draw over the tabs.
            base.OnPaint(pe);
        }

        protected void PaintTabBackground(PaintEventArgs pe, int index, Rectangle clipRect)
        {
            // Selected tab: left cap, tiled middle, right cap, all bottom-aligned.
            if (index == this.SelectedIndex)
            {
                pe.Graphics.DrawImage(Properties.Resources.tab_left,
                                    clipRect.Left, clipRect.Top + (clipRect.Height - Properties.Resources.tab_left.Height),
                                    Properties.Resources.tab_left.Width, Properties.Resources.tab_left.Height);

                // With Left 0, Width 80, caps 5 wide and middle 10 wide, tiles start at 5, 15, ...
                // 65. Any tile that overruns is partly covered by the right cap drawn afterwards.
                for (int i = clipRect.Left + Properties.Resources.tab_left.Width;
                        i < clipRect.Left + clipRect.Width - Properties.Resources.tab_right.Width;
                        i += Properties.Resources.tab_middle.Width)
                {
                    pe.Graphics.DrawImage(Properties.Resources.tab_middle,
                                        i, clipRect.Top + (clipRect.Height - Properties.Resources.tab_middle.Height),
                                        Properties.Resources.tab_middle.Width, Properties.Resources.tab_middle.Height);
                }
                pe.Graphics.DrawImage(Properties.Resources.tab_right,
                                    clipRect.Left + clipRect.Width - Properties.Resources.tab_right.Width,
                                    clipRect.Top + (clipRect.Height - Properties.Resources.tab_right.Height),
                                    Properties.Resources.tab_right.Width, Properties.Resources.tab_right.Height);
            }
            else
            {
                // Unselected tabs get only a separator, flush with the rectangle's right and
                // bottom edges.
                pe.Graphics.DrawImage(Properties.Resources.separate,
                                    clipRect.Left + (clipRect.Width - Properties.Resources.separate.Width),
                                    clipRect.Top + (clipRect.Height - Properties.Resources.separate.Height),
                                    Properties.Resources.separate.Width, Properties.Resources.separate.Height);
            }
        }

        protected void PaintTabText(PaintEventArgs pe, int index, Rectangle clipRect)
        {
            // Moves the text down by twice Padding.Y but keeps the bottom edge. With Y=0, H=24 and
            // Padding.Y=3, this gives Y=6, H=18.
            clipRect.Y = clipRect.Y + this.Padding.Y * 2;
            clipRect.Height = clipRect.Height - this.Padding.Y * 2;

            if (this.SelectedIndex == index)
            {
                pe.Graphics.DrawString(TabPages[index].Text, _SelectedTabFont, new SolidBrush(_SelectedFontColor), clipRect, MyStringFormat);
            }
            else
            {
                pe.Graphics.DrawString(TabPages[index].Text, _UnselectTabFont, new SolidBrush(_UnselectFontColor), clipRect, MyStringFormat);
            }
        }

        /// <summary>
        /// Disposes the container only on an explicit Dispose, not from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
