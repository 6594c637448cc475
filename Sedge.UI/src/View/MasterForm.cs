/*
 * Runs a list of step controllers as a wizard: OnLoad shows the first step, and Back and Next ask
 * the current step's LeaveStep before moving by one. Next on the last step closes the form. The
 * buttons' states depend on both the step's EnterStep answer and the view manager's lock, and the
 * lock can change from another thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sedge.Core;
using Sedge.Core.Execution;
using Sedge.Core.Globalization.Locale;
using Sedge.UI.Component;

namespace Sedge.UI.View {
	/// <summary>
	/// The wizard window: the current step's caption and view, and the buttons that move between
	/// the steps.
	/// </summary>
	public class MasterForm : Form {
		/// <summary>
		/// The order of this list is the order of the wizard; the last entry gets the Finish
		/// caption.
		/// </summary>
		private readonly List<IStepController> _steps;
		/// <summary>
		/// Index of the shown step, set only by ShowStep; Back and Next move it by exactly one.
		/// </summary>
		private int _current;
		/// <summary>
		/// Kept apart from the lock, so a lock change can restore Back without calling the step's
		/// EnterStep again.
		/// </summary>
		private bool _canGoBack;
		private Label labelCaption;
		private Panel panelView;
		private Bevel bevel;
		private Button buttonBack;
		private Button buttonNext;
		private Button buttonCancel;

		public MasterForm() {
			InitializeComponent ();
		}

		public MasterForm(List<IStepController> steps) : this() {
			_steps = steps;
			Text = Strings.MFormCaption;
			buttonBack.Text = Strings.ButtonBack;
			buttonCancel.Text = Strings.ButtonCancel;
			// Any lock change re-evaluates the buttons through ViewManager_LockingChanged.
			Services.ViewManager.LockingChanged += ViewManager_LockingChanged;
		}

		protected override void OnLoad (EventArgs e) {
			base.OnLoad (e);
			// The first step is entered as if moving forward, and Back stays disabled there
			// because index > 0 is false.
			ShowStep (0, false);
		}

		/// <summary>
		/// A step whose EnterStep gives false cannot be left backwards.
		/// </summary>
		private void ShowStep (int index, bool fromPrev) {
			_current = index;
			labelCaption.Text = _steps[index].Caption;
			var view = (Control)_steps[index].View;
			view.Dock = DockStyle.Fill;
			// The old view is removed before the new one is added, so the panel holds one step
			// view at a time.
			panelView.Controls.Clear ();
			panelView.Controls.Add (view);
			// EnterStep runs on every step, step 0 included; for example, index 2 with EnterStep
			// true enables Back.
			_canGoBack = _steps[index].EnterStep (fromPrev) && index > 0;
			UpdateButtons ();
		}

		private void UpdateButtons () {
			bool locked = Services.ViewManager.IsLocked;
			buttonBack.Enabled = _canGoBack && !locked;
			buttonNext.Enabled = !locked;
			// With 3 steps, _current 2 shows Finish, and buttonNext_Click then closes instead of
			// moving on.
			buttonNext.Text = _current == _steps.Count - 1 ? Strings.ButtonFinish : Strings.ButtonNext;
		}

		/// <summary>
		/// May be raised from a worker thread.
		/// </summary>
		private void ViewManager_LockingChanged (bool locked) {
			if (InvokeRequired) {
				// Invoke waits until the UI thread has updated the buttons.
				Invoke (new MethodInvoker (UpdateButtons));
			} else {
				UpdateButtons ();
			}
		}

		private void buttonBack_Click (object sender, EventArgs e) {
			// false marks a backward move, as true marks a forward one in buttonNext_Click; a
			// false answer keeps the current step.
			if (_steps[_current].LeaveStep (false)) {
				ShowStep (_current - 1, true);
			}
		}

		private void buttonNext_Click (object sender, EventArgs e) {
			// The last step is closed without calling its LeaveStep.
			if (_current == _steps.Count - 1) {
				Close ();
			} else if (_steps[_current].LeaveStep (true)) {
				ShowStep (_current + 1, false);
			}
		}

		/// <summary>
		/// While the view is locked, Cancel only breaks the lock.
		/// </summary>
		private void buttonCancel_Click (object sender, EventArgs e) {
			if (Services.ViewManager.IsLocked) {
				Services.ViewManager.BreakLock ();
			} else if (Services.Communications.Question (Strings.MFormCancel, Strings.MFormCaption)) {
				Close ();
			}
		}

		private void InitializeComponent() {
			this.labelCaption = new System.Windows.Forms.Label ();
			this.panelView = new System.Windows.Forms.Panel ();
			this.bevel = new Sedge.UI.Component.Bevel ();
			this.buttonBack = new System.Windows.Forms.Button ();
			this.buttonNext = new System.Windows.Forms.Button ();
			this.buttonCancel = new System.Windows.Forms.Button ();
			this.SuspendLayout ();
			// 
			// labelCaption
			// 
			this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelCaption.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCaption.Location = new System.Drawing.Point (12, 12);
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.Size = new System.Drawing.Size (516, 24);
			this.labelCaption.TabIndex = 0;
			this.labelCaption.Text = "caption";
			// 
			// panelView
			// 
			this.panelView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelView.Location = new System.Drawing.Point (12, 42);
			this.panelView.Name = "panelView";
			this.panelView.Size = new System.Drawing.Size (516, 272);
			this.panelView.TabIndex = 1;
			// 
			// bevel
			// 
			this.bevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.bevel.Location = new System.Drawing.Point (12, 322);
			this.bevel.Name = "bevel";
			this.bevel.Size = new System.Drawing.Size (516, 2);
			this.bevel.TabIndex = 2;
			// 
			// buttonBack
			// 
			this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBack.Location = new System.Drawing.Point (291, 336);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size (75, 23);
			this.buttonBack.TabIndex = 3;
			this.buttonBack.Text = "back";
			this.buttonBack.Click += new System.EventHandler (this.buttonBack_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNext.Location = new System.Drawing.Point (372, 336);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size (75, 23);
			this.buttonNext.TabIndex = 4;
			this.buttonNext.Text = "next";
			this.buttonNext.Click += new System.EventHandler (this.buttonNext_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point (453, 336);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size (75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "cancel";
			this.buttonCancel.Click += new System.EventHandler (this.buttonCancel_Click);
			// 
			// MasterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size (540, 371);
			this.Controls.Add (this.buttonCancel);
			this.Controls.Add (this.buttonNext);
			this.Controls.Add (this.buttonBack);
			this.Controls.Add (this.bevel);
			this.Controls.Add (this.panelView);
			this.Controls.Add (this.labelCaption);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "MasterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MasterForm";
			this.ResumeLayout (false);
		}
	}
}
