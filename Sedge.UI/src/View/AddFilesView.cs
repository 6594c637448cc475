/*
 * Lets the user build a list of file paths through a multi-select open dialog and a remove button,
 * and on TransferData hands the listed paths to the view model. Paths already handed on by an
 * earlier pass are held back, so going forward, back and forward again sends each path at most
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.Controller;
using Sedge.UI.ViewModel;

namespace Sedge.UI.View {
	public class AddFilesView : UserControl, ITransferable {
		private readonly AddFilesViewModel _viewModel;
		/// <summary>
		/// Remembers every path already given to StoreData for the view's whole life. If the list
		/// holds a and b, the first pass sends [a, b]; after c is added, the next pass sends only
		/// [c].
		/// </summary>
		private readonly HashSet<string> _transferred = new HashSet<string> ();
		private Label labelFile;
		private ListBox listFiles;
		private Button buttonBrowse;
		private Button buttonRemove;
		private Label labelNotes;

		public AddFilesView() {
			InitializeComponent ();
		}

		public AddFilesView(AddFilesViewModel viewModel) : this() {
			_viewModel = viewModel;
			labelFile.Text = Strings.ContactsFile;
			buttonBrowse.Text = Strings.ContactsBrowse;
			buttonRemove.Text = Strings.ButtonRemove;
			labelNotes.Text = viewModel.Notes;
		}

		private void buttonBrowse_Click (object sender, EventArgs e) {
			// Selected paths are appended without checking the list, so the same file can appear
			// twice; TransferData still sends it only once.
			using (var dialog = new OpenFileDialog { Multiselect = true }) {
				if (dialog.ShowDialog (this) == DialogResult.OK) {
					listFiles.Items.AddRange (dialog.FileNames);
				}
			}
		}

		private void buttonRemove_Click (object sender, EventArgs e) {
			// SelectedIndex is -1 when nothing is selected, and RemoveAt(-1) would throw.
			if (listFiles.SelectedIndex >= 0) {
				listFiles.Items.RemoveAt (listFiles.SelectedIndex);
			}
		}

		#region ITransferable implementation addtions

		public void TransferData () {
			// StoreData appends to the report's user files, so only files not handed on by an earlier pass go to it.
			_viewModel.StoreData (listFiles.Items.Cast<string> ().Where (_transferred.Add).ToArray ());
		}

		#endregion

		private void InitializeComponent() {
			this.labelFile = new System.Windows.Forms.Label ();
			this.listFiles = new System.Windows.Forms.ListBox ();
			this.buttonBrowse = new System.Windows.Forms.Button ();
			this.buttonRemove = new System.Windows.Forms.Button ();
			this.labelNotes = new System.Windows.Forms.Label ();
			this.SuspendLayout ();
			// 
			// labelFile
			// 
			this.labelFile.AutoSize = true;
			this.labelFile.Location = new System.Drawing.Point (15, 15);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size (22, 13);
			this.labelFile.TabIndex = 0;
			this.labelFile.Text = "file";
			// 
			// listFiles
			// 
			this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listFiles.HorizontalScrollbar = true;
			this.listFiles.Location = new System.Drawing.Point (15, 33);
			this.listFiles.Name = "listFiles";
			this.listFiles.Size = new System.Drawing.Size (383, 134);
			this.listFiles.TabIndex = 1;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowse.Location = new System.Drawing.Point (404, 33);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size (86, 23);
			this.buttonBrowse.TabIndex = 2;
			this.buttonBrowse.Text = "browse";
			this.buttonBrowse.Click += new System.EventHandler (this.buttonBrowse_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRemove.Location = new System.Drawing.Point (404, 62);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size (86, 23);
			this.buttonRemove.TabIndex = 3;
			this.buttonRemove.Text = "remove";
			this.buttonRemove.Click += new System.EventHandler (this.buttonRemove_Click);
			// 
			// labelNotes
			// 
			this.labelNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelNotes.Location = new System.Drawing.Point (15, 174);
			this.labelNotes.Name = "labelNotes";
			this.labelNotes.Size = new System.Drawing.Size (475, 40);
			this.labelNotes.TabIndex = 4;
			this.labelNotes.Text = "notes";
			// 
			// AddFilesView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.labelNotes);
			this.Controls.Add (this.buttonRemove);
			this.Controls.Add (this.buttonBrowse);
			this.Controls.Add (this.listFiles);
			this.Controls.Add (this.labelFile);
			this.Name = "AddFilesView";
			this.Size = new System.Drawing.Size (505, 228);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
	}
}
