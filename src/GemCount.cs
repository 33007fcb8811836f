using UnityEngine;

public class GemCount : MonoBehaviour {
		tk2dTextMesh _gemCount;
		void Start () {
				_gemCount = GetComponent<tk2dTextMesh>();
		}
	
		void Update () {
				int gems = GameData.SharedGameData.Gems;
				
				// Red marks having no gems, but the colour is never set back once gems come in.
				if (gems < 1) {
						_gemCount.color = Color.red; 
				}
		
				_gemCount.text = (gems).ToString();
			
		}
}
