/*
 * Hand-written surrogate for NonSerializableClass, registered for that type alone through a
 * SurrogateSelector, that stores just Id and Name.
 */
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
			NonSerializableClass nonSerializableObject = (NonSerializableClass)obj;

			// Only Id and Name are written, so Time is not carried across a round trip.
			info.AddValue("Id", nonSerializableObject.Id);
			info.AddValue("Name", nonSerializableObject.Name);
		}

		public object SetObjectData(
			object obj,
			SerializationInfo info,
			StreamingContext context,
			ISurrogateSelector selector)
		{
			Debug.Assert(obj is NonSerializableClass, "obj is NonSerializableClass");
			NonSerializableClass nonSerializableObject = (NonSerializableClass)obj;

			// The keys read here must match those written in GetObjectData, or GetInt32 and
			// GetString fail to find them.
			nonSerializableObject.Id = info.GetInt32("Id");
			nonSerializableObject.Name = info.GetString("Name");

			return obj;
		}

		#endregion
	}
}
