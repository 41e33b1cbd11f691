// Stand-in for UnityScript.Lang, the UnityScript runtime that the decompiled scripts call: array
// length, the dynamic Array, and the write-back that UnityScript does after a foreach.
using System.Collections;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array array) { return array.Length; }
	}

	public class Array : IEnumerable
	{
		readonly ArrayList m_Items = new ArrayList();

		public void Push(object value) { m_Items.Add(value); }
		public IEnumerator GetEnumerator() { return m_Items.GetEnumerator(); }
	}

	public static class UnityRuntimeServices
	{
		// UnityScript writes a changed value-type loop variable back; the scripts only pass objects.
		public static void Update(IEnumerator e, object newValue) { }
	}
}
