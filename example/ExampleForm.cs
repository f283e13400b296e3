using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DRADEREX.UICommon.Example
{
	/// <summary>
	/// Example form: shows a path in a DraderexLabel and checks on a worker thread whether it exists.
	/// </summary>
	public class ExampleForm : DraderexForm
	{
		private TextBox pathBox = new TextBox();
		private ComboBox styleBox = new ComboBox();
		private DraderexLabel pathLabel = new DraderexLabel();
		private Button checkButton = new Button();

		/// <summary>
		/// Lays out the controls and shows the given path.
		/// </summary>
		/// <param name="path">The path to show first.</param>
		public ExampleForm(string path)
		{
			this.Text = "DRADEREX UICommon example";
			this.ClientSize = new Size(320, 75);
			this.pathBox.SetBounds(10, 10, 300, 20);
			this.pathBox.TextChanged += delegate { this.pathLabel.Text = this.pathBox.Text; };
			this.pathBox.Text = path;
			this.styleBox.SetBounds(10, 40, 70, 20);
			this.styleBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.styleBox.Items.AddRange(new object[] { EllipsisStyle.End, EllipsisStyle.Path, EllipsisStyle.Word });
			this.styleBox.SelectedIndexChanged += delegate
			{
				// The setter does not repaint, so the label is invalidated here.
				this.pathLabel.Ellipsis = (EllipsisStyle)this.styleBox.SelectedItem;
				this.pathLabel.Invalidate();
			};
			this.styleBox.SelectedIndex = 0;
			this.pathLabel.SetBounds(90, 40, 140, 25);
			this.pathLabel.AutoEllipsis = true;
			this.checkButton.SetBounds(240, 40, 70, 25);
			this.checkButton.Text = "Check";
			this.checkButton.Click += new EventHandler(this.CheckClick);
			this.Controls.AddRange(new Control[] { this.pathBox, this.styleBox, this.pathLabel, this.checkButton });
		}

		/// <summary>
		/// Checks on a worker thread whether the typed path exists, and reports on the form's thread.
		/// </summary>
		private void CheckClick(object sender, EventArgs e)
		{
			string path = this.pathBox.Text;
			if (path.Length == 0)
			{
				this.MsgBox("Type a path first.");
				return;
			}
			Thread worker = new Thread(delegate ()
			{
				bool exists = File.Exists(path) || Directory.Exists(path);
				this._(delegate
				{
					if (exists)
					{
						this.MsgBoxInfo(path + " exists.");
					}
					else
					{
						this.MsgBoxError(path + " does not exist.");
					}
				});
			});
			worker.IsBackground = true;
			worker.Start();
		}

		/// <summary>
		/// Asks before closing; only Yes closes the form.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			e.Cancel = this.MsgBoxYesNoCancel("Close the example?") != DialogResult.Yes;
			base.OnFormClosing(e);
		}

		/// <summary>
		/// Starts the example with the path given as first argument, if any.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.Run(new ExampleForm(args.Length > 0 ? args[0] : ""));
		}
	}
}
