using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using NUnit.Framework;

namespace ListVisualizer.Tests
{
	[TestFixture]
	public class TestSurrogateSerialization
	{
		[Test]
		public void Test()
		{
			NonSerializableClass nonSerializableObject = new NonSerializableClass();
			nonSerializableObject.Id = 47;
			nonSerializableObject.Name = "TestName";

			// Serialize deserialize the object and check that the props are equal.
			BinaryFormatter formatter = new BinaryFormatter();

			// IMPORTANT: need to set this or we'll get a SerializationException
			// (type isn't marked as serializable).
			SurrogateSelector surrogateSelector = new SurrogateSelector();
			// Registers a hand-written surrogate for exactly this type, and
			// StreamingContextStates.All makes it match any context.
			surrogateSelector.AddSurrogate(typeof(NonSerializableClass),
				new StreamingContext(StreamingContextStates.All),
				new NonSerializableClassSurrogate());
			formatter.SurrogateSelector = surrogateSelector;

			
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, nonSerializableObject);

				stream.Position = 0;

				NonSerializableClass deserializedObject =
					(NonSerializableClass)formatter.Deserialize(stream);

				// Only Id and Name are carried by the surrogate, so only those are compared.
				Assert.AreEqual(nonSerializableObject.Id, deserializedObject.Id);
				Assert.AreEqual(nonSerializableObject.Name, deserializedObject.Name);
			}
		}
	}
}
