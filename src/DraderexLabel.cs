using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace DRADEREX.UICommon
{
	/// <summary>
	/// Defines ellipsis mode for DraderexLabel component. 
	/// </summary>
	public enum EllipsisStyle
	{
		/// <summary>
		/// Ellipsis appears at end of text.
		/// </summary>
		End,
		/// <summary>
		/// Ellipsis appears in middle of text.
		/// </summary>
		Path,
		/// <summary>
		/// Ellipsis appears at end of nearest word in text.
		/// </summary>
		Word
	}
	
	/// <summary>
	/// Label component that supports ellipsis text.
	/// </summary>
	public class DraderexLabel : Label
	{
		/// <summary>
		/// Defaults to End, the first enum member, which matches the DefaultValue attribute on the
		/// property.
		/// </summary>
		private EllipsisStyle ellipsisStyle;
		
		/// <summary>
		/// Modifies the ellipsis behavior if AutoEllipsis is enabled.
		/// </summary>
		[DefaultValue(EllipsisStyle.End)]
		[Description("Modifies the ellipsis behavior if AutoEllipsis is enabled.")]
		[Category("Behavior")]
		[Browsable(true)]
		public EllipsisStyle Ellipsis
		{
			get { return ellipsisStyle; }
			// Setting the style does not repaint, so a change shows only at the next paint.
			set { ellipsisStyle = value; }
		}

		/// <summary>
		/// This member overrides System.Windows.Forms.Control.OnPaint;
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Only with AutoEllipsis on is the text drawn here; otherwise the base Label paints it
			// and the Ellipsis setting has no effect.
			if (this.AutoEllipsis)
			{
				TextFormatFlags tf = TextFormatFlags.Default;
				switch (this.Ellipsis)
				{
				case EllipsisStyle.End:
					tf |= TextFormatFlags.EndEllipsis;
					break;
				case EllipsisStyle.Path:
					tf |= TextFormatFlags.PathEllipsis;
					break;
				case EllipsisStyle.Word:
					tf |= TextFormatFlags.WordEllipsis;
					break;
				}

				// TextRenderer ignores ContentAlignment, so each of the nine alignments is mapped
				// to its matching vertical and horizontal flags.
				switch (this.TextAlign)
				{
				case ContentAlignment.BottomCenter:
					tf |= TextFormatFlags.Bottom;
					tf |= TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.BottomLeft:
					tf |= TextFormatFlags.Bottom;
					tf |= TextFormatFlags.Left;
					break;
				case ContentAlignment.BottomRight:
					tf |= TextFormatFlags.Bottom;
					tf |= TextFormatFlags.Right;
					break;
				case ContentAlignment.MiddleCenter:
					tf |= TextFormatFlags.VerticalCenter;
					tf |= TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.MiddleLeft:
					tf |= TextFormatFlags.VerticalCenter;
					tf |= TextFormatFlags.Left;
					break;
				case ContentAlignment.MiddleRight:
					tf |= TextFormatFlags.VerticalCenter;
					tf |= TextFormatFlags.Right;
					break;
				case ContentAlignment.TopCenter:
					tf |= TextFormatFlags.Top;
					tf |= TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.TopLeft:
					tf |= TextFormatFlags.Top;
					tf |= TextFormatFlags.Left;
					break;
				case ContentAlignment.TopRight:
					tf |= TextFormatFlags.Top;
					tf |= TextFormatFlags.Right;
					break;
				}
				
				// Padding is subtracted by hand because DrawText only sees the rectangle; with
				// padding 4 on all sides, a 100x20 client area becomes 92x12 at offset 4,4.
				Rectangle rec = this.ClientRectangle;
				rec.X = rec.X + this.Padding.Left;
				rec.Y = rec.Y + this.Padding.Top;
				rec.Width = rec.Width - this.Padding.Left - this.Padding.Right;
				rec.Height = rec.Height - this.Padding.Top - this.Padding.Bottom;

				// Only the text is drawn here, so Image and border settings of the Label are not
				// rendered while AutoEllipsis is on.
				TextRenderer.DrawText(e.Graphics, this.Text, this.Font, rec,
					this.ForeColor, this.BackColor, tf);

			}
			else
			{
				base.OnPaint(e);
			}
		}
	}
}
