/*
 * Manual test, run only when chosen explicitly, that opens the list visualizer outside the
 * debugger on a list whose elements are not marked serializable.
 */
using System.Collections.Generic;
using NUnit.Framework;

namespace ListVisualizer.Tests
{
    [TestFixture]
	public class TestVisualizer
	{
		[Test]
		[Explicit]
		public void Test()
        {
			List<NonSerializableClass> list = new List<NonSerializableClass>();
			NonSerializableClass o1 = new NonSerializableClass(1, "Name1");
			NonSerializableClass o2 = new NonSerializableClass(2, "Name2");
			list.Add(o1);
			list.Add(o2);

			// Test the visualizer by hosting it outside the debugger.
			ListVisualizer.TestShowVisualizer(list);
        }
	}
}
