// Stands in for the SimpleJSON library's JSON.Parse; the parsing is done by System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		private static readonly JsonDocumentOptions opciones = new JsonDocumentOptions
		{
			AllowTrailingCommas = true,
			CommentHandling = JsonCommentHandling.Skip
		};

		// As the library did, empty text gives null; text that is not JSON throws JsonException.
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrWhiteSpace(aJSON))
			{
				return null;
			}
			using (JsonDocument doc = JsonDocument.Parse(aJSON, opciones))
			{
				return new JSONNode(doc.RootElement.Clone());
			}
		}
	}
}
