// Stand-in for UnityScript's runtime (UnityScript.Lang): the dynamic Array.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly ArrayList items;

		public Array() { items = new ArrayList(); }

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

		public IEnumerator GetEnumerator() => new Enumerador(this);

		class Enumerador : IEnumerator
		{
			readonly Array array;
			int indice = -1;
			public Enumerador(Array array) { this.array = array; }
			public object Current => array[indice];
			public bool MoveNext() => ++indice < array.length;
			public void Reset() => indice = -1;
		}
	}
}
