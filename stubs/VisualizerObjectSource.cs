// Stand-in for the Visual Studio debugger, the host that loads this plug-in:
// only the members that the project calls.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Microsoft.VisualStudio.DebuggerVisualizers
{
	/// <summary>
	/// The debuggee side: writes the object being visualized, and reads back its replacement.
	/// </summary>
	public class VisualizerObjectSource
	{
		/// <summary>
		/// Writes the object being visualized into the stream.
		/// </summary>
		public virtual void GetData(object target, Stream outgoingData)
		{
			Serialize(outgoingData, target);
		}

		/// <summary>
		/// Reads the object that replaces the target from where the stream stands.
		/// </summary>
		public virtual object CreateReplacementObject(object target, Stream incomingData)
		{
			return Deserialize(incomingData);
		}

		/// <summary>
		/// Writes the object into the stream with a <see cref="BinaryFormatter"/>.
		/// </summary>
		public static void Serialize(Stream serializationStream, object target)
		{
			new BinaryFormatter().Serialize(serializationStream, target);
		}

		internal static object Deserialize(Stream serializationStream)
		{
			return new BinaryFormatter().Deserialize(serializationStream);
		}
	}
}
