/*
 * Builds the scrollable cross-promotion list. Start either uses GameItems if it is already set, or
 * downloads and parses the list from ItemsUrl. GenerateContent then instantiates one item per
 * entry under the scroll container, and CalculateLength sizes the scroll range from the rendered
 * bounds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Crosspromo
{
	public class MoreGamesManager : MonoBehaviour
	{
		public tk2dUIScrollableArea Scrollable;
		public GameObject ItemPrefab;
		public tk2dUIItem CloseButton;
		
		public List<GameItem> GameItems;
		/// <summary>
		/// Fetched only when GameItems is null.
		/// </summary>
		public string ItemsUrl = "http://203.0.113.10/projects/mob_cross_promo/android/robotattack.json";
		
		void Start()
		{
			LoadItems();
			this.CloseButton.OnClick += () => { Application.LoadLevel("loader"); };
		}
		
		public void Show()
		{	
			// Moves the panel into view at z -45.
			transform.position = new Vector3(0,0,-45f);
		}
		
		void LoadItems()
		{		
			if(GameItems == null)
			{
				StartCoroutine(StartLoad(ItemsUrl));
				return;
			}
			GenerateContent();
		}
		
		void GenerateContent()
		{
			int i = 0;
			foreach(var item in GameItems)
			{
				var newItem = Instantiate(ItemPrefab) as GameObject;
				newItem.transform.parent = Scrollable.contentContainer.transform;
				// Entries stack downward 3.5 units apart, so the third entry sits at y = -7.
				newItem.transform.localPosition = new Vector3(0, -3.5f*i, 0);
				var cp = newItem.GetComponent<MoreGamesItem>();
				cp.SetContent(item);
				i++;
			}
			CalculateLength();
		}
		
		IEnumerator StartLoad(string uri)
		{
			WWW www = new WWW(uri);
			float elapsedTime = 0.0f;
			while (!www.isDone)
			{
				elapsedTime += Time.deltaTime;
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
			
			GameItems = GameItem.ParseItems(www.text);
			www.Dispose();
			GenerateContent();
		}

		void CalculateLength()
		{
			Bounds localBounds = Helper.GetRendererBoundsInChildren (Scrollable.contentContainer.transform, Scrollable.contentContainer.transform);
			// Axis 0 measures width, otherwise height; the extra 2% adds slack, so 10.5 units
			// become 10.71.
			var currentLenght = (int)Scrollable.scrollAxes == 0 ? localBounds.size.x : localBounds.size.y;

			Scrollable.ContentLength = currentLenght * 1.02f;
		}
	} 
}
