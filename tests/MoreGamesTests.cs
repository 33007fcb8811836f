/*
 * Drives the more-games screen end to end: a local HttpListener serves a JSON list and two
 * header-only PNGs, and the manager, built by the helper around an item prefab, must fill its
 * scroll content with one item per game. Loading runs alongside the frames, so checks poll through
 * Until rather than stepping a fixed time.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Crosspromo;
using UnityEngine;
using Xunit;

public class MoreGamesTests : Scene
{
	static MoreGamesManager MoreGames(string address)
	{
		var item = Add<MeshFilter>("Item");
		item.sharedMesh = new Mesh { vertices = new[] { new Vector3(-1, -1, 0), new Vector3(1, 1, 0) } };
		var content = item.gameObject.AddComponent<MoreGamesItem>();
		content.DownloadButton = Add<tk2dUIItem>("Download");
		content.Sprite = Add<tk2dSprite>("Picture");
		content.DownloadButton.transform.parent = content.Sprite.transform.parent = item.transform;
		var manager = Add<MoreGamesManager>("MoreGames");
		manager.ItemPrefab = item.gameObject;
		manager.CloseButton = Add<tk2dUIItem>("Close");
		manager.Scrollable = Add<tk2dUIScrollableArea>("Scroll");
		manager.Scrollable.contentContainer = new GameObject("Content");
		manager.ItemsUrl = address;
		return manager;
	}

	static void Until(Func<bool> done)
	{
		// Up to 500 frames with a 10 ms real sleep each, about five seconds, give background work
		// time to finish; the final assert fails if done never turns true.
		for (int i = 0; i < 500 && !done(); i++) {
			Host.Frame(0.01f);
			Thread.Sleep(10);
		}
		Assert.True(done());
	}

	// A header-only PNG: the signature and the IHDR chunk with the width and height.
	static byte[] Png(byte width, byte height) =>
		new byte[] { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, width, 0, 0, 0, height, 8, 6, 0, 0, 0 };

	[Fact]
	public void TheListBecomesOneItemPerGameWithItsPictureAndDownloadAddress()
	{
		// Port 0 lets the system pick a free port; the probe is stopped so HttpListener can bind
		// it.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		using var server = new HttpListener { Prefixes = { root } };
		server.Start();
		string list = "[{\"ImageUrl\":\"" + root + "a.png\",\"DownloadUrl\":\"market://a\"},{\"ImageUrl\":\"" + root + "b.png\",\"DownloadUrl\":\"market://b\"}]";
		Task.Run(async () => {
			while (server.IsListening) {
				var call = await server.GetContextAsync();
				string path = call.Request.Url.AbsolutePath;
				// Any path other than the two images gets the list, so games.json resolves to it.
				byte[] body = path == "/a.png" ? Png(64, 32) : path == "/b.png" ? Png(128, 64) : System.Text.Encoding.UTF8.GetBytes(list);
				call.Response.OutputStream.Write(body);
				call.Response.Close();
			}
		});
		var manager = MoreGames(root + "games.json");
		var content = manager.Scrollable.contentContainer.transform;
		Until(() => content.childCount == 2 && Enumerable.Range(0, 2).All(i => content.GetChild(i).GetComponent<MoreGamesItem>().Sprite.color.a == 1));
		var items = Enumerable.Range(0, 2).Select(i => content.GetChild(i).GetComponent<MoreGamesItem>()).ToArray();
		// The second item sits 3.5 below the first, and the content length is 5.5 × 1.02 = 5.61.
		Near(new Vector3(0, -3.5f, 0), items[1].transform.localPosition);
		Assert.Equal(5.5f * 1.02f, manager.Scrollable.ContentLength, 3);
		Assert.Equal((128, 64), (items[1].Sprite.Collection.texture.width, items[1].Sprite.Collection.texture.height));
		items[1].DownloadButton.SimulateClick();
		Assert.Equal("market://b", Application.openedURL);
		manager.CloseButton.SimulateClick();
		Host.Frame(0.01f);
		Assert.Equal("loader", Application.loadedLevelName);
	}

	[Fact]
	public void AListAddressThatDoesNotAnswerLogsTheFailure()
	{
		var console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		// Nothing is expected to answer on port 1, so the list fails; swapping Console.Out
		// captures the log line.
		var manager = MoreGames("http://127.0.0.1:1/games.json");
		Until(() => log.ToString().Contains("More games Load Failed"));
		Console.SetOut(console);
		Assert.Equal(0, manager.Scrollable.contentContainer.transform.childCount);
	}
}
