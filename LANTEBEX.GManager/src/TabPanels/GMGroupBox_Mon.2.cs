/*
 * Draws a group box that can show up to four parallel separator lines, splitting its area into
 * side-by-side or stacked sections. The first line's position comes from the inherited
 * SeparatorPosition and the other three from the properties declared here. PaintSeparator draws
 * all four in the border color when separators are enabled, and the inherited orientation decides
 * whether they are vertical or horizontal.
 */
#region
using System.Drawing;
using System.Windows.Forms;
using LANTEBEX.GManager.Components;
#endregion
namespace LANTEBEX.GManager.TabPanels {

	#region Class_GMGroupBox

	/// <summary>
	/// This control extends from the GMGroupBox control to introduce up to four
	/// Line Separators so that the Control can be grouped into several Panels.
	/// </summary>
	internal class GMGroupBox_Mon : GMGroupBox {

		#region Fields
		/// <summary>
		/// Offsets in pixels from the left edge (vertical orientation) or the top edge (horizontal
		/// orientation); the default of 0 puts that line on the edge itself.
		/// </summary>
		int _SeparatorPosition2 = 0;
		int _SeparatorPosition3 = 0;
		int _SeparatorPosition4 = 0;
		#endregion
		#region Properties
		/// <summary>
		/// The setters only store the value and trigger no repaint, so a new position shows when
		/// the control is next painted.
		/// </summary>
		public int SeparatorPosition2 { get { return _SeparatorPosition2; } set { _SeparatorPosition2 = value; } }
		public int SeparatorPosition3 { get { return _SeparatorPosition3; } set { _SeparatorPosition3 = value; } }
		public int SeparatorPosition4 { get { return _SeparatorPosition4; } set { _SeparatorPosition4 = value; } }
		#endregion
	
		#region Protected_Virtual_Methods
		/// <summary>
		/// Every line is drawn with its own new Pen in BorderColor. All four share the same color
		/// and span and differ only in position.
		/// </summary>
		protected override void PaintSeparator(PaintEventArgs pe) {
			 // With separators disabled nothing is drawn, whatever the four positions hold.
			 if (! this.SeparatorEnabled) { return; }
			 // Vertical lines run from Padding.Top plus the font size truncated to an int, down to
			 // one pixel above the bottom padding. For example, Padding.Top 3, font size 8.25,
			 // Height 100 and Padding.Bottom 3 give y from 11 to 96. Horizontal lines span x from
			 // Padding.Left to Width minus Padding.Right minus 1.
			 if (this.SeparatorOrientation == GMSeparatorOrientation.Vertical) {
                // --------------------------
                pe.Graphics.DrawLine(new Pen(BorderColor),
                    new Point(SeparatorPosition, (this.Padding.Top + (int)this.Font.Size)),
                    new Point(SeparatorPosition, (this.Height - (this.Padding.Bottom + 1))));				// Vertical Line
                // --------------------------
                pe.Graphics.DrawLine(new Pen(BorderColor),
                    new Point(SeparatorPosition2, (this.Padding.Top + (int)this.Font.Size)),
                    new Point(SeparatorPosition2, (this.Height - (this.Padding.Bottom + 1))));              // Vertical Line
                // --------------------------
                pe.Graphics.DrawLine(new Pen(BorderColor),
                    new Point(SeparatorPosition3, (this.Padding.Top + (int)this.Font.Size)),
                    new Point(SeparatorPosition3, (this.Height - (this.Padding.Bottom + 1))));              // Vertical Line
                // --------------------------
                pe.Graphics.DrawLine(new Pen(BorderColor),
                    new Point(SeparatorPosition4, (this.Padding.Top + (int)this.Font.Size)),
                    new Point(SeparatorPosition4, (this.Height - (this.Padding.Bottom + 1))));              // Vertical Line
            } else {
                // --------------------------
				pe.Graphics.DrawLine(new Pen(BorderColor), 
                    new Point(this.Padding.Left, SeparatorPosition),
					new Point((this.Width - (this.Padding.Right + 1)), SeparatorPosition));					// Horizontal Line
                // --------------------------
                pe.Graphics.DrawLine(new Pen(BorderColor),
                    new Point(this.Padding.Left, SeparatorPosition2),
                    new Point((this.Width - (this.Padding.Right + 1)), SeparatorPosition2));                    // Horizontal Line
                // --------------------------
                pe.Graphics.DrawLine(new Pen(BorderColor),
                    new Point(this.Padding.Left, SeparatorPosition3),
                    new Point((this.Width - (this.Padding.Right + 1)), SeparatorPosition3));                    // Horizontal Line
                // --------------------------
                pe.Graphics.DrawLine(new Pen(BorderColor),
                    new Point(this.Padding.Left, SeparatorPosition4),
                    new Point((this.Width - (this.Padding.Right + 1)), SeparatorPosition4));                    // Horizontal Line
            }
		}
		#endregion
	}
	#endregion
}
