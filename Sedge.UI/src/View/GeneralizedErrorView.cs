/*
 * Asks only for a free-text description and hands it, split into lines, to the view model's
 * StoreData when TransferData is called.
 */
using System.Windows.Forms;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.Controller;
using Sedge.UI.ViewModel;

namespace Sedge.UI.View {
	public class GeneralizedErrorView : UserControl, ITransferable {
		private readonly GeneralizedErrorViewModel _viewModel;
		private Label labelDescription;
		private TextBox textDescription;

		public GeneralizedErrorView() {
			InitializeComponent ();
		}

		public GeneralizedErrorView(GeneralizedErrorViewModel viewModel) : this() {
			_viewModel = viewModel;
			labelDescription.Text = Strings.DetailsDescription;
		}

		#region ITransferable implementation addtions

		public void TransferData () {
			// An empty box gives an empty array rather than null.
			_viewModel.StoreData (textDescription.Lines);
		}

		#endregion

		private void InitializeComponent() {
			this.labelDescription = new System.Windows.Forms.Label ();
			this.textDescription = new System.Windows.Forms.TextBox ();
			this.SuspendLayout ();
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point (15, 15);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size (58, 13);
			this.labelDescription.TabIndex = 0;
			this.labelDescription.Text = "description";
			// 
			// textDescription
			// 
			this.textDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textDescription.Location = new System.Drawing.Point (15, 33);
			this.textDescription.Multiline = true;
			this.textDescription.Name = "textDescription";
			this.textDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textDescription.Size = new System.Drawing.Size (475, 181);
			this.textDescription.TabIndex = 1;
			// 
			// GeneralizedErrorView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.textDescription);
			this.Controls.Add (this.labelDescription);
			this.Name = "GeneralizedErrorView";
			this.Size = new System.Drawing.Size (505, 228);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
	}
}
