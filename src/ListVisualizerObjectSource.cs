using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Microsoft.VisualStudio.DebuggerVisualizers;
using System.Collections;

namespace ListVisualizer
{
	/// <summary>
	/// Represents an object that can serialize or deserialize a list.
	/// </summary>
	public class ListVisualizerObjectSource : VisualizerObjectSource
	{
		/// <summary>
		/// Override this method in which the data source retrieves the object to be visualized.
		/// </summary>
		/// <param name="target">The object to be visualized.</param>
		/// <param name="outgoingData">The <see cref="T:System.IO IO">Stream</see> that the 
		/// <see cref="T:Microsoft.VisualStudio.DebuggerVisualizers VisualizerObjectSource"/> 
		/// will transfer to the visualizer.</param>
		public override void GetData(object target, Stream outgoingData)
		{
			// Non-list targets leave the outgoing stream empty.
			IList list = target as IList;
			if (list == null)
				return;

			SerializeList(list, outgoingData);
		}

		/// <summary>
		/// Transfers the deserialized forwarded data that is a target of the visualizer.
		/// </summary>
		/// <param name="target">The object to be visualized.</param>
		/// <param name="incomingData">The <see cref="T:System.IO IO">Stream</see> containing the deserialized data.</param>
		/// <returns>An object that represents the incoming data after the call to the <see cref="M:Microsoft.VisualStudio.DebuggerVisualizers VisualizerObjectSource.GetData"/> method.</returns>
		public override object CreateReplacementObject(object target, Stream incomingData)
		{
			// The incoming stream holds whatever SerializeList wrote, so it reads back as a list.
			return DeserializeList(incomingData);
		}

		public static IList DeserializeList(Stream stream)
		{
			// Must use the same surrogate selector as SerializeList so that elements whose types
			// are not marked serializable can be rebuilt.
			IFormatter bf = new BinaryFormatter();
			NonSerializableSurrogateSelector surrogateSelector = new NonSerializableSurrogateSelector();
			bf.SurrogateSelector = surrogateSelector;
			IList list = (IList)bf.Deserialize(stream);

			return list;
		}

		/// <summary>
		/// Returns a new stream rewound to the start, ready for ReplaceData to read.
		/// </summary>
		public static Stream SerializeList(IList list)
		{
			// Write the list in binary to the stream.
			Stream stream = new MemoryStream();
			SerializeList(list, stream);
			// Without rewinding, the reader would start at the end and find no data.
			stream.Position = 0;

			return stream;
		}

		public static Stream SerializeList(IList list, Stream stream)
		{
			// Write the list in binary to the stream.
			IFormatter bf = new BinaryFormatter();
			// The selector lets the formatter write elements whose types are not marked
			// serializable instead of throwing a SerializationException.
			NonSerializableSurrogateSelector surrogateSelector = new NonSerializableSurrogateSelector();
			bf.SurrogateSelector = surrogateSelector;
			bf.Serialize(stream, list);

			return stream;
		}
	}
}
