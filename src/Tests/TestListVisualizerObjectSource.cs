/*
 * Checks that a list of DerivedTestClass survives SerializeList followed by DeserializeList with
 * its count and every checked property intact. It also checks that GetData leaves the stream empty
 * when handed an object that is not a list.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;

namespace ListVisualizer.Tests
{
	[TestFixture]
	public class TestListVisualizerObjectSource
	{
		[Test]
		public void TestSerializeDeserializeList()
		{
			List<DerivedTestClass> original = DerivedTestClass.CreateList();

			IList list = ListVisualizerObjectSource.DeserializeList(
				ListVisualizerObjectSource.SerializeList(original));

			// Count is compared first, so the indexed loop below cannot run past the end of the
			// list read back.
			Assert.AreEqual(original.Count, list.Count);
			for (int index = 0; index < original.Count; index++)
			{
				DerivedTestClass item = (DerivedTestClass)list[index];
				Assert.AreEqual(original[index].BaseI, item.BaseI);
				Assert.AreEqual(original[index].S1, item.S1);
				Assert.AreEqual(original[index].S2, item.S2);
				Assert.AreEqual(original[index].I1, item.I1);
				Assert.AreEqual(original[index].Time, item.Time);
			}
		}

		[Test]
		public void TestGetDataWritesNothingForObjectThatIsNotList()
		{
			MemoryStream stream = new MemoryStream();

			new ListVisualizerObjectSource().GetData(new NonSerializableClass(1, "Name1"), stream);

			Assert.AreEqual(0, stream.Length);
		}
	}
}
