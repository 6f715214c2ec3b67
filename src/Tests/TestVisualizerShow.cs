/*
 * Drives both list visualizers through their protected Show without the debugger. TestDebugger
 * writes the list into its own stream with a chosen object source, acts as both dialog service and
 * object provider, edits the first grid row, and keeps whatever reaches ReplaceData. The tests
 * read that stream back and check that read-only or cancelled runs send nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.VisualStudio.DebuggerVisualizers;
using NUnit.Framework;

namespace ListVisualizer.Tests
{
	/// <summary>
	/// Serializable class for <see cref="SerializableListVisualizer"/>.
	/// </summary>
	[Serializable]
	public class SerializableTestClass
	{
		private string name;


		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
	}

	/// <summary>
	/// Exposes the protected <c>Show</c> of <see cref="ListVisualizer"/>.
	/// </summary>
	public class ShownListVisualizer : ListVisualizer
	{
		public void ShowFromDebugger(TestDebugger debugger)
		{
			this.Show(debugger, debugger);
		}
	}

	/// <summary>
	/// Exposes the protected <c>Show</c> of <see cref="SerializableListVisualizer"/>.
	/// </summary>
	public class ShownSerializableListVisualizer : SerializableListVisualizer
	{
		public void ShowFromDebugger(TestDebugger debugger)
		{
			this.Show(debugger, debugger);
		}
	}

	/// <summary>
	/// Plays the debugger's part: hands on the list written by an object source, shows the form,
	/// edits the first row's cell in a column as a person would, and answers.
	/// </summary>
	public class TestDebugger : IDialogVisualizerService, IVisualizerObjectProvider
	{
		/// <summary>
		/// Filled once by the object source in the constructor; GetData rewinds it so that every
		/// read starts at the beginning.
		/// </summary>
		private readonly MemoryStream data = new MemoryStream();
		private readonly string column;
		private readonly bool isObjectReplaceable;
		private readonly DialogResult answer;

		/// <summary>
		/// Set during the run for the tests to inspect: the grid's ReadOnly flag as shown, and the
		/// stream given to ReplaceData, which stays null if nothing is sent back.
		/// </summary>
		public bool GridReadOnly;
		public Stream ReplacedData;

		public TestDebugger(VisualizerObjectSource objectSource, IList list, string column, bool isObjectReplaceable, DialogResult answer)
		{
			objectSource.GetData(list, this.data);
			this.column = column;
			this.isObjectReplaceable = isObjectReplaceable;
			this.answer = answer;
		}

		public DialogResult ShowDialog(Form form)
		{
			form.Show();
			// Single throws unless exactly one DataGridView sits among the form's direct controls,
			// so nesting the grid in a panel would break this lookup.
			DataGridView grid = form.Controls.OfType<DataGridView>().Single();
			this.GridReadOnly = grid.ReadOnly;
			grid.CurrentCell = grid.Rows[0].Cells[this.column];
			// BeginEdit returns false on a read-only cell, so the read-only case skips the edit
			// instead of failing; EndEdit commits the typed text to the bound element.
			if (grid.BeginEdit(true))
			{
				grid.EditingControl.Text = "Edited";
				grid.EndEdit();
			}
			// The form is only shown and hidden, never run modally, so the result is the answer
			// the test chose, not a button press.
			form.Hide();
			return this.answer;
		}

		public bool IsObjectReplaceable
		{
			get { return this.isObjectReplaceable; }
		}

		public Stream GetData()
		{
			this.data.Position = 0;
			return this.data;
		}

		public object GetObject()
		{
			return new BinaryFormatter().Deserialize(this.GetData());
		}

		public void ReplaceData(Stream newObjectData)
		{
			this.ReplacedData = newObjectData;
		}
	}

	[TestFixture]
	public class TestVisualizerShow
	{
		[Test]
		public void TestListVisualizerSendsEditBack()
		{
			TestDebugger debugger = new TestDebugger(new ListVisualizerObjectSource(),
				DerivedTestClass.CreateList(), "S1", true, DialogResult.OK);
			new ShownListVisualizer().ShowFromDebugger(debugger);

			// The returned stream is read with the same kind of object source that wrote it, as
			// the debuggee side would read it.
			IList list = (IList)new ListVisualizerObjectSource().CreateReplacementObject(null, debugger.ReplacedData);

			Assert.AreEqual(2, list.Count);
			Assert.AreEqual("Edited", ((DerivedTestClass)list[0]).S1);
			Assert.AreEqual(1, ((DerivedTestClass)list[0]).BaseI);
			Assert.AreEqual("String3", ((DerivedTestClass)list[1]).S1);
			Assert.AreEqual(2, ((DerivedTestClass)list[1]).BaseI);
		}

		[Test]
		public void TestSerializableListVisualizerSendsEditBack()
		{
			List<SerializableTestClass> original = new List<SerializableTestClass>();
			original.Add(new SerializableTestClass() { Name = "Name1" });
			original.Add(new SerializableTestClass() { Name = "Name2" });
			TestDebugger debugger = new TestDebugger(new VisualizerObjectSource(), original, "Name", true, DialogResult.OK);
			new ShownSerializableListVisualizer().ShowFromDebugger(debugger);

			IList list = (IList)new VisualizerObjectSource().CreateReplacementObject(null, debugger.ReplacedData);

			Assert.AreEqual(2, list.Count);
			Assert.AreEqual("Edited", ((SerializableTestClass)list[0]).Name);
			Assert.AreEqual("Name2", ((SerializableTestClass)list[1]).Name);
		}

		[Test]
		public void TestNothingSentBackWhenReadOnlyOrCancelled()
		{
			// With the object not replaceable, the grid must come up read-only and no stream may
			// reach ReplaceData, even though the answer is OK.
			TestDebugger readOnly = new TestDebugger(new ListVisualizerObjectSource(),
				DerivedTestClass.CreateList(), "S1", false, DialogResult.OK);
			new ShownListVisualizer().ShowFromDebugger(readOnly);

			Assert.IsTrue(readOnly.GridReadOnly);
			Assert.IsNull(readOnly.ReplacedData);

			// Here the object is replaceable but the dialog answers Cancel, which must also send
			// nothing back.
			TestDebugger cancelled = new TestDebugger(new ListVisualizerObjectSource(),
				DerivedTestClass.CreateList(), "S1", true, DialogResult.Cancel);
			new ShownListVisualizer().ShowFromDebugger(cancelled);

			Assert.IsNull(cancelled.ReplacedData);
		}
	}
}
