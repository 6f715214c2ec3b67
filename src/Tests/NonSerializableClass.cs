/*
 * Test element type with no serializable mark, so BinaryFormatter handles it only through a
 * surrogate; equality and the text form use only id and name.
 */
using System;

namespace ListVisualizer.Tests
{
	/// <summary>
	/// Non-serializable class for testing surrogate serialization.
	/// </summary>
	public class NonSerializableClass
	{
		public NonSerializableClass()
		{			
		}

		public NonSerializableClass(int id, string name)
			: this()
		{
			this.id = id;
			this.Name = name;
		}


		private int id;
		public int Id
		{
			get { return this.id; }
            set { this.id = value; }
		}


		private DateTime time;
		public DateTime Time
		{
			get { return this.time; }
			set { this.time = value; }
		}

		public void SetTimeNow()
		{
			this.Time = DateTime.Now;
		}


		private string name = null;
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}


		/// <summary>
		/// Time is left out of equality, and GetHashCode returns id, so objects that are equal
		/// always share a hash code.
		/// </summary>
		public override bool  Equals(object obj)
		{
			NonSerializableClass nonSerializableObject = obj as NonSerializableClass;
			return nonSerializableObject != null
				&& this.id == nonSerializableObject.Id
				&& this.name == nonSerializableObject.Name;
		}

		public override int  GetHashCode()
		{
			return this.id;
		}

		/// <summary>
		/// Gives, for example, (1, Name1), which is what the list test prints.
		/// </summary>
		public override string  ToString()
		{
			return "(" + this.id + ", " + this.name + ")";
		}
	}
}
