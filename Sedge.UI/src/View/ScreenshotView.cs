/*
 * Lets the user capture the screen lying under the wizard, and clear that capture again. Both
 * actions go through the view model, and the picture box only displays what the view model
 * returns.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.Controller;
using Sedge.UI.ViewModel;

namespace Sedge.UI.View {
	public class ScreenshotView : UserControl, ITransferable {
		private readonly ScreenshotViewModel _viewModel;
		private Button buttonTake;
		private Button buttonRemove;
		private PictureBox pictureScreenshot;

		public ScreenshotView() {
			InitializeComponent ();
		}

		public ScreenshotView(ScreenshotViewModel viewModel) : this() {
			_viewModel = viewModel;
			buttonTake.Text = Strings.ButtonTake;
			buttonRemove.Text = Strings.ButtonRemove;
		}

		/// <summary>
		/// The wizard's window is hidden for a moment, so the picture shows what lies under it.
		/// </summary>
		private void buttonTake_Click (object sender, EventArgs e) {
			Form form = FindForm ();
			// The screen is found from the form before hiding it, so the capture uses the monitor
			// the wizard sits on.
			Screen screen = Screen.FromControl (form);
			form.Hide ();
			// The pause gives the screen time to redraw without the wizard before the capture.
			Thread.Sleep (500);
			pictureScreenshot.Image = _viewModel.TakeScreenshot (screen);
			form.Show ();
		}

		private void buttonRemove_Click (object sender, EventArgs e) {
			_viewModel.RemoveScreenshot ();
			// The display is cleared as well, so it matches the view model after removal.
			pictureScreenshot.Image = null;
		}

		#region ITransferable implementation addtions

		/// <summary>
		/// The screenshot is stored when it is taken.
		/// </summary>
		public void TransferData () {
		}

		#endregion

		private void InitializeComponent() {
			this.buttonTake = new System.Windows.Forms.Button ();
			this.buttonRemove = new System.Windows.Forms.Button ();
			this.pictureScreenshot = new System.Windows.Forms.PictureBox ();
			((System.ComponentModel.ISupportInitialize)(this.pictureScreenshot)).BeginInit ();
			this.SuspendLayout ();
			// 
			// buttonTake
			// 
			this.buttonTake.Location = new System.Drawing.Point (15, 15);
			this.buttonTake.Name = "buttonTake";
			this.buttonTake.Size = new System.Drawing.Size (120, 23);
			this.buttonTake.TabIndex = 0;
			this.buttonTake.Text = "take";
			this.buttonTake.Click += new System.EventHandler (this.buttonTake_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point (141, 15);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size (90, 23);
			this.buttonRemove.TabIndex = 1;
			this.buttonRemove.Text = "remove";
			this.buttonRemove.Click += new System.EventHandler (this.buttonRemove_Click);
			// 
			// pictureScreenshot
			// 
			this.pictureScreenshot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureScreenshot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureScreenshot.Location = new System.Drawing.Point (15, 44);
			this.pictureScreenshot.Name = "pictureScreenshot";
			this.pictureScreenshot.Size = new System.Drawing.Size (475, 170);
			this.pictureScreenshot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureScreenshot.TabIndex = 2;
			this.pictureScreenshot.TabStop = false;
			// 
			// ScreenshotView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.pictureScreenshot);
			this.Controls.Add (this.buttonRemove);
			this.Controls.Add (this.buttonTake);
			this.Name = "ScreenshotView";
			this.Size = new System.Drawing.Size (505, 228);
			((System.ComponentModel.ISupportInitialize)(this.pictureScreenshot)).EndInit ();
			this.ResumeLayout (false);
		}
	}
}
