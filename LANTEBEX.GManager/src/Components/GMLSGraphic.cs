/*
 * Draws a vertical bar chart of integer values scaled against a maximum, one bar per value across
 * the padded client area. Setting Values, ValueMax or BarColor repaints the control through
 * Invalidate. In the designer, a fixed sample series is drawn in place of Values.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LANTEBEX.GManager.Components {
    public partial class GMLSGraphic : UserControl {

        int _value_max = 255;
        Color _bar_color = Color.Green;
        /// <summary>
        /// At runtime, a null or empty array means nothing is drawn.
        /// </summary>
        int[] _values = null;

        public int[] Values {
            get { return _values; }
            set {
                _values = value;
                Invalidate();
            }
        }

        public int ValueMax {
            get { return _value_max; }
            set {
                _value_max = value;
                Invalidate();
            }
        }

        public Color BarColor {
            get { return _bar_color; }
            set {
                _bar_color = value;
                Invalidate();
            }
        }

        public GMLSGraphic() {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
        }

        protected override void OnPaint( PaintEventArgs e ) {
            // Drawing area is the client size minus Padding on each side.
            var r = new RectangleF( Padding.Left, Padding.Top,
                Width - Padding.Left - Padding.Right, Height - Padding.Top - Padding.Bottom );

            if ( DesignMode ) {
                int[] bits = { 8,10,11,13,16,20,25,31,39,48,58,69,82,96,112,129,147,167,189,212,255 };

                float dx = r.Width / bits.Length;

                using ( Pen p = new Pen( BarColor, dx - 2 ) ) {
                    for ( int i = 0; i < bits.Length; i++ ) {
                        e.Graphics.DrawLine( p, r.Left + dx * i + dx / 2, r.Bottom,
                            r.Left + dx * i + dx / 2, r.Top+( ValueMax - bits[i] ) * r.Height/ValueMax );
                    }
                }
            } else {
                if ( Values == null || Values.Length == 0 )
                    return;

                // Each value gets an equal slot, and the pen is 2 px narrower to leave a gap; for
                // example, a width of 200 with 20 values gives dx=10, an 8 px pen, and bar i
                // centred at r.Left+10i+5.
                float dx = r.Width / Values.Length;

                using ( Pen p = new Pen( BarColor, dx - 2 ) ) {

                    for ( int i = 0; i < Values.Length; i++ ) {
                        // Bars grow up from the bottom, so a value equal to ValueMax reaches r.Top
                        // and a value of 0 has zero length.
                        e.Graphics.DrawLine( p, r.Left + dx * i + dx / 2, r.Bottom,
                        r.Left + dx * i + dx / 2, r.Top + ( ValueMax - Values[i] ) * r.Height / ValueMax );
                    }
                }

            }


            base.OnPaint( e );
        }

    }
}
