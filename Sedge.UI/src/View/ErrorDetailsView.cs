/*
 * Gathers the error's application, severity, report type and free-text description, filling the
 * three drop-down lists from the view model and passing the choices back through StoreData.
 * Severity and type go back as indexes into the arrays GetSeverityLevels and GetReportTypes
 * returned, and are -1 when nothing is chosen.
 */
using System;
using System.Windows.Forms;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.Controller;
using Sedge.UI.ViewModel;

namespace Sedge.UI.View {
	public class ErrorDetailsView : UserControl, ITransferable {
		private readonly ErrorDetailsViewModel _viewModel;
		private Label labelApp;
		private ComboBox comboApp;
		private Label labelSeverity;
		private ComboBox comboSeverity;
		private Label labelType;
		private ComboBox comboType;
		private Label labelDescription;
		private TextBox textDescription;
		private LinkLabel linkExample;

		public ErrorDetailsView() {
			InitializeComponent ();
		}

		public ErrorDetailsView(ErrorDetailsViewModel viewModel) : this() {
			_viewModel = viewModel;
			SetupWindow ();
		}

		private void SetupWindow() {
			// The combos start at the widest label's right edge, as in the tracking view.
			labelApp.Text = Strings.DetailsApp;
			int maxWidth = labelApp.Right;

			labelSeverity.Text = Strings.DetailsSeverity;
			maxWidth = Math.Max (maxWidth, labelSeverity.Right);

			labelType.Text = Strings.DetailsReportType;
			maxWidth = Math.Max (maxWidth, labelType.Right);

			comboApp.Left = maxWidth;
			comboSeverity.Left = maxWidth;
			comboType.Left = maxWidth;

			labelDescription.Text = Strings.DetailsDescription;
			linkExample.Text = Strings.DetailsExample;
			// The example link is shown only when the view model says an example can be shown.
			linkExample.Visible = _viewModel.CanShowExample ();

			string application;
			// GetApplications returns the list to offer and, through its out argument, the
			// application to preselect. SelectedItem has to be set after AddRange, because it is
			// looked up among the combo's items.
			comboApp.Items.AddRange (_viewModel.GetApplications (out application).ToArray ());
			comboApp.SelectedItem = application;
			comboSeverity.Items.AddRange (_viewModel.GetSeverityLevels ());
			comboType.Items.AddRange (_viewModel.GetReportTypes ());
		}

		private void linkExample_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e) {
			_viewModel.ShowExample ();
		}

		#region ITransferable implementation addtions

		public void TransferData () {
			// For a DropDownList combo, Text is the selected item's text, or empty when none is
			// selected. The description goes back split into its lines.
			_viewModel.StoreData (comboApp.Text, comboSeverity.SelectedIndex, comboType.SelectedIndex,
				textDescription.Lines);
		}

		#endregion

		private void InitializeComponent() {
			this.labelApp = new System.Windows.Forms.Label ();
			this.comboApp = new System.Windows.Forms.ComboBox ();
			this.labelSeverity = new System.Windows.Forms.Label ();
			this.comboSeverity = new System.Windows.Forms.ComboBox ();
			this.labelType = new System.Windows.Forms.Label ();
			this.comboType = new System.Windows.Forms.ComboBox ();
			this.labelDescription = new System.Windows.Forms.Label ();
			this.textDescription = new System.Windows.Forms.TextBox ();
			this.linkExample = new System.Windows.Forms.LinkLabel ();
			this.SuspendLayout ();
			// 
			// labelApp
			// 
			this.labelApp.AutoSize = true;
			this.labelApp.Location = new System.Drawing.Point (15, 18);
			this.labelApp.Name = "labelApp";
			this.labelApp.Size = new System.Drawing.Size (59, 13);
			this.labelApp.TabIndex = 0;
			this.labelApp.Text = "application";
			// 
			// comboApp
			// 
			this.comboApp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboApp.Location = new System.Drawing.Point (100, 15);
			this.comboApp.Name = "comboApp";
			this.comboApp.Size = new System.Drawing.Size (250, 21);
			this.comboApp.TabIndex = 1;
			// 
			// labelSeverity
			// 
			this.labelSeverity.AutoSize = true;
			this.labelSeverity.Location = new System.Drawing.Point (15, 45);
			this.labelSeverity.Name = "labelSeverity";
			this.labelSeverity.Size = new System.Drawing.Size (44, 13);
			this.labelSeverity.TabIndex = 2;
			this.labelSeverity.Text = "severity";
			// 
			// comboSeverity
			// 
			this.comboSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSeverity.Location = new System.Drawing.Point (100, 42);
			this.comboSeverity.Name = "comboSeverity";
			this.comboSeverity.Size = new System.Drawing.Size (250, 21);
			this.comboSeverity.TabIndex = 3;
			// 
			// labelType
			// 
			this.labelType.AutoSize = true;
			this.labelType.Location = new System.Drawing.Point (15, 72);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size (27, 13);
			this.labelType.TabIndex = 4;
			this.labelType.Text = "type";
			// 
			// comboType
			// 
			this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboType.Location = new System.Drawing.Point (100, 69);
			this.comboType.Name = "comboType";
			this.comboType.Size = new System.Drawing.Size (250, 21);
			this.comboType.TabIndex = 5;
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point (15, 100);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size (58, 13);
			this.labelDescription.TabIndex = 6;
			this.labelDescription.Text = "description";
			// 
			// textDescription
			// 
			this.textDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textDescription.Location = new System.Drawing.Point (15, 118);
			this.textDescription.Multiline = true;
			this.textDescription.Name = "textDescription";
			this.textDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textDescription.Size = new System.Drawing.Size (475, 80);
			this.textDescription.TabIndex = 7;
			// 
			// linkExample
			// 
			this.linkExample.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkExample.AutoSize = true;
			this.linkExample.Location = new System.Drawing.Point (15, 204);
			this.linkExample.Name = "linkExample";
			this.linkExample.Size = new System.Drawing.Size (45, 13);
			this.linkExample.TabIndex = 8;
			this.linkExample.TabStop = true;
			this.linkExample.Text = "example";
			this.linkExample.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler (this.linkExample_LinkClicked);
			// 
			// ErrorDetailsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.linkExample);
			this.Controls.Add (this.textDescription);
			this.Controls.Add (this.labelDescription);
			this.Controls.Add (this.comboType);
			this.Controls.Add (this.labelType);
			this.Controls.Add (this.comboSeverity);
			this.Controls.Add (this.labelSeverity);
			this.Controls.Add (this.comboApp);
			this.Controls.Add (this.labelApp);
			this.Name = "ErrorDetailsView";
			this.Size = new System.Drawing.Size (505, 228);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
	}
}
