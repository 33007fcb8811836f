/*
 * Shows one cross-promotion entry. SetContent stores the item, wires the download button to open
 * its link and starts a coroutine. The coroutine fetches the image, builds a one-sprite collection
 * from it and makes the sprite visible.
 */
using UnityEngine;
using System.Collections;

namespace Crosspromo
{
	public class MoreGamesItem : MonoBehaviour
	{
		public tk2dUIItem DownloadButton;
		public tk2dSprite Sprite;
		
		private GameItem GameItem;
		void Start()
		{
			// The sprite stays fully transparent until the image arrives.
			Sprite.color = new Color(0,0,0,0);
		}
		
		public void SetContent(GameItem item)
		{
			this.GameItem = item;
			StartCoroutine(DownloadImage(item.ImageUrl));
			// Each call adds another click handler.
			this.DownloadButton.OnClick += () => { Application.OpenURL(item.DownloadUrl); };
		}
		
		IEnumerator DownloadImage(string uri)
	    {
			WWW www = new WWW(uri);
			float elapsedTime = 0.0f;
			while (!www.isDone)
			{
				elapsedTime += Time.deltaTime;
				// Gives up after 10 seconds of scaled frame time; the check below then logs the
				// failure.
				if(elapsedTime >= 10.0f)
					break;
				yield return null;
			}

			if (!www.isDone || !string.IsNullOrEmpty(www.error))
			{
				Debug.LogError("More games Load Failed");
				www.Dispose();
				yield break;
			}
			   
	        Texture2D texTmp = new Texture2D(512, 256, TextureFormat.ARGB32, false);
	        www.LoadImageIntoTexture(texTmp);
			www.Dispose();
			Debug.Log(texTmp.format); 

	        var anchorPos = tk2dSpriteGeomGen.GetAnchorOffset(tk2dBaseSprite.Anchor.MiddleCenter, texTmp.width, texTmp.height);
			var collection = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(texTmp, new tk2dSpriteCollectionSize(), new Rect(0, 0, texTmp.width, texTmp.height), anchorPos);
			Sprite.SetSprite(collection, 0);
			
			// An opaque white tint shows the texture unaltered.
			Sprite.color = new Color(1,1,1,1);
			
	    }
	}
}
