/*
 * Keeps error reports in one static queue shared by the whole process, and shows them in a form.
 * QueueErrorReport appends under a lock on the queue's SyncRoot, and QueuedReports copies the
 * queue out under the same lock. The form fills its list from that copy once, when it is built,
 * and shows the Details of whichever report is selected.
 */
using System.Collections;
using System.Windows.Forms;

namespace RSSFeeder.Helpers
{
	/// <summary>
	/// Lists the queued error reports: their messages, and the details of the one selected.
	/// </summary>
	public class ErrorReportForm : System.Windows.Forms.Form
	{
		private static readonly ArrayList _Queue = new ArrayList();

		private System.Windows.Forms.ListBox reportListBox;
		private System.Windows.Forms.TextBox detailsTextBox;

		public ErrorReportForm()
		{
			this.reportListBox = new System.Windows.Forms.ListBox();
			this.detailsTextBox = new System.Windows.Forms.TextBox();

			this.reportListBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.reportListBox.Height = 120;
			// Reports queued after the form is built do not appear here. The list shows each
			// report's Message through ErrorReportItem.ToString.
			this.reportListBox.Items.AddRange(QueuedReports);
			this.reportListBox.SelectedIndexChanged += new System.EventHandler(this.reportListBox_SelectedIndexChanged);

			this.detailsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailsTextBox.Multiline = true;
			this.detailsTextBox.ReadOnly = true;
			this.detailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;

			this.ClientSize = new System.Drawing.Size(520, 360);
			// The fill-docked text box is added before the top-docked list, so docking lays out
			// the list first and the text box takes only the space left below it.
			this.Controls.Add(this.detailsTextBox);
			this.Controls.Add(this.reportListBox);
			this.Text = "Error Report";
		}

		/// <summary>
		/// The reports queued so far, oldest first.
		/// </summary>
		public static ErrorReportItem[] QueuedReports
		{
			get
			{
				lock (_Queue.SyncRoot)
				{
					return (ErrorReportItem[])_Queue.ToArray(typeof(ErrorReportItem));
				}
			}
		}

		public static void QueueErrorReport(ErrorReportItem item)
		{
			lock (_Queue.SyncRoot)
			{
				_Queue.Add(item);
			}
		}

		private void reportListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ErrorReportItem item = reportListBox.SelectedItem as ErrorReportItem;
			detailsTextBox.Text = item == null ? string.Empty : item.Details;
		}
	}
}
