/*
 * Shows a header and body text, read once from the view model in the constructor. The view model
 * is not kept, and the step has nothing to edit.
 */
using System.Windows.Forms;
using Sedge.UI.Controller;
using Sedge.UI.ViewModel;

namespace Sedge.UI.View {
	public class WelcomeView : UserControl, ITransferable {
		private Label labelHeader;
		private Label labelText;

		public WelcomeView() {
			InitializeComponent ();
		}

		public WelcomeView(WelcomeViewModel viewModel) : this() {
			labelHeader.Text = viewModel.Header;
			labelText.Text = viewModel.Text;
		}

		#region ITransferable implementation addtions

		/// <summary>
		/// The welcome step has nothing to store.
		/// </summary>
		public void TransferData () {
		}

		#endregion

		private void InitializeComponent() {
			this.labelHeader = new System.Windows.Forms.Label ();
			this.labelText = new System.Windows.Forms.Label ();
			this.SuspendLayout ();
			// 
			// labelHeader
			// 
			this.labelHeader.AutoSize = true;
			this.labelHeader.Font = new System.Drawing.Font ("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHeader.Location = new System.Drawing.Point (15, 15);
			this.labelHeader.Name = "labelHeader";
			this.labelHeader.Size = new System.Drawing.Size (56, 20);
			this.labelHeader.TabIndex = 0;
			this.labelHeader.Text = "header";
			// 
			// labelText
			// 
			this.labelText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelText.Location = new System.Drawing.Point (15, 50);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size (475, 161);
			this.labelText.TabIndex = 1;
			this.labelText.Text = "text";
			// 
			// WelcomeView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.labelText);
			this.Controls.Add (this.labelHeader);
			this.Name = "WelcomeView";
			this.Size = new System.Drawing.Size (505, 228);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
	}
}
