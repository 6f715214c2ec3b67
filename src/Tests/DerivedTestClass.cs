/*
 * Sample element type that adds private fields to those inherited from BaseTestClass, so the
 * reflective surrogate has fields on two levels; through it an instance is stored under keys such
 * as DerivedTestClass+s1 and BaseTestClass+baseI.
 */
using System;
using System.Collections.Generic;

namespace ListVisualizer.Tests
{
	/// <summary>
	/// Non-serializable class that derives from serializable class.
	/// <c>BaseTestClass</c>.
	/// </summary>
	public class DerivedTestClass : BaseTestClass
	{
		private string s1;
		private string s2;
		private int i;
		private DateTime date;


		public DerivedTestClass()
		{
			this.Time = DateTime.Now;
		}

		public string S1
		{
			get { return s1; }
			set { s1 = value; }
		}

		public string S2
		{
			get { return s2; }
			set { s2 = value; }
		}

		public int I1
		{
			get { return i; }
			set { i = value; }
		}

		public DateTime Time
		{
			get { return date; }
			set { date = value; }
		}

		/// <summary>
		/// Two items with distinct BaseI and I1 values; Time comes from the constructor.
		/// </summary>
		public static List<DerivedTestClass> CreateList()
		{
			List<DerivedTestClass> list = new List<DerivedTestClass>();
			list.Add(new DerivedTestClass() { BaseI = 1, S1 = "String1", S2 = "String2", I1 = 123 });
			list.Add(new DerivedTestClass() { BaseI = 2, S1 = "String3", S2 = "String3", I1 = 43243});

			return list;
		}
	}
}
