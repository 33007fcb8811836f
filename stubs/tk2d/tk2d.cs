// Stand-in for the 2D Toolkit (tk2d) add-on: sprites, text meshes, UI buttons and the scroll area,
// keeping what they are told; nothing is drawn.
using System;
using UnityEngine;

public class tk2dSystem
{
	// The sprite set in use: "1x", "2x" or "4x".
	public static string CurrentPlatform { get; set; }
}

public static class tk2dUITime
{
	// The frame's length, not scaled by Time.timeScale.
	public static float deltaTime => Time.unscaledDeltaTime;
}

public class tk2dSpriteCollectionSize { }

public class tk2dSpriteCollectionData
{
	public Texture2D texture;
	public Rect region;
	public Vector2 anchor;
}

public class tk2dBaseSprite : MonoBehaviour
{
	public enum Anchor { MiddleCenter }

	public Color color = Color.white;
	public tk2dSpriteCollectionData Collection;
	public int spriteId;

	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		Collection = newCollection;
		spriteId = newSpriteId;
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public Color color = Color.white;
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	// The host's tap on the button.
	public void SimulateClick() { OnClick?.Invoke(); }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public enum Axes { XAxis, YAxis }

	public GameObject contentContainer;
	public Axes scrollAxes = Axes.YAxis;
	public float ContentLength;
}

public static class tk2dSpriteGeomGen
{
	// Where the anchor lies in a sprite of the given size.
	public static Vector2 GetAnchorOffset(tk2dBaseSprite.Anchor anchor, float width, float height) => new Vector2(width / 2, height / 2);
}

namespace tk2dRuntime
{
	public static class SpriteCollectionGenerator
	{
		// A collection of one sprite: the region of the texture, placed at the anchor.
		public static tk2dSpriteCollectionData CreateFromTexture(Texture2D texture, tk2dSpriteCollectionSize size, Rect region, Vector2 anchor) =>
			new tk2dSpriteCollectionData { texture = texture, region = region, anchor = anchor };
	}
}
