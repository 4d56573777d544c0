// Stand-in for the Unity engine's JsonUtility (no engine here): the engine's field rules over System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Like the engine: only fields are serialized (public ones and [SerializeField] private ones, not static,
	/// readonly or [NonSerialized]); enums are numbers; null strings write "", null lists [], null nested
	/// objects a default object; fields missing from the JSON keep their values.
	/// </summary>
	public static class JsonUtility
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const int MaxDepth = 10;

		public static string ToJson(object obj)
		{
			return ToJson(obj, false);
		}

		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null)
				return "";
			JsonWriterOptions options = new JsonWriterOptions { Indented = prettyPrint, IndentSize = 4, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
			using (MemoryStream ms = new MemoryStream())
			{
				using (Utf8JsonWriter w = new Utf8JsonWriter(ms, options))
					WriteObject(w, obj, obj.GetType(), 0);
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}

		public static T FromJson<T>(string json)
		{
			return (T)FromJson(json, typeof(T));
		}

		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json))
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (typeof(Object).IsAssignableFrom(type))
				throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
			object target = Create(type);
			// Malformed JSON throws System.Text.Json's JsonException here, whereas Unity throws an
			// ArgumentException ("JSON parse error"), so a catch for ArgumentException will not
			// catch it.
			using (JsonDocument doc = JsonDocument.Parse(json))
				ReadObject(doc.RootElement, target, target.GetType(), 0);
			return target;
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			if (string.IsNullOrEmpty(json))
				return;
			if (objectToOverwrite == null)
				throw new ArgumentNullException("objectToOverwrite");
			using (JsonDocument doc = JsonDocument.Parse(json))
				ReadObject(doc.RootElement, objectToOverwrite, objectToOverwrite.GetType(), 0);
		}

		// ---- Field rules ---------------------------------------------------------------

		static bool IsEngineBase(Type t)
		{
			return t == null || t == typeof(object) || t == typeof(ValueType) || t == typeof(Object) || t == typeof(Component)
				|| t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			List<Type> chain = new List<Type>();
			for (Type t = type; !IsEngineBase(t); t = t.BaseType)
				chain.Insert(0, t);
			foreach (Type t in chain)
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
						continue;
					if (IsSerializableType(f.FieldType, true))
						yield return f;
				}
		}

		static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		static Type ElementType(Type t)
		{
			return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
		}

		static bool IsSerializableType(Type t, bool allowCollection)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string))
				return t != typeof(IntPtr) && t != typeof(UIntPtr);
			if ((t.IsArray && t.GetArrayRank() == 1) || IsList(t))
				return allowCollection && IsSerializableType(ElementType(t), false);
			if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericType)
				return false;
			if (t.IsValueType && t.Namespace == "UnityEngine")
				return true;
			return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
		}

		static object Create(Type type)
		{
			if (type.IsValueType)
				return Activator.CreateInstance(type);
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
		}

		// ---- Writing -------------------------------------------------------------------

		static void WriteObject(Utf8JsonWriter w, object obj, Type type, int depth)
		{
			w.WriteStartObject();
			if (depth <= MaxDepth)
			{
				if (obj == null)
					obj = Create(type);
				foreach (FieldInfo f in SerializedFields(type))
				{
					w.WritePropertyName(f.Name);
					WriteValue(w, f.GetValue(obj), f.FieldType, depth);
				}
			}
			w.WriteEndObject();
		}

		static void WriteValue(Utf8JsonWriter w, object value, Type type, int depth)
		{
			if (type == typeof(string))
				w.WriteStringValue((string)value ?? "");
			else if (type == typeof(bool))
				w.WriteBooleanValue((bool)value);
			else if (type == typeof(float))
				w.WriteNumberValue((float)value);
			else if (type == typeof(double))
				w.WriteNumberValue((double)value);
			else if (type == typeof(ulong))
				w.WriteNumberValue((ulong)value);
			else if (type.IsEnum || type.IsPrimitive)
				w.WriteNumberValue(Convert.ToInt64(value));
			else if (type.IsArray || IsList(type))
			{
				w.WriteStartArray();
				if (value != null)
					foreach (object item in (IEnumerable)value)
						WriteValue(w, item, ElementType(type), depth + 1);
				w.WriteEndArray();
			}
			else
				WriteObject(w, value, type, depth + 1);
		}

		// ---- Reading -------------------------------------------------------------------

		static void ReadObject(JsonElement e, object target, Type type, int depth)
		{
			if (e.ValueKind != JsonValueKind.Object || depth > MaxDepth)
				return;
			foreach (FieldInfo f in SerializedFields(type))
			{
				JsonElement v;
				if (e.TryGetProperty(f.Name, out v))
					f.SetValue(target, ReadValue(v, f.FieldType, f.GetValue(target), depth));
			}
		}

		/// <summary>The value read from e as type; a value of the wrong kind leaves existing as it is.</summary>
		static object ReadValue(JsonElement e, Type type, object existing, int depth)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.String:
					return type == typeof(string) ? e.GetString() : existing;
				case JsonValueKind.True:
				case JsonValueKind.False:
					return type == typeof(bool) ? e.GetBoolean() : existing;
				case JsonValueKind.Number:
					if (type.IsEnum)
						return Enum.ToObject(type, e.TryGetInt64(out long n) ? n : (long)e.GetDouble());
					if (type == typeof(float))
						return e.GetSingle();
					if (type == typeof(double))
						return e.GetDouble();
					if (type.IsPrimitive && type != typeof(bool))
						return e.TryGetInt64(out long l) ? Convert.ChangeType(l, type) : Convert.ChangeType(Math.Truncate(e.GetDouble()), type);
					return existing;
				case JsonValueKind.Array:
					if (!type.IsArray && !IsList(type))
						return existing;
					Type et = ElementType(type);
					List<object> items = new List<object>();
					foreach (JsonElement item in e.EnumerateArray())
						items.Add(ReadValue(item, et, et.IsValueType ? Activator.CreateInstance(et) : null, depth + 1));
					if (type.IsArray)
					{
						Array array = Array.CreateInstance(et, items.Count);
						for (int i = 0; i < items.Count; i++)
							array.SetValue(items[i], i);
						return array;
					}
					IList list = (IList)Activator.CreateInstance(type);
					foreach (object item in items)
						list.Add(item);
					return list;
				case JsonValueKind.Object:
					if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsArray || IsList(type))
						return existing;
					object target = existing ?? Create(type);
					ReadObject(e, target, type, depth + 1);
					return target;
				default:
					return existing;
			}
		}
	}
}
