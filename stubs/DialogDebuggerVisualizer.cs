// Stand-in for the Visual Studio debugger, the host that loads this plug-in:
// only the members that the project calls.
using System.IO;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.DebuggerVisualizers
{
	/// <summary>
	/// A visualizer that the debugger shows in a dialog.
	/// </summary>
	public abstract class DialogDebuggerVisualizer
	{
		/// <summary>
		/// Shows the object that the provider hands on, through the dialog service.
		/// </summary>
		protected abstract void Show(IDialogVisualizerService windowService, IVisualizerObjectProvider objectProvider);

		/// <summary>
		/// Lets the host call <see cref="Show"/>.
		/// </summary>
		internal void ShowFromHost(IDialogVisualizerService windowService, IVisualizerObjectProvider objectProvider)
		{
			this.Show(windowService, objectProvider);
		}
	}

	/// <summary>
	/// Shows a visualizer's form for the debugger.
	/// </summary>
	public interface IDialogVisualizerService
	{
		DialogResult ShowDialog(Form form);
	}

	/// <summary>
	/// Hands the object being visualized to the visualizer, and takes it back.
	/// </summary>
	public interface IVisualizerObjectProvider
	{
		bool IsObjectReplaceable { get; }

		Stream GetData();

		object GetObject();

		void ReplaceData(Stream newObjectData);
	}
}
