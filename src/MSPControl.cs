using UnityEngine;

/// <summary>
/// HUD controls: the pause button sets PauseStatus, the fire button shoots what is ahead of the
/// player, the medicine button heals with a saved medicine.
/// </summary>
public class MSPControl : MonoBehaviour {
		public bool PauseStatus;
		public tk2dUIItem pauseButton;
		public tk2dUIItem fireButton;
		public tk2dUIItem medicineButton;
		public MedicineTutorial medicineTutorial;
		public GameObject timer;
		public LayerMask shotLayers = -1;
		public float shotDistance = 100;

		private MSPFps player;

		void Start () {
				player = GameObject.Find ("Player").GetComponent<MSPFps> ();
				pauseButton.OnClick += () => {
						PauseStatus = true;
						pauseButton.gameObject.SetActive (false);
						timer.SendMessage ("Pause");
				};
				fireButton.OnClick += Fire;
				medicineButton.OnClick += UseMedicine;
		}

		public void MakePauseBtnAktiv () {
				pauseButton.gameObject.SetActive (true);
		}

		void Fire () {
				RaycastHit hit;
				Ray ray = new Ray (player.transform.position, player.transform.forward);
				if (Physics.Raycast (ray, out hit, shotDistance, shotLayers)) {
						hit.collider.SendMessage ("Hit", GameData.SharedGameData.WeaponPower, SendMessageOptions.DontRequireReceiver);
				}
		}

		void UseMedicine () {
				GameData gameData = GameData.SharedGameData;
				if (gameData.HealtCount > 0) {
						gameData.setHealtCount (gameData.HealtCount - 1);
						player.relive ();
						// The medicine ends a running tutorial.
						if (medicineTutorial != null && medicineTutorial.tutorActive) {
								medicineTutorial.tutorComplete = true;
						}
				}
		}
}
