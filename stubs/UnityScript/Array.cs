// Stand-in for UnityScript's Array: new Array(n) holds n empty slots, read and written by index.
namespace UnityScript.Lang
{
	public class Array
	{
		readonly object[] items;
		public Array(int length) => items = new object[length];
		public object this[int index] { get => items[index]; set => items[index] = value; }
	}
}
