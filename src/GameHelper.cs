/*
 * Static helpers park game objects off screen or nudge them along x, keeping y and z unchanged.
 * Enemies are parked at x = -20 and weapons at x = 20. Both are deactivated unless setInActive is
 * false.
 */
using UnityEngine;

public class GameHelper : MonoBehaviour {

	public static void hideEnemy(GameObject go, bool setInActive = true){
		go.transform.position = new Vector3 (-20, go.transform.position.y, go.transform.position.z);
		if (setInActive) {
			go.SetActive (false);
		}
	}

	public static void hideWeapon(GameObject go, bool setInActive = true){
		go.transform.position = new Vector3 (20, go.transform.position.y, go.transform.position.z);
		if (setInActive) {
			go.SetActive (false);
		}
	}

	public static void showObject(GameObject go, Vector3 pos){
		go.SetActive (true);
		go.transform.position = pos;
	}

	/// <summary>
	/// Does nothing while the weapon manager reports firing; otherwise moves the hero 1.5 units
	/// left, whereas pushEnemyBack moves an enemy 2 units right.
	/// </summary>
	public static void pushHeroBack(GameObject go){
		if (WeaponManager.instance.isFiring ()) {
			return;
		}
		Vector3 heroPos = go.transform.position;
		go.transform.position = new Vector3 (heroPos.x - 1.5f, heroPos.y, heroPos.z);
	}

	public static void pushEnemyBack(GameObject go){
		Vector3 enemyPos = go.transform.position;
		go.transform.position = new Vector3 (enemyPos.x + 2f, enemyPos.y, enemyPos.z);
	}

}
