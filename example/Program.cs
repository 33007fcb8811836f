// The engine's part for the game's first scene: the screen, the scene's objects, and frames until the
// level changes.
using UnityEngine;

Screen.SetResolution(1280, 720, true);
new GameObject("loader").AddComponent<loader>();
new GameObject("Gamedata").AddComponent<GameData>();
new GameObject("Localization").AddComponent<LocalSkript>();

for (int frame = 0; frame < 300 && Application.loadedLevelName == ""; frame++)
	Host.Frame(1 / 30f);

System.Console.WriteLine("Sprite set: " + tk2dSystem.CurrentPlatform);
System.Console.WriteLine("Level loaded: " + Application.loadedLevelName);
return Application.loadedLevelName == "menuLoader" ? 0 : 1;
