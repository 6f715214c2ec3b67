using System;
using System.Collections.Generic;

namespace ListVisualizer.Example
{
	/// <summary>
	/// Small serializable class for <see cref="SerializableListVisualizer"/>.
	/// </summary>
	[Serializable]
	public class SerializableItem
	{
		private string name;
		private int count;


		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		public int Count
		{
			get { return this.count; }
			set { this.count = value; }
		}
	}

	/// <summary>
	/// Small class that is not serializable, since <c>[Serializable]</c> is not inherited.
	/// </summary>
	public class Item : SerializableItem
	{
	}

	/// <summary>
	/// Hosts a list visualizer outside of the debugger.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Shows a list of items that are not serializable, or, given the argument
		/// <c>serializable</c>, a list of serializable items.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			if (args.Length > 0 && args[0] == "serializable")
			{
				List<SerializableItem> list = new List<SerializableItem>();
				list.Add(new SerializableItem() { Name = "Apples", Count = 3 });
				list.Add(new SerializableItem() { Name = "Pears", Count = 5 });
				SerializableListVisualizer.TestShowVisualizer(list);
			}
			else
			{
				List<Item> list = new List<Item>();
				list.Add(new Item() { Name = "Apples", Count = 3 });
				list.Add(new Item() { Name = "Pears", Count = 5 });
				list.Add(new Item() { Name = "Plums", Count = 8 });
				ListVisualizer.TestShowVisualizer(list);
			}
		}
	}
}
