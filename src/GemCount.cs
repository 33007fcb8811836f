using UnityEngine;

public class GemCount : MonoBehaviour {
		tk2dTextMesh _gemCount;
		void Start () {
				_gemCount = GetComponent<tk2dTextMesh>();
		}
	
		void Update () {
				int gems = GameData.SharedGameData.Gems;
				
				// Red marks having no gems; white again once gems come in.
				if (gems < 1) {
						_gemCount.color = Color.red; 
				} else {
						_gemCount.color = Color.white;
				}
		
				_gemCount.text = (gems).ToString();
			
		}
}
