using System.Diagnostics;
using System.Runtime.Serialization;

namespace ListVisualizer.Tests
{
	/// <summary>
	/// Surrogate class for serializing and deserializing
	/// non-serializable class.
	/// </summary>
	public class NonSerializableClassSurrogate : ISerializationSurrogate
	{
		#region ISerializationSurrogate Members

		public void GetObjectData(
			object obj,
			SerializationInfo info,
			StreamingContext context)
		{
			Debug.Assert(obj is NonSerializableClass, "obj is NonSerializableClass");
			NonSerializableClass surrogateClass = (NonSerializableClass)obj;

			info.AddValue("Id", surrogateClass.Id);
			info.AddValue("Name", surrogateClass.Name);
		}

		public object SetObjectData(
			object obj,
			SerializationInfo info,
			StreamingContext context,
			ISurrogateSelector selector)
		{
			Debug.Assert(obj is NonSerializableClass, "obj is NonSerializableClass");
			NonSerializableClass surrogateClass = (NonSerializableClass)obj;

			surrogateClass.Id = info.GetInt32("Id");
			surrogateClass.Name = info.GetString("Name");

			return obj;
		}

		#endregion
	}
}
