/*
 * Registers a debugger visualizer for generic lists. It fetches the debugged list and shows it in
 * a modal form. When that dialog closes with OK and the debuggee allows replacement, it serializes
 * the form's list back over the original object.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualStudio.DebuggerVisualizers;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;

[assembly: DebuggerVisualizer(typeof(ListVisualizer.SerializableListVisualizer),
	Target = typeof(List<>),
	Description = "Serializable List Visualizer")]

namespace ListVisualizer
{
	public class SerializableListVisualizer : DialogDebuggerVisualizer
	{
		protected override void Show(IDialogVisualizerService windowService, IVisualizerObjectProvider objectProvider)
		{
			IList list = (IList)objectProvider.GetObject();
			Debug.Assert(list != null, "list != null");
			if (list != null)
			{
				// The form stays alive until this block ends, so its List can still be read after
				// the dialog closes.
				using (ListVisualizerForm form = new ListVisualizerForm(list, objectProvider.IsObjectReplaceable))
				{
					// Any result other than OK discards the form's changes.
					if (DialogResult.OK == windowService.ShowDialog( form ))
					{
						if (objectProvider.IsObjectReplaceable)
						{
							MemoryStream memoryStream = new MemoryStream();
							VisualizerObjectSource.Serialize( memoryStream, form.List );
							// Rewinds after writing so ReplaceData reads the serialized list from
							// its start, not from the end.
							memoryStream.Position = 0;
							objectProvider.ReplaceData( memoryStream );
						}
					}
				}
			}
		}

		// For testing purposes. This static method can be called from another project for easier debugging. Sample
		// usage:
		//      SerializableListVisualizer.TestShowVisualizer(List);
		public static void TestShowVisualizer(object objectToVisualize)
		{
			VisualizerDevelopmentHost visualizerHost = new VisualizerDevelopmentHost(objectToVisualize, typeof(SerializableListVisualizer));
			visualizerHost.ShowVisualizer();
		}
	}
}
