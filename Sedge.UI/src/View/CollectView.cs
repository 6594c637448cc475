/*
 * Shows report building and upload progress driven by the view model's two events. Viewing is
 * enabled once the build reaches its last step, and sending is enabled only if the view model
 * allows it. The delete checkbox is mirrored into the shared CleanOnExit flag, which the master
 * controller reads after the wizard window closes.
 */
using System;
using System.Windows.Forms;
using Sedge.Core;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.ViewModel;

namespace Sedge.UI.View {
	public class CollectView : UserControl {
		private readonly CollectViewModel _viewModel;
		private Label labelHeader;
		private ProgressBar progressBuild;
		private Label labelBuildState;
		private ProgressBar progressUpload;
		private Label labelUploadState;
		private Button buttonView;
		private Button buttonSend;
		private CheckBox checkDelete;

		public CollectView() {
			InitializeComponent ();
		}

		/// <summary>
		/// The view model's events come through its workers' ProgressChanged, on the UI thread.
		/// </summary>
		public CollectView(CollectViewModel viewModel) : this() {
			_viewModel = viewModel;
			labelHeader.Text = Strings.CollectHeaderGenerating;
			// Build steps run from 0 to StepsCount on the bar; a step outside the bar's range
			// makes the Value assignment throw.
			progressBuild.Maximum = viewModel.StepsCount;
			buttonView.Text = Strings.CollectViewReport;
			buttonSend.Text = Strings.CollectSendReport;
			checkDelete.Text = Strings.CollectDeleteReport;
			// Starts from the shared flag. If this changes Checked, CheckedChanged writes the same
			// value back.
			checkDelete.Checked = Services.ViewManager.CleanOnExit;
			viewModel.ProgressEvent += ViewModel_ProgressEvent;
			viewModel.ProgressEventUpload += ViewModel_ProgressEventUpload;
		}

		/// <summary>
		/// The last step (StepsCount) tells that the report is built.
		/// </summary>
		private void ViewModel_ProgressEvent (int step, string state) {
			progressBuild.Value = step;
			labelBuildState.Text = state;
			// Both buttons start disabled and are enabled only here. With StepsCount 5, steps 1 to
			// 4 just move the bar, and step 5 switches the header and the buttons.
			if (step == _viewModel.StepsCount) {
				labelHeader.Text = Strings.CollectHeaderDone;
				buttonView.Enabled = true;
				buttonSend.Enabled = _viewModel.CanSendReport ();
			}
		}

		private void ViewModel_ProgressEventUpload (int percentage, string state) {
			// The upload bar keeps its default maximum of 100, so percentage must stay within
			// 0..100.
			progressUpload.Value = percentage;
			labelUploadState.Text = state;
		}

		private void buttonView_Click (object sender, EventArgs e) {
			_viewModel.ViewReport ();
		}

		private void buttonSend_Click (object sender, EventArgs e) {
			_viewModel.SendReport ();
		}

		private void checkDelete_CheckedChanged (object sender, EventArgs e) {
			Services.ViewManager.CleanOnExit = checkDelete.Checked;
		}

		private void InitializeComponent() {
			this.labelHeader = new System.Windows.Forms.Label ();
			this.progressBuild = new System.Windows.Forms.ProgressBar ();
			this.labelBuildState = new System.Windows.Forms.Label ();
			this.progressUpload = new System.Windows.Forms.ProgressBar ();
			this.labelUploadState = new System.Windows.Forms.Label ();
			this.buttonView = new System.Windows.Forms.Button ();
			this.buttonSend = new System.Windows.Forms.Button ();
			this.checkDelete = new System.Windows.Forms.CheckBox ();
			this.SuspendLayout ();
			// 
			// labelHeader
			// 
			this.labelHeader.AutoSize = true;
			this.labelHeader.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHeader.Location = new System.Drawing.Point (15, 15);
			this.labelHeader.Name = "labelHeader";
			this.labelHeader.Size = new System.Drawing.Size (45, 13);
			this.labelHeader.TabIndex = 0;
			this.labelHeader.Text = "header";
			// 
			// progressBuild
			// 
			this.progressBuild.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBuild.Location = new System.Drawing.Point (15, 38);
			this.progressBuild.Name = "progressBuild";
			this.progressBuild.Size = new System.Drawing.Size (475, 23);
			this.progressBuild.TabIndex = 1;
			// 
			// labelBuildState
			// 
			this.labelBuildState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelBuildState.AutoEllipsis = true;
			this.labelBuildState.Location = new System.Drawing.Point (15, 66);
			this.labelBuildState.Name = "labelBuildState";
			this.labelBuildState.Size = new System.Drawing.Size (475, 13);
			this.labelBuildState.TabIndex = 2;
			// 
			// progressUpload
			// 
			this.progressUpload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressUpload.Location = new System.Drawing.Point (15, 92);
			this.progressUpload.Name = "progressUpload";
			this.progressUpload.Size = new System.Drawing.Size (475, 23);
			this.progressUpload.TabIndex = 3;
			// 
			// labelUploadState
			// 
			this.labelUploadState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelUploadState.AutoEllipsis = true;
			this.labelUploadState.Location = new System.Drawing.Point (15, 120);
			this.labelUploadState.Name = "labelUploadState";
			this.labelUploadState.Size = new System.Drawing.Size (475, 13);
			this.labelUploadState.TabIndex = 4;
			// 
			// buttonView
			// 
			this.buttonView.Enabled = false;
			this.buttonView.Location = new System.Drawing.Point (15, 146);
			this.buttonView.Name = "buttonView";
			this.buttonView.Size = new System.Drawing.Size (110, 23);
			this.buttonView.TabIndex = 5;
			this.buttonView.Text = "view";
			this.buttonView.Click += new System.EventHandler (this.buttonView_Click);
			// 
			// buttonSend
			// 
			this.buttonSend.Enabled = false;
			this.buttonSend.Location = new System.Drawing.Point (131, 146);
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Size = new System.Drawing.Size (110, 23);
			this.buttonSend.TabIndex = 6;
			this.buttonSend.Text = "send";
			this.buttonSend.Click += new System.EventHandler (this.buttonSend_Click);
			// 
			// checkDelete
			// 
			this.checkDelete.AutoSize = true;
			this.checkDelete.Location = new System.Drawing.Point (15, 182);
			this.checkDelete.Name = "checkDelete";
			this.checkDelete.Size = new System.Drawing.Size (55, 17);
			this.checkDelete.TabIndex = 7;
			this.checkDelete.Text = "delete";
			this.checkDelete.CheckedChanged += new System.EventHandler (this.checkDelete_CheckedChanged);
			// 
			// CollectView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.checkDelete);
			this.Controls.Add (this.buttonSend);
			this.Controls.Add (this.buttonView);
			this.Controls.Add (this.labelUploadState);
			this.Controls.Add (this.progressUpload);
			this.Controls.Add (this.labelBuildState);
			this.Controls.Add (this.progressBuild);
			this.Controls.Add (this.labelHeader);
			this.Name = "CollectView";
			this.Size = new System.Drawing.Size (505, 228);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
	}
}
