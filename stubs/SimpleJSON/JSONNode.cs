// Stands in for the SimpleJSON library's JSONNode: a read-only view over a System.Text.Json element.
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		private readonly JsonElement element;
		private readonly bool existe;

		internal JSONNode(JsonElement element)
		{
			this.element = element;
			existe = true;
		}

		// A missing key or index: Value "", AsInt 0, Count 0, and its own indexers give missing nodes.
		private JSONNode()
		{
		}

		private JsonValueKind Kind
		{
			get { return existe ? element.ValueKind : JsonValueKind.Undefined; }
		}

		// Arrays by index; objects by position of their keys, as the library did.
		public JSONNode this[int aIndex]
		{
			get
			{
				if (aIndex < 0 || aIndex >= Count)
				{
					return new JSONNode();
				}
				if (Kind == JsonValueKind.Array)
				{
					return new JSONNode(element[aIndex]);
				}
				return new JSONNode(element.EnumerateObject().ElementAt(aIndex).Value);
			}
		}

		public JSONNode this[string aKey]
		{
			get
			{
				JsonElement valor;
				if (Kind == JsonValueKind.Object && element.TryGetProperty(aKey, out valor))
				{
					return new JSONNode(valor);
				}
				return new JSONNode();
			}
		}

		public int Count
		{
			get
			{
				if (Kind == JsonValueKind.Array)
				{
					return element.GetArrayLength();
				}
				if (Kind == JsonValueKind.Object)
				{
					return element.EnumerateObject().Count();
				}
				return 0;
			}
		}

		// A string's text, a number's text as written, "true"/"false"; "" for anything else.
		public string Value
		{
			get
			{
				switch (Kind)
				{
					case JsonValueKind.String:
						return element.GetString();
					case JsonValueKind.Number:
						return element.GetRawText();
					case JsonValueKind.True:
						return "true";
					case JsonValueKind.False:
						return "false";
					default:
						return string.Empty;
				}
			}
		}

		// Value read as a number (invariant culture) and cut to an int, as the library did; 0 if it is not one.
		public int AsInt
		{
			get
			{
				double numero;
				if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out numero))
				{
					return (int)numero;
				}
				return 0;
			}
		}
	}
}
