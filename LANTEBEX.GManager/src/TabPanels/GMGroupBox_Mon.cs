using System.Windows.Forms;
using System.Drawing;

namespace LANTEBEX.GManager.TabPanels
{
	/// <summary>
	/// Бокс с блоком контролов мониторинга. Рисует!
	/// </summary>
	internal class GMGroupBox_Mon : LANTEBEX.GManager.Components.GMGroupBox
	{
		/// <summary>
		/// Positions are in 96 DPI pixels and are scaled when painted, not when set.
		/// </summary>
		private int _SeparatorPosition2;
		private int _SeparatorPosition3;
		private int _SeparatorPosition4;

		
		public int SeparatorPosition2 { get { return _SeparatorPosition2; } set { _SeparatorPosition2 = value; } }
		public int SeparatorPosition3 { get { return _SeparatorPosition3; } set { _SeparatorPosition3 = value; } }
		public int SeparatorPosition4 { get { return _SeparatorPosition4; } set { _SeparatorPosition4 = value; } }

		/// <summary>
		/// Получить плотность точек на экране.
		/// </summary>
		/// <returns>Экземпляр структуры PointF, хранящий в членах x и y соответственно отношение количества
		/// горизонтальных и вертикальных точек на дюйм, поддерживаемых устройством вывода к 96.0</returns>
		/// <remarks>На основе этого можно корректировать такие параметры GUI как размер! Пример:
		/// PointF sz1 = GetDpiFactor();
		/// int sz2 = 4;		// желательный размер
		/// Cells_Height = (int)(sz2 * sz1.Y);</remarks>
		private PointF GetDpiFactor()
		{
			float dpiX = 0;
			float dpiY = 0;
			float dpiNorm = 96.0f;

			using (Graphics g = CreateGraphics())
				{ dpiX = g.DpiX; dpiY = g.DpiY; }

			// Ratio to the 96 DPI baseline: at 120 DPI this gives 1.25, so a separator position of
			// 100 is drawn at pixel 125.
			return new PointF(dpiX / dpiNorm, dpiY / dpiNorm);
		}
		/// <summary>
		/// Отрисовка вертикальной или горизонтальной линии-разделителя
		/// </summary>
		/// <param name="pe"></param>
		protected override void PaintSeparator(PaintEventArgs pe)
		{
			// When separators are disabled, none of the four lines is drawn.
			if (!SeparatorEnabled) return;

			PointF pp = GetDpiFactor();

			if (SeparatorOrientation == SeparatorOrientationMgr.Vertical)
			{
				// Vertical lines start below the caption. A point-sized font is converted to
				// pixels, e.g. 9 pt at 96 DPI gives 9 * 96 / 72 = 12 px. Any other unit is taken
				// as pixels.
				int p1 = Padding.Top + ((int)(Font.Unit == GraphicsUnit.Point ? (Font.Size * pe.Graphics.DpiY / 72 ) : Font.Size));
				// Height - 1 is the last pixel row, so the line stays inside the control.
				int p2 = Height - (Padding.Bottom + 1);

				// линии между блоками
				pe.Graphics.DrawLine(
					new Pen(BorderColor),
					new Point((int)(SeparatorPosition * pp.X), p1),
					new Point((int)(SeparatorPosition * pp.X), p2));

				pe.Graphics.DrawLine(
					new Pen(BorderColor),
					new Point((int)(SeparatorPosition2 * pp.X), p1),
					new Point((int)(SeparatorPosition2 * pp.X), p2));

				pe.Graphics.DrawLine(
					new Pen(BorderColor),
					new Point((int)(SeparatorPosition3 * pp.X), p1),
					new Point((int)(SeparatorPosition3 * pp.X), p2));
				
				pe.Graphics.DrawLine(
					new Pen(BorderColor),
					new Point((int)(SeparatorPosition4 * pp.X), p1),
					new Point((int)(SeparatorPosition4 * pp.X), p2));
			}
			else
			{
				int p1 = Padding.Left;
				// Horizontal lines span the inner width between the left and right padding.
				int p2 = Width - (Padding.Right + 1);

				// линии между блоками
				pe.Graphics.DrawLine(
					new Pen(BorderColor),
					new Point(p1, (int)(SeparatorPosition * pp.Y)),
					new Point(p2, (int)(SeparatorPosition * pp.Y)));

				pe.Graphics.DrawLine(
					new Pen(BorderColor),
					new Point(p1, (int)(SeparatorPosition2 * pp.Y)),
					new Point(p2, (int)(SeparatorPosition2 * pp.Y)));

				pe.Graphics.DrawLine(
					new Pen(BorderColor),
					new Point(p1, (int)(SeparatorPosition3 * pp.Y)),
					new Point(p2, (int)(SeparatorPosition3 * pp.Y)));

				pe.Graphics.DrawLine(
					new Pen(BorderColor),
					new Point(p1, (int)(SeparatorPosition4 * pp.Y)),
					new Point(p2, (int)(SeparatorPosition4 * pp.Y)));
			}
		}

	}
}
