/*
 * Lets BinaryFormatter copy objects of types without the serializable mark field by field through
 * reflection; reading and writing walk the same chain of types, so the keys written match the keys
 * read.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace ListVisualizer
{
	public class NonSerializableSurrogate : ISerializationSurrogate
	{
		/// <summary>
		/// DeclaredOnly limits each step of the walk to the type's own fields, so each field is
		/// written once.
		/// </summary>
		private const BindingFlags flags = BindingFlags.DeclaredOnly
			| BindingFlags.Instance
			| BindingFlags.Public
			| BindingFlags.NonPublic;


		public void GetObjectData(
			object obj,
			SerializationInfo info,
			StreamingContext context)
		{
			SerializeFields(obj, obj.GetType(), info);
		}

		public object SetObjectData(
			object obj,
			SerializationInfo info,
			StreamingContext context,
			ISurrogateSelector selector)
		{
			DeserializeFields(obj, obj.GetType(), info);
			return obj;
		}

		private static void SerializeFields(
			object obj,
			Type type,
			SerializationInfo info)
		{
			// The walk stops at object, which has no instance fields to copy.
			if (type == typeof(object))
				return;

			FieldInfo[] fields =
				type.GetFields(flags);
			
			foreach (FieldInfo field in fields)
			{
				if (field.IsNotSerialized)
					continue;

				// The type prefix keeps same-named fields apart: BaseClass and DerivedClass each
				// declare i, giving the keys BaseClass+i and DerivedClass+i.
				string name = type.Name + "+" + field.Name;
				info.AddValue(name, field.GetValue(obj));
			}

			SerializeFields(obj, type.BaseType, info);
		}

		private static void DeserializeFields(
			object obj,
			Type type,
			SerializationInfo info)
		{
			if (type == typeof(object))
				return;

			FieldInfo[] fields =
				type.GetFields(flags);

			foreach (FieldInfo field in fields)
			{
				if (field.IsNotSerialized)
					continue;

				string name = type.Name + "+" + field.Name;
				object value = info.GetValue(name, field.FieldType);
				field.SetValue(obj, value);
			}

			DeserializeFields(obj, type.BaseType, info);
		}
	}
}
