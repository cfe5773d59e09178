// Stand-in for the Boo / UnityScript runtime helpers (Boo.Lang.dll, UnityScript.Lang.dll)
// that the decompiled UnityScript files call. The NuGet package Boo.Lang is not served here,
// so these are written from what the project calls and nothing more.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	// Boo's Hash: a Hashtable. Add(key, value) makes `new Hash { { "a", "b" } }` work.
	public class Hash : Hashtable
	{
	}

	// Boo's List: a plain untyped list (Add, Remove, RemoveAt, Clear, Count, indexer).
	public class List : ArrayList
	{
	}

	public static class Builtins
	{
		// As in Boo: counts up from begin to end - 1, or down from begin to end + 1 when
		// begin > end; empty when begin == end.
		public static IEnumerable<int> range(int begin, int end)
		{
			if (begin < end)
			{
				for (int i = begin; i < end; i++)
					yield return i;
			}
			else
			{
				for (int i = begin; i > end; i--)
					yield return i;
			}
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value)
		{
			if (value is int i)
				return i;
			return ((IConvertible)value).ToInt32(null);
		}

		// A negative index counts from the end: -1 is the last element.
		public static int NormalizeArrayIndex(Array target, int index)
		{
			return index < 0 ? index + target.Length : index;
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			return ((IEnumerable)obj).GetEnumerator();
		}

		// UnityScript writes a changed loop variable back into an updatable list enumerator.
		// A plain enumerator (all the project iterates) has nothing to write back to.
		public static void Update(IEnumerator enumerator, object newValue)
		{
		}
	}
}
