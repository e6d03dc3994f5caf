// Stand-in for UnityScript's runtime (UnityScript.Lang): the dynamic Array and the enumeration helpers.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly ArrayList items;

		public Array() { items = new ArrayList(); }
		public Array(params object[] values) { items = new ArrayList(values); }

		public int length => items.Count;

		public object this[int index]
		{
			get => items[index];
			set => items[index] = value;
		}

		public void Push(object value) => items.Add(value);
		public void push(object value) => items.Add(value);

		public object Shift()
		{
			object primero = items[0];
			items.RemoveAt(0);
			return primero;
		}

		public void Clear() => items.Clear();

		public System.Array ToBuiltin(Type type) => items.ToArray(type);

		public IEnumerator GetEnumerator() => new Enumerador(this);

		// Keeps its place, so that UnityRuntimeServices.Update can write the current item back.
		internal class Enumerador : IEnumerator
		{
			internal readonly Array array;
			internal int indice = -1;
			public Enumerador(Array array) { this.array = array; }
			public object Current => array[indice];
			public bool MoveNext() => ++indice < array.length;
			public void Reset() => indice = -1;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();

		public static void Update(IEnumerator e, object newValue)
		{
			if (e is Array.Enumerador a) a.array[a.indice] = newValue;
		}
	}
}
