using System;

namespace ListVisualizer.Tests
{
	/// <summary>
	/// Serializable class with non-serializable derived class.
	/// </summary>
	public class BaseTestClass
	{
		/// <summary>
		/// The class carries no serializable attribute, so the surrogate handles this field when
		/// walking base types.
		/// </summary>
		private int baseI = 0;


		public int BaseI
		{
			get { return baseI; }
			set { baseI = value; }
		}
	}
}
