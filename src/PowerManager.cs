using UnityEngine;

/// <summary>
/// The hero's life and the boss life bar. Each bar shows its fraction as its x scale.
/// </summary>
public class PowerManager : MonoBehaviour {
	public static PowerManager instance = null;
	public int maxLife = 100;
	public float unlimitedLifeSeconds = 3f;
	public GameObject lifeBar, bossLifeBar;

	private int life;
	private bool isUnlimitedLife;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	public void refill(){
		life = maxLife;
		updateLifeBar();
	}

	/// <summary>
	/// Returns true while the hero lives. At 0 the hero is saved once a match if save-me allows
	/// it, else the match ends.
	/// </summary>
	public bool decreaseLife(int power){
		if (isUnlimitedLife) {
			return true;
		}
		life -= power;
		if (life < 0) {
			life = 0;
		}
		updateLifeBar();
		if (life > 0) {
			return true;
		}
		if (!GameManager.instance.isSavedMe()) {
			GameManager.instance.saveMe();
		} else {
			GameManager.instance.endGame();
		}
		return false;
	}

	public void startUnlimitedLifeShort(){
		isUnlimitedLife = true;
		CancelInvoke("stopUnlimitedLife");
		Invoke("stopUnlimitedLife", unlimitedLifeSeconds);
	}

	private void stopUnlimitedLife(){
		isUnlimitedLife = false;
	}

	/// <summary>
	/// A fraction of 0 hides the bar.
	/// </summary>
	public void setBossLife(float fraction){
		bossLifeBar.SetActive(fraction > 0f);
		bossLifeBar.transform.localScale = new Vector3(fraction, 1f, 1f);
	}

	private void updateLifeBar(){
		lifeBar.transform.localScale = new Vector3((float)life/maxLife, 1f, 1f);
	}
}
