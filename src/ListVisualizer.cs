using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Microsoft.VisualStudio.DebuggerVisualizers;

[assembly: DebuggerVisualizer(typeof(ListVisualizer.ListVisualizer),
	typeof(ListVisualizer.ListVisualizerObjectSource),
	Target = typeof(List<>),
	Description = "List Visualizer")]

namespace ListVisualizer
{
	/// <summary>
	/// Simple visualizer for a list that displays the elements in a DataGrid.
	/// </summary>
	public class ListVisualizer
		: DialogDebuggerVisualizer
	{

		#region IDialogVisualizer Members

		/// <summary>
		/// Reads the list from the debuggee, shows it in a modal form and writes the edited list
		/// back only when the dialog returns OK and the object can be replaced.
		/// </summary>
		protected override  void Show(IDialogVisualizerService windowService, IVisualizerObjectProvider objectProvider)
		{
			// Deserialize the object.
			IList list = ListVisualizerObjectSource.DeserializeList(objectProvider.GetData());
			// The object source writes nothing for targets that are not lists, so the returned
			// value is checked before use.
			Debug.Assert(list != null, "list != null");
			if (list != null)
			{
				// Create the form that we will show.
				using (ListVisualizerForm form = new ListVisualizerForm(
							list,
							objectProvider.IsObjectReplaceable))
				{
					// Show the form.
					if (DialogResult.OK == windowService.ShowDialog(form))
					{
						// Edits are discarded when the debugger does not allow the object to be
						// replaced, even if the dialog returned OK.
						if (objectProvider.IsObjectReplaceable)
						{
							// Replace the object being visualized with the returned value.
							objectProvider.ReplaceData(ListVisualizerObjectSource.SerializeList(form.List));
						}
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Tests the visualizer by hosting it outside of the debugger.
		/// </summary>
		/// <param name="objectToVisualize">The object to display in the visualizer.</param>
		public static void TestShowVisualizer(object objectToVisualize)
		{
			// Create a visualizer host so that the visualizer displays the string.
			VisualizerDevelopmentHost visualizerHost =
				new VisualizerDevelopmentHost(objectToVisualize,
					typeof(ListVisualizer),
					typeof(ListVisualizerObjectSource));

			// Invoke the test method to show the visualizer:
			visualizerHost.ShowVisualizer();
		}
	}
}
