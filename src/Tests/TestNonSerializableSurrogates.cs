/*
 * NUnit round-trip tests of NonSerializableSurrogateSelector through BinaryFormatter and a
 * MemoryStream: one unmarked object, a list of them, and an object whose base and derived class
 * each declare a private field named i. Every test serializes with the selector set, rewinds the
 * stream and deserializes with the same formatter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using NUnit.Framework;

namespace ListVisualizer.Tests
{
	/// <summary>
	/// Neither class is marked serializable, so both levels go through the reflective surrogate.
	/// </summary>
	public class BaseClass
	{
		int i = 0;
		int i1 = 0;


		public int I1
		{
			get { return i1; }
			set { i1 = value; }
		}

		public int PublicI
		{
			get { return i; }
			set { i = value; }
		}
	}

	public class DerivedClass : BaseClass
	{
		/// <summary>
		/// Same name as the private i in BaseClass; the surrogate stores them under DerivedClass+i
		/// and BaseClass+i.
		/// </summary>
		int i = 0;
		int i2 = 0;


		public int I2
		{
			get { return i2; }
			set { i2 = value; }
		}

		public int DerivedI
		{
			get { return i; }
			set { i = value; }
		}
	}

	[TestFixture]
	public class TestNonSerializableSurrogates
	{
		[Test]
		public void TestNonSerializableClassSerialization()
		{
			NonSerializableClass nonSerializableObject = new NonSerializableClass();
			nonSerializableObject.Id = 47;
			nonSerializableObject.Name = "TestName";

			// Serialize deserialize the object and check that the props are equal.
			BinaryFormatter formatter = new BinaryFormatter();

			// IMPORTANT: need to set this or we'll get a SerializationException for non serializable classes
			//			  (type isn't marked as serializable).
			formatter.SurrogateSelector = new NonSerializableSurrogateSelector();

			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, nonSerializableObject);

				// Rewinding is required because Serialize leaves the position at the end, where
				// Deserialize would find no data.
				stream.Position = 0;

				NonSerializableClass deserializedObject =
					(NonSerializableClass)formatter.Deserialize(stream);

				Assert.AreEqual(nonSerializableObject.Id, deserializedObject.Id);
				Assert.AreEqual(nonSerializableObject.Name, deserializedObject.Name);
			}
		}

		[Test]
		public void TestNonSerializableListSerialization()
		{
			// The list type is marked serializable and is written normally; only its elements go
			// through the surrogate.
			List<NonSerializableClass> nonSerializableList = new List<NonSerializableClass>();
			nonSerializableList.Add(new NonSerializableClass(1, "Name1"));
			nonSerializableList.Add(new NonSerializableClass(2, "Name2"));

			MemoryStream stream = new MemoryStream();

			// Serialize:
			NonSerializableSurrogateSelector selector =
				new NonSerializableSurrogateSelector();

			BinaryFormatter formatter = new BinaryFormatter();
			formatter.SurrogateSelector = selector;
			formatter.Serialize(stream, nonSerializableList);

			stream.Position = 0;

			// Deserialize:
			List<NonSerializableClass> list =
				(List<NonSerializableClass>)formatter.Deserialize(stream);

			// No assertions here; the test passes if deserializing does not throw, and the items
			// print as (1, Name1) and (2, Name2).
			foreach (NonSerializableClass i in list)
			{
				Console.WriteLine(i);
			}
		}


		[Test]
		public void TestWithInheritanceHierarchy()
		{
			DerivedClass derivedObject = new DerivedClass();

			// Four distinct values, so if the two i fields were swapped, PublicI would come back
			// as 4 and DerivedI as 3 and the asserts would fail.
			derivedObject.I1 = 1;
			derivedObject.I2 = 2;
			derivedObject.PublicI = 3;
			derivedObject.DerivedI = 4;

			MemoryStream stream = new MemoryStream();

			// IMPORTANT: need to set this or we'll get a SerializationException for non serializable classes
			//			  (type isn't marked as serializable).
			NonSerializableSurrogateSelector selector = new NonSerializableSurrogateSelector();

			// Serialize deserialize the object and check that the props are equal.
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.SurrogateSelector = selector;

			formatter.Serialize(stream, derivedObject);

			stream.Position = 0;

			DerivedClass deserializedObject =
				(DerivedClass)formatter.Deserialize(stream);

			Assert.AreEqual(derivedObject.I1, deserializedObject.I1);
			Assert.AreEqual(derivedObject.I2, deserializedObject.I2);
			Assert.AreEqual(derivedObject.PublicI, deserializedObject.PublicI);
			Assert.AreEqual(derivedObject.DerivedI, deserializedObject.DerivedI);
		}
	}
}
