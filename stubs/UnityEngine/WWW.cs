// Stand-in for the Unity engine's WWW: a real HTTP GET that runs in the background.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task download;
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		byte[] bytes = new byte[0];

		public WWW(string url)
		{
			download = Task.Run(async () => {
				try {
					var response = await client.GetAsync(url, cancel.Token);
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
					bytes = await response.Content.ReadAsByteArrayAsync(cancel.Token);
				} catch (Exception e) {
					error = e.Message;
				}
			});
		}

		// Stops a download still running.
		public void Dispose() => cancel.Cancel();

		public bool isDone => download.IsCompleted;
		public string error { get; private set; }
		public string text => Encoding.UTF8.GetString(bytes);

		// A PNG's header gives its width and height.
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return;
			tex.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
			tex.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
		}
	}
}
