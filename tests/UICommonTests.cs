/*
 * Tests drive DraderexForm and DraderexLabel as a program would: forms are shown or run with
 * Application.Run, and results are read back from what appears on screen. The message-box tests go
 * through Box, which uses a Windows Forms timer to find the open box, record its caption, owner
 * and text, and click a button. The label test compares ARGB pixel arrays from the Pixels helpers
 * against a bitmap drawn directly with TextRenderer.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DRADEREX.UICommon.Tests
{
	/// <summary>
	/// One test for each feature of the library, each through its classes as a program uses them.
	/// </summary>
	public class UICommonTests
	{
		[Fact]
		public void UnderscoreRunsTheDelegateOnTheFormsThread()
		{
			// The test thread becomes the form's thread through Application.Run; direct and
			// invoked record the thread on which each delegate ran.
			Thread formThread = Thread.CurrentThread, direct = null, invoked = null;
			bool seenAtOnce = false, seenByCaller = false;
			Exception thrown = null;
			using (DraderexForm form = new DraderexForm())
			{
				form.Shown += delegate
				{
					form._(() => direct = Thread.CurrentThread);
					// Read straight after the call, so this is true only if _ ran the delegate
					// before returning when already on the form's thread.
					seenAtOnce = direct != null;
					new Thread(() =>
					{
						try
						{
							form._(() => invoked = Thread.CurrentThread);
							// From the worker, this is true only if _ waits for the form's thread
							// to finish the delegate.
							seenByCaller = invoked != null;
							form._(() => { throw new InvalidOperationException("in the delegate"); });
						}
						catch (Exception e)
						{
							// The exception thrown on the form's thread reaches the worker;
							// GetBaseException removes any wrapper so the assertion sees the
							// original.
							thrown = e.GetBaseException();
						}
						// Close has to run on the form's thread, and it ends Application.Run so
						// the assertions can run.
						form.BeginInvoke(new MethodInvoker(form.Close));
					}).Start();
				};
				Application.Run(form);
			}
			Assert.True(seenAtOnce);
			Assert.Same(formThread, direct);
			Assert.True(seenByCaller);
			Assert.Same(formThread, invoked);
			Assert.Equal("in the delegate", Assert.IsType<InvalidOperationException>(thrown).Message);
		}

		/// <summary>
		/// Clicks the named button of the box that the call shows, and tells its caption, whether
		/// the form owns it, and its text.
		/// </summary>
		private static string Box(Form form, string button, Action show)
		{
			string seen = null;
			// A Windows Forms timer ticks on the UI thread, which keeps pumping messages while the
			// modal box is open; 100 ms gives the box time to appear.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// Stopping first prevents a second tick from looking for another box.
				timer.Stop();
				Form box = Application.OpenForms.Cast<Form>().ToList().First(f => f != form);
				object text = box.GetType().GetProperty("UIAMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
				// For example, MsgBox("a") on a form titled "Title" gives "Title|True|a".
				seen = box.Text + "|" + (box.Owner == form) + "|" + text;
				box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			};
			timer.Start();
			// This blocks until the timer's click closes the box.
			show();
			timer.Dispose();
			return seen;
		}

		[Fact]
		public void MessagesShowTheTextUnderTheFormsTitleOrTheGivenCaption()
		{
			using (DraderexForm form = new DraderexForm())
			{
				form.Text = "Title";
				form.Show();
				Assert.Equal("Title|True|a", Box(form, "OK", () => form.MsgBox("a")));
				Assert.Equal("b|True|a", Box(form, "OK", () => form.MsgBox("a", "b")));
				Assert.Equal("Title|True|c", Box(form, "OK", () => form.MsgBoxInfo("c")));
				Assert.Equal("d|True|c", Box(form, "OK", () => form.MsgBoxInfo("c", "d")));
				Assert.Equal("Title|True|e", Box(form, "OK", () => form.MsgBoxError("e")));
				Assert.Equal("f|True|e", Box(form, "OK", () => form.MsgBoxError("e", "f")));
			}
		}

		[Fact]
		public void QuestionsReturnTheButtonClicked()
		{
			using (DraderexForm form = new DraderexForm())
			{
				form.Text = "Title";
				form.Show();
				DialogResult answer = DialogResult.None;
				Assert.Equal("Title|True|q", Box(form, "No", () => answer = form.MsgBoxYesNo("q")));
				Assert.Equal(DialogResult.No, answer);
				Assert.Equal("c|True|q", Box(form, "Yes", () => answer = form.MsgBoxYesNo("q", "c")));
				Assert.Equal(DialogResult.Yes, answer);
				Assert.Equal("Title|True|q", Box(form, "Cancel", () => answer = form.MsgBoxYesNoCancel("q")));
				Assert.Equal(DialogResult.Cancel, answer);
				Assert.Equal("c|True|q", Box(form, "No", () => answer = form.MsgBoxYesNoCancel("q", "c")));
				Assert.Equal(DialogResult.No, answer);
			}
		}

		private static int[] Pixels(Control control)
		{
			Bitmap picture = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(picture, control.ClientRectangle);
			return Pixels(picture);
		}

		private static int[] Pixels(Bitmap picture)
		{
			// Pixels are read row by row: with width 150, i = 151 reads x = 1, y = 1.
			return Enumerable.Range(0, picture.Width * picture.Height)
				.Select(i => picture.GetPixel(i % picture.Width, i / picture.Width).ToArgb()).ToArray();
		}

		[Fact]
		public void LabelDrawsItsTextInTheChosenEllipsisStyleInsideItsPadding()
		{
			Label plain = new Label();
			DraderexLabel label = new DraderexLabel();
			foreach (Label each in new Label[] { plain, label })
			{
				each.Text = "/home/user/documents/a rather long file name.txt";
				each.Size = new Size(150, 40);
				each.Padding = new Padding(6, 4, 10, 2);
				each.TextAlign = ContentAlignment.BottomRight;
			}
			label.AutoEllipsis = true;
			label.Ellipsis = EllipsisStyle.Path;
			Bitmap expected = new Bitmap(150, 40);
			using (Graphics g = Graphics.FromImage(expected))
			{
				g.Clear(label.BackColor);
				// The text area is the size minus the padding: 150 - 6 - 10 = 134 wide and 40 - 4
				// - 2 = 34 high.
				TextRenderer.DrawText(g, label.Text, label.Font, new Rectangle(6, 4, 134, 34), label.ForeColor, label.BackColor,
					TextFormatFlags.PathEllipsis | TextFormatFlags.Bottom | TextFormatFlags.Right);
			}
			Assert.Equal(Pixels(expected), Pixels(label));
			label.Ellipsis = EllipsisStyle.End;
			// The same text with an end ellipsis must give a different picture.
			Assert.NotEqual(Pixels(expected), Pixels(label));
			label.AutoEllipsis = false;
			// With AutoEllipsis off, the label must draw exactly like a plain Label with the same
			// settings.
			Assert.Equal(Pixels(plain), Pixels(label));
		}
	}
}
