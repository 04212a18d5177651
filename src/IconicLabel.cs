/*
 * Paints a label's text with an optional image pinned to its right edge, keeping the text clear of
 * the image by a configurable margin; the label's TextAlign is translated into StringFormat
 * alignments for the text drawing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public class IconicLabel : MouseBehaviorRoutedLabel
	{
		#region メンバ
		private int textIconMargin;
		public int TextIconMargin
		{
			get { return this.textIconMargin; }
			set { this.textIconMargin = value; }
		}

		private System.ComponentModel.IContainer components;
		#endregion

		public IconicLabel() : base()
		{
			InitializeComponent();

			// Default gap in pixels between the text area and the image.
			this.textIconMargin = 6;
		}

		#region Painting
		/// <summary>
		/// Because base.OnPaint is not called, the Label's own text and image drawing is skipped.
		/// Example: a 100 by 16 client area with a 16 by 16 image draws the image at (84, 0) and
		/// limits the text to a 78 pixel wide rectangle at the left, given the default margin of 6.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle stringRectangle = this.ClientRectangle;

			if (this.Image != null)
			{	// 画像は右端に描画し，文字列はその左側に収める
				e.Graphics.DrawImage(this.Image, new Point(this.ClientRectangle.Width - this.Image.Width, (this.ClientRectangle.Height / 2) - (this.Image.Height / 2)));
				stringRectangle = new Rectangle(stringRectangle.Location, new Size(stringRectangle.Width - (this.Image.Width + this.textIconMargin), stringRectangle.Height));
			}

			using (SolidBrush brush = new SolidBrush(this.ForeColor))
			using (StringFormat format = GetFormat())
			{
				e.Graphics.DrawString(this.Text, this.Font, brush, stringRectangle, format);
			}
		}

		private StringFormat GetFormat()
		{
			return new StringFormat()
			{
				Alignment = ConvertHorizontal(this.TextAlign),
				LineAlignment = ConvertVertical(this.TextAlign)
			};
		}

		/// <summary>
		/// Each ContentAlignment names a row and a column; this takes the column (Left to Near,
		/// Center to Center, Right to Far) and ConvertVertical takes the row the same way, so
		/// MiddleRight gives Far horizontally and Center vertically.
		/// </summary>
		private static StringAlignment ConvertHorizontal(ContentAlignment alignment)
		{
			switch (alignment)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return StringAlignment.Center;

				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					return StringAlignment.Near;

				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					return StringAlignment.Far;

				default:
					return StringAlignment.Center; // 不明なら中央に
			}
		}

		private static StringAlignment ConvertVertical(ContentAlignment alignment)
		{
			switch (alignment)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					return StringAlignment.Near;

				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					return StringAlignment.Center;

				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					return StringAlignment.Far;
			}
			return StringAlignment.Center; // 不明なら中央に
		}
		#endregion

		#region 生成(dispose), コンポーネント デザイナで生成されたコード
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
