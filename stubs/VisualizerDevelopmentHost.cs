// Stand-in for the Visual Studio debugger, the host that loads this plug-in:
// it does the debugger's part so that a visualizer can be shown outside of it.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.DebuggerVisualizers
{
	/// <summary>
	/// Hosts a visualizer and its object source outside of the debugger.
	/// </summary>
	public class VisualizerDevelopmentHost
	{
		private object objectToVisualize;
		private readonly Type visualizer;
		private readonly Type visualizerObjectSource;

		public VisualizerDevelopmentHost(object objectToVisualize, Type visualizer)
			: this(objectToVisualize, visualizer, typeof(VisualizerObjectSource))
		{
		}

		public VisualizerDevelopmentHost(object objectToVisualize, Type visualizer, Type visualizerObjectSource)
		{
			this.objectToVisualize = objectToVisualize;
			this.visualizer = visualizer;
			this.visualizerObjectSource = visualizerObjectSource;
		}

		/// <summary>
		/// Has the object source write the object, then shows the visualizer in a modal dialog.
		/// </summary>
		public void ShowVisualizer()
		{
			VisualizerObjectSource objectSource = (VisualizerObjectSource)Activator.CreateInstance(this.visualizerObjectSource);
			MemoryStream data = new MemoryStream();
			objectSource.GetData(this.objectToVisualize, data);

			DialogDebuggerVisualizer dialogVisualizer = (DialogDebuggerVisualizer)Activator.CreateInstance(this.visualizer);
			dialogVisualizer.ShowFromHost(new DialogService(), new ObjectProvider(this, objectSource, data));
		}

		private class DialogService : IDialogVisualizerService
		{
			public DialogResult ShowDialog(Form form)
			{
				return form.ShowDialog();
			}
		}

		private class ObjectProvider : IVisualizerObjectProvider
		{
			private readonly VisualizerDevelopmentHost host;
			private readonly VisualizerObjectSource objectSource;
			private readonly MemoryStream data;

			public ObjectProvider(VisualizerDevelopmentHost host, VisualizerObjectSource objectSource, MemoryStream data)
			{
				this.host = host;
				this.objectSource = objectSource;
				this.data = data;
			}

			public bool IsObjectReplaceable
			{
				get { return true; }
			}

			public Stream GetData()
			{
				this.data.Position = 0;
				return this.data;
			}

			public object GetObject()
			{
				return VisualizerObjectSource.Deserialize(this.GetData());
			}

			public void ReplaceData(Stream newObjectData)
			{
				this.host.objectToVisualize = this.objectSource.CreateReplacementObject(this.host.objectToVisualize, newObjectData);
			}
		}
	}
}
