// Stands in for the plug-in's Utils.logObject: prints an object, a list item by item.
using System.Collections;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable lista = obj as IEnumerable;
			if (lista == null || obj is string)
			{
				Debug.Log(obj == null ? "null" : obj.ToString());
				return;
			}
			int n = 0;
			foreach (object item in lista)
			{
				Debug.Log(item == null ? "null" : item.ToString());
				n++;
			}
			if (n == 0)
			{
				Debug.Log("(empty list)");
			}
		}
	}
}
