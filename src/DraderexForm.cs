using System.Windows.Forms;
using DRADEREX.Common;

namespace DRADEREX.UICommon
{
	/// <summary>
	/// Base form class for all DRADEREX forms. All forms should inherit from this class.
	/// </summary>
	public class DraderexForm : Form
	{
		/// <summary>
		/// A shortcut method for dynamic (re)action to asynchronous events.
		/// </summary>
		/// <param name="del">The delegate to perform the desired action</param>
		public void _(VoidDelegate del)
		{
			// Windows Forms controls may only be touched on the thread that created their handle,
			// so calls from other threads are marshalled there first.
			if (this.InvokeRequired)
			{
				// Invoke blocks until the delegate has run on the interface thread, so the caller
				// sees its effects and any exception it throws.
				this.Invoke(del);
			}
			else
			{
				// Already on the interface thread, the delegate runs directly; invoking here too
				// would only add a needless round trip.
				del();
			}
		}

		/// <summary>
		/// Displays a messagebox.
		/// </summary>
		/// <param name="text">The message itself.</param>
		public void MsgBox(string text)
		{
			// The form's own title serves as the caption whenever none is given; the same rule
			// holds for every single-argument overload below.
			MsgBox(text, this.Text);
		}

		/// <summary>
		/// Displays a messagebox.
		/// </summary>
		/// <param name="text">The message itself.</param>
		/// <param name="caption">The messagebox title.</param>
		public void MsgBox(string text, string caption)
		{
			// Passing this form as owner keeps the box modal to it and centred over it rather than
			// floating free.
			MessageBox.Show(this, text, caption);
		}

		/// <summary>
		/// Displays an informational messagebox.
		/// </summary>
		/// <param name="text">The message itself.</param>
		public void MsgBoxInfo(string text)
		{
			MsgBoxInfo(text, this.Text);
		}

		/// <summary>
		/// Displays an informational messagebox.
		/// </summary>
		/// <param name="text">The message itself.</param>
		/// <param name="caption">The messagebox title.</param>
		public void MsgBoxInfo(string text, string caption)
		{
			MessageBox.Show(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Displays an error messagebox.
		/// </summary>
		/// <param name="text">The message itself.</param>
		public void MsgBoxError(string text)
		{
			MsgBoxError(text, this.Text);
		}

		/// <summary>
		/// Displays an error messagebox.
		/// </summary>
		/// <param name="text">The message itself.</param>
		/// <param name="caption">The messagebox title.</param>
		public void MsgBoxError(string text, string caption)
		{
			// Hand is the stop-sign icon, the same one MessageBoxIcon.Error names.
			MessageBox.Show(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Displays a Yes|No messagebox.
		/// </summary>
		/// <param name="text">The message itself.</param>
		/// <returns>The button clicked on the form.</returns>
		public DialogResult MsgBoxYesNo(string text)
		{
			return MsgBoxYesNo(text, this.Text);
		}

		/// <summary>
		/// Displays a Yes|No messagebox.
		/// </summary>
		/// <param name="text">The message itself.</param>
		/// <param name="caption">The messagebox title.</param>
		/// <returns>The button clicked on the form.</returns>
		public DialogResult MsgBoxYesNo(string text, string caption)
		{
			// The caller must compare the result with DialogResult.Yes; closing the box any other
			// way counts as No.
			return MessageBox.Show(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Displays a Yes|No|Cancel messagebox.
		/// </summary>
		/// <param name="text">The message itself.</param>
		/// <returns>The button clicked on the form.</returns>
		public DialogResult MsgBoxYesNoCancel(string text)
		{
			return MsgBoxYesNoCancel(text, this.Text);
		}

		/// <summary>
		/// Displays a Yes|No|Cancel messagebox.
		/// </summary>
		/// <param name="text">The message itself.</param>
		/// <param name="caption">The messagebox title.</param>
		/// <returns>The button clicked on the form.</returns>
		public DialogResult MsgBoxYesNoCancel(string text, string caption)
		{
			// Cancel is a third outcome here, so callers should not treat every result that is not
			// Yes as No.
			return MessageBox.Show(this, text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
	}
}
