/*
 * Hands the reflective field-copying surrogate to the formatter for every type not marked
 * serializable, and leaves marked types to the formatter's normal handling.
 */
using System;
namespace ListVisualizer
{
	using System;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;

	public class NonSerializableSurrogateSelector 
		: ISurrogateSelector
	{
		private ISurrogateSelector nextSelector;

		#region ISurrogateSelector Members

		public void ChainSelector(System.Runtime.Serialization.ISurrogateSelector selector)
		{
			this.nextSelector = selector;
		}

		public System.Runtime.Serialization.ISurrogateSelector GetNextSelector()
		{
			return this.nextSelector;
		}

		public System.Runtime.Serialization.ISerializationSurrogate GetSurrogate(
			Type type, 
			StreamingContext context, 
			out  System.Runtime.Serialization.ISurrogateSelector selector)
		{
			selector = null;

			// A List<T> is marked, so it is written normally, while its elements of an unmarked
			// type such as NonSerializableClass get the surrogate.
			if (type.IsSerializable)
				return null;

			selector = this;
			return new NonSerializableSurrogate();
		}

		#endregion
	}
}
