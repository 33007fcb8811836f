using System.Collections.Generic;
using System.Text.Json;

namespace Crosspromo
{
	public class GameItem
	{
		public string ImageUrl;
		public string DownloadUrl;
		
		// The list is a JSON array of objects with the keys ImageUrl and DownloadUrl.
		public static List<GameItem> ParseItems(string json)
		{
			return JsonSerializer.Deserialize<List<GameItem>>(json, new JsonSerializerOptions { IncludeFields = true });
		}
	}
}
