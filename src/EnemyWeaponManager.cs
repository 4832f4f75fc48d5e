using UnityEngine;

/// <summary>
/// Fires the enemies' projectiles and brings the bosses into play one after another.
/// </summary>
public class EnemyWeaponManager : MonoBehaviour {
	public static EnemyWeaponManager instance = null;
	public GameObject enemyWeapon1, enemyWeapon2, enemyWeapon3;
	/// <summary>
	/// Boss prefabs in the order they come, EnemyBoss1 first; after the last one the first comes
	/// again.
	/// </summary>
	public EnemyBoss[] bosses;
	public float firstBossDelay = 5f;

	private int nextBossIndex;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	public void fireWeapon1(Vector3 pos){
		Instantiate(enemyWeapon1, pos, Quaternion.identity);
	}

	public void fireWeapon2(Vector3 pos){
		Instantiate(enemyWeapon2, pos, Quaternion.identity);
	}

	public void fireWeapon3(Vector3 pos){
		Instantiate(enemyWeapon3, pos, Quaternion.identity);
	}

	public void initEnemies(){
		nextBossIndex = 0;
		scheduleActivateNextBoss(firstBossDelay);
	}

	/// <summary>
	/// Replaces a boss that is still pending, so at most one comes.
	/// </summary>
	public void scheduleActivateNextBoss(float seconds){
		CancelInvoke("activateNextBoss");
		Invoke("activateNextBoss", seconds);
	}

	private void activateNextBoss(){
		EnemyBoss boss = Instantiate(bosses[nextBossIndex]);
		nextBossIndex = (nextBossIndex + 1) % bosses.Length;
		boss.startEnemy();
	}

	/// <summary>
	/// Takes every enemy off the field at the end of a match, and the boss that removing the
	/// current one would schedule.
	/// </summary>
	public void clearEnemies(){
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		for (int i = 0; i < enemies.Length; i++) {
			if (enemies[i].GetComponent<EnemyBoss>() != null) {
				enemies[i].GetComponent<EnemyBoss>().removeEnemy();
			} else if (enemies[i].GetComponent<EnemyFire>() != null) {
				enemies[i].GetComponent<EnemyFire>().removeEnemy();
			} else if (enemies[i].GetComponent<EnemyFly>() != null) {
				GameHelper.hideEnemy(enemies[i], false);
			} else {
				Destroy(enemies[i]);
			}
		}
		CancelInvoke("activateNextBoss");
	}
}
