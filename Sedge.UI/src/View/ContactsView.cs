/*
 * Collects first name, last name, company, email and phone in five text boxes. TransferData passes
 * all five texts to the view model's StoreData in that order.
 */
using System;
using System.Windows.Forms;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.Controller;
using Sedge.UI.ViewModel;

namespace Sedge.UI.View {
	public class ContactsView : UserControl, ITransferable {
		private readonly ContactsViewModel _viewModel;
		private TextBox textPhone;
		private Label labelPhone;
		private TextBox textEmail;
		private Label labelEmail;
		private TextBox textCompany;
		private Label labelCompany;
		private TextBox textLastName;
		private Label labelLastName;
		private TextBox textFirstName;
		private Label labelFirstName;

		public ContactsView() {
			InitializeComponent ();
		}

		public ContactsView(ContactsViewModel viewModel) : this() {
			_viewModel = viewModel;
			SetupWindow ();
		}

		private void SetupWindow() {
			// The boxes start at the widest label's right edge, as in the tracking view.
			labelFirstName.Text = Strings.ContactsFirstName;
			// The labels auto-size, so each Text must be set before its Right is read. For
			// example, a label at Left 15 whose new text is 80 wide gives Right 95. If that is the
			// widest, every box moves to Left 95, while the boxes keep their 250 width.
			int maxWidth = labelFirstName.Right;

			labelLastName.Text = Strings.ContactsLastName;
			maxWidth = Math.Max (maxWidth, labelLastName.Right);

			labelCompany.Text = Strings.ContactsCompany;
			maxWidth = Math.Max (maxWidth, labelCompany.Right);

			labelEmail.Text = Strings.ContactsEmail;
			maxWidth = Math.Max (maxWidth, labelEmail.Right);

			labelPhone.Text = Strings.ContactsPhone;
			maxWidth = Math.Max (maxWidth, labelPhone.Right);

			textFirstName.Left = maxWidth;
			textLastName.Left = maxWidth;
			textCompany.Left = maxWidth;
			textEmail.Left = maxWidth;
			textPhone.Left = maxWidth;
		}

		#region ITransferable implementation addtions

		public void TransferData () {
			// Empty boxes are passed as empty strings.
			_viewModel.StoreData (textFirstName.Text, textLastName.Text, textCompany.Text,
				textEmail.Text, textPhone.Text);
		}

		#endregion

		private void InitializeComponent() {
			this.textPhone = new System.Windows.Forms.TextBox ();
			this.labelPhone = new System.Windows.Forms.Label ();
			this.textEmail = new System.Windows.Forms.TextBox ();
			this.labelEmail = new System.Windows.Forms.Label ();
			this.textCompany = new System.Windows.Forms.TextBox ();
			this.labelCompany = new System.Windows.Forms.Label ();
			this.textLastName = new System.Windows.Forms.TextBox ();
			this.labelLastName = new System.Windows.Forms.Label ();
			this.textFirstName = new System.Windows.Forms.TextBox ();
			this.labelFirstName = new System.Windows.Forms.Label ();
			this.SuspendLayout ();
			// 
			// textPhone
			// 
			this.textPhone.Location = new System.Drawing.Point (100, 119);
			this.textPhone.Name = "textPhone";
			this.textPhone.Size = new System.Drawing.Size (250, 20);
			this.textPhone.TabIndex = 9;
			// 
			// labelPhone
			// 
			this.labelPhone.AutoSize = true;
			this.labelPhone.Location = new System.Drawing.Point (15, 122);
			this.labelPhone.Name = "labelPhone";
			this.labelPhone.Size = new System.Drawing.Size (36, 13);
			this.labelPhone.TabIndex = 8;
			this.labelPhone.Text = "phone";
			// 
			// textEmail
			// 
			this.textEmail.Location = new System.Drawing.Point (100, 93);
			this.textEmail.Name = "textEmail";
			this.textEmail.Size = new System.Drawing.Size (250, 20);
			this.textEmail.TabIndex = 7;
			// 
			// labelEmail
			// 
			this.labelEmail.AutoSize = true;
			this.labelEmail.Location = new System.Drawing.Point (15, 96);
			this.labelEmail.Name = "labelEmail";
			this.labelEmail.Size = new System.Drawing.Size (31, 13);
			this.labelEmail.TabIndex = 6;
			this.labelEmail.Text = "email";
			// 
			// textCompany
			// 
			this.textCompany.Location = new System.Drawing.Point (100, 67);
			this.textCompany.Name = "textCompany";
			this.textCompany.Size = new System.Drawing.Size (250, 20);
			this.textCompany.TabIndex = 5;
			// 
			// labelCompany
			// 
			this.labelCompany.AutoSize = true;
			this.labelCompany.Location = new System.Drawing.Point (15, 70);
			this.labelCompany.Name = "labelCompany";
			this.labelCompany.Size = new System.Drawing.Size (50, 13);
			this.labelCompany.TabIndex = 4;
			this.labelCompany.Text = "company";
			// 
			// textLastName
			// 
			this.textLastName.Location = new System.Drawing.Point (100, 41);
			this.textLastName.Name = "textLastName";
			this.textLastName.Size = new System.Drawing.Size (250, 20);
			this.textLastName.TabIndex = 3;
			// 
			// labelLastName
			// 
			this.labelLastName.AutoSize = true;
			this.labelLastName.Location = new System.Drawing.Point (15, 44);
			this.labelLastName.Name = "labelLastName";
			this.labelLastName.Size = new System.Drawing.Size (51, 13);
			this.labelLastName.TabIndex = 2;
			this.labelLastName.Text = "last name";
			// 
			// textFirstName
			// 
			this.textFirstName.Location = new System.Drawing.Point (100, 15);
			this.textFirstName.Name = "textFirstName";
			this.textFirstName.Size = new System.Drawing.Size (250, 20);
			this.textFirstName.TabIndex = 1;
			// 
			// labelFirstName
			// 
			this.labelFirstName.AutoSize = true;
			this.labelFirstName.Location = new System.Drawing.Point (15, 18);
			this.labelFirstName.Name = "labelFirstName";
			this.labelFirstName.Size = new System.Drawing.Size (51, 13);
			this.labelFirstName.TabIndex = 0;
			this.labelFirstName.Text = "first name";
			// 
			// ContactsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.textPhone);
			this.Controls.Add (this.labelPhone);
			this.Controls.Add (this.textEmail);
			this.Controls.Add (this.labelEmail);
			this.Controls.Add (this.textCompany);
			this.Controls.Add (this.labelCompany);
			this.Controls.Add (this.textLastName);
			this.Controls.Add (this.labelLastName);
			this.Controls.Add (this.textFirstName);
			this.Controls.Add (this.labelFirstName);
			this.Name = "ContactsView";
			this.Size = new System.Drawing.Size (505, 228);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
	}
}
