/*
 * Shows a new WebLog in a PropertyGrid that edits it in place, and on OK encrypts its password
 * before the dialog closes. The caller then reads the object through NewWebLog.
 */
namespace RSSBlogAPI
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using RSSCommon.PropertyEditor.PasswordEditor;

	/// <summary>
	/// The New Web Log dialog: the user fills in a new web log's settings and presses OK or Cancel.
	/// </summary>
	public class WebLogEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Edits reach this object at once, so after Cancel it still holds what was typed, with the
		/// password unencrypted.
		/// </summary>
		private readonly WebLog _WebLog = new WebLog();
		private System.Windows.Forms.PropertyGrid settingsGrid;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		public WebLogEditor()
		{
			this.settingsGrid = new System.Windows.Forms.PropertyGrid();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();

			this.settingsGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.settingsGrid.Size = new System.Drawing.Size(392, 320);
			this.settingsGrid.ToolbarVisible = false;
			this.settingsGrid.SelectedObject = _WebLog;

			this.okButton.Location = new System.Drawing.Point(224, 332);
			this.okButton.Text = "OK";
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			// Clicking OK, or pressing Enter through AcceptButton, sets the dialog result and then
			// runs this handler before the form closes.
			this.okButton.Click += new System.EventHandler(this.okButton_Click);

			this.cancelButton.Location = new System.Drawing.Point(308, 332);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(392, 364);
			this.Controls.Add(this.settingsGrid);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Web Log";
		}

		/// <summary>
		/// The web log the user filled in; after OK its password is encrypted.
		/// </summary>
		public WebLog NewWebLog
		{
			get { return _WebLog; }
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// An empty or null password is encrypted too. This gives a non-empty string that
			// Decrypt turns back into an empty one.
			_WebLog.Password = PasswordProvider.Encrypt(_WebLog.Password);
		}
	}
}
