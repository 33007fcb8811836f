using UnityEngine;

/// <summary>
/// Hit total of the Meshen enemy; AttackingPlayerMeshen keeps shooting while it is 5 or less.
/// </summary>
public class TargetMSP : MonoBehaviour {
	public int hit;

	public void Hit(int PowerofWeapon) {
		hit += PowerofWeapon;
	}
}
