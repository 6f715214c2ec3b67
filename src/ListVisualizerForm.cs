using System.Collections;
using System.Windows.Forms;

namespace ListVisualizer
{
	/// <summary>
	/// Dialog that shows the elements of a list in a grid: a row per element,
	/// a column per public property of the elements.
	/// </summary>
	public class ListVisualizerForm : Form
	{
		private IList list;
		private DataGridView dataGridView;

		/// <summary>
		/// Creates the dialog for the list.
		/// </summary>
		/// <param name="list">The list to show.</param>
		/// <param name="isEditable">Whether the cells of the grid can be edited.</param>
		public ListVisualizerForm(IList list, bool isEditable)
		{
			this.list = list;
			this.Text = "List Visualizer";

			this.dataGridView = new DataGridView();
			this.dataGridView.Dock = DockStyle.Fill;
			this.dataGridView.ReadOnly = !isEditable;
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.DataSource = new BindingSource(list, null);

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;

			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;

			FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.FlowDirection = FlowDirection.RightToLeft;
			buttonPanel.AutoSize = true;
			buttonPanel.Controls.Add(cancelButton);
			buttonPanel.Controls.Add(okButton);

			this.Controls.Add(this.dataGridView);
			this.Controls.Add(buttonPanel);
			this.AcceptButton = okButton;
			this.CancelButton = cancelButton;
		}

		/// <summary>
		/// Gets the list as the grid left it.
		/// </summary>
		public IList List
		{
			get { return this.list; }
		}
	}
}
