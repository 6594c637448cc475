/*
 * Hosts a form section of five labeled text boxes that gather feature, story, iteration, contact
 * and free-form notes. After the designer layout is built, SetupWindow swaps in localized label
 * text and lines the four single-line boxes up just right of the widest label. TransferData then
 * hands the current field values to the view model.
 */
using System;
using System.Windows.Forms;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.Controller;
using Sedge.UI.ViewModel;

namespace Sedge.UI.View {
	public class TrackingInfoView : UserControl, ITransferable {
		private readonly TrackingInfoViewModel _viewModel;
		private System.ComponentModel.IContainer components;
		private TextBox textContact;
		private Label labelContact;
		private TextBox textIteration;
		private Label labelIteration;
		private TextBox textStory;
		private Label labelStory;
		private TextBox textFeature;
		private Label labelFeature;
		private TextBox textNotes;
		private Label labelNotes;

		public TrackingInfoView() {
			InitializeComponent ();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the controls exist before SetupWindow touches
		/// them.
		/// </summary>
		public TrackingInfoView(TrackingInfoViewModel viewModel) : this() {
			_viewModel = viewModel;
			SetupWindow ();
		}

		private void SetupWindow() {
			labelFeature.Text = Strings.TrackingInfoFeature;
			// Labels are AutoSize, so Right follows the localized text; a label at 15 and 65 wide
			// yields 80.
			int maxWidth = labelFeature.Right;
			
			labelStory.Text = Strings.TrackingInfoStory;
			maxWidth = Math.Max (maxWidth, labelStory.Right);
			
			labelIteration.Text = Strings.TrackingInfoIteration;
			maxWidth = Math.Max (maxWidth, labelIteration.Right);

			labelContact.Text = Strings.TrackingInfoContact;
			maxWidth = Math.Max (maxWidth, labelContact.Right);

			labelNotes.Text = Strings.TrackingInfoNotes;
			maxWidth = Math.Max (maxWidth, labelNotes.Right);

			textFeature.Left = maxWidth;
			textStory.Left = maxWidth;
			textIteration.Left = maxWidth;
			// The notes box sits below its label at full width, so it keeps its position.
			textContact.Left = maxWidth;
		}

		#region ITransferable implementation addtions
		
		public void TransferData () {
			// Notes go over as Lines, one string per line, not as a single block of text.
			_viewModel.StoreData (textFeature.Text, textStory.Text, textIteration.Text, 
				textContact.Text, textNotes.Lines);
		}
		
		#endregion

		protected override void Dispose (bool disposing) {
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent() {
			this.textContact = new System.Windows.Forms.TextBox ();
			this.labelContact = new System.Windows.Forms.Label ();
			this.textIteration = new System.Windows.Forms.TextBox ();
			this.labelIteration = new System.Windows.Forms.Label ();
			this.textStory = new System.Windows.Forms.TextBox ();
			this.labelStory = new System.Windows.Forms.Label ();
			this.textFeature = new System.Windows.Forms.TextBox ();
			this.labelFeature = new System.Windows.Forms.Label ();
			this.textNotes = new System.Windows.Forms.TextBox ();
			this.labelNotes = new System.Windows.Forms.Label ();
			this.SuspendLayout ();
			// 
			// textContact
			// 
			this.textContact.Location = new System.Drawing.Point (87, 93);
			this.textContact.Name = "textContact";
			this.textContact.Size = new System.Drawing.Size (250, 20);
			this.textContact.TabIndex = 15;
			// 
			// labelContact
			// 
			this.labelContact.AutoSize = true;
			this.labelContact.Location = new System.Drawing.Point (15, 96);
			this.labelContact.Name = "labelContact";
			this.labelContact.Size = new System.Drawing.Size (43, 13);
			this.labelContact.TabIndex = 14;
			this.labelContact.Text = "contact";
			// 
			// textIteration
			// 
			this.textIteration.Location = new System.Drawing.Point (87, 67);
			this.textIteration.Name = "textIteration";
			this.textIteration.Size = new System.Drawing.Size (250, 20);
			this.textIteration.TabIndex = 13;
			// 
			// labelIteration
			// 
			this.labelIteration.AutoSize = true;
			this.labelIteration.Location = new System.Drawing.Point (15, 70);
			this.labelIteration.Name = "labelIteration";
			this.labelIteration.Size = new System.Drawing.Size (44, 13);
			this.labelIteration.TabIndex = 12;
			this.labelIteration.Text = "iteration";
			// 
			// textStory
			// 
			this.textStory.Location = new System.Drawing.Point (87, 41);
			this.textStory.Name = "textStory";
			this.textStory.Size = new System.Drawing.Size (250, 20);
			this.textStory.TabIndex = 11;
			// 
			// labelStory
			// 
			this.labelStory.AutoSize = true;
			this.labelStory.Location = new System.Drawing.Point (15, 44);
			this.labelStory.Name = "labelStory";
			this.labelStory.Size = new System.Drawing.Size (53, 13);
			this.labelStory.TabIndex = 10;
			this.labelStory.Text = "labelStory";
			// 
			// textFeature
			// 
			this.textFeature.Location = new System.Drawing.Point (87, 15);
			this.textFeature.Name = "textFeature";
			this.textFeature.Size = new System.Drawing.Size (250, 20);
			this.textFeature.TabIndex = 9;
			// 
			// labelFeature
			// 
			this.labelFeature.AutoSize = true;
			this.labelFeature.Location = new System.Drawing.Point (15, 18);
			this.labelFeature.Name = "labelFeature";
			this.labelFeature.Size = new System.Drawing.Size (65, 13);
			this.labelFeature.TabIndex = 8;
			this.labelFeature.Text = "labelFeature";
			// 
			// textNotes
			// 
			this.textNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textNotes.Location = new System.Drawing.Point (15, 148);
			this.textNotes.Multiline = true;
			this.textNotes.Name = "textNotes";
			this.textNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textNotes.Size = new System.Drawing.Size (479, 63);
			this.textNotes.TabIndex = 17;
			// 
			// labelNotes
			// 
			this.labelNotes.AutoSize = true;
			this.labelNotes.Location = new System.Drawing.Point (15, 130);
			this.labelNotes.Name = "labelNotes";
			this.labelNotes.Size = new System.Drawing.Size (33, 13);
			this.labelNotes.TabIndex = 16;
			this.labelNotes.Text = "notes";
			// 
			// TrackingInfoView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.textNotes);
			this.Controls.Add (this.labelNotes);
			this.Controls.Add (this.textContact);
			this.Controls.Add (this.labelContact);
			this.Controls.Add (this.textIteration);
			this.Controls.Add (this.labelIteration);
			this.Controls.Add (this.textStory);
			this.Controls.Add (this.labelStory);
			this.Controls.Add (this.textFeature);
			this.Controls.Add (this.labelFeature);
			this.Name = "TrackingInfoView";
			this.Size = new System.Drawing.Size (505, 228);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
	}
}
