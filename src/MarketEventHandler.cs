/*
 * Handles the market screen. It keeps one instance, plays the shift sound only while SoundManager
 * reports sound on, returns every hero box to normal and opens the upgrade box.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketEventHandler : MonoBehaviour {
	public static MarketEventHandler instance = null;
	public AudioSource shiftSound;
	public HeroSelectBox[] heroBoxes;
	public GameObject upgradeBox;
	public Text upgradeLevelTxt;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	public void playShiftSound(){
		if (SoundManager.isSoundOn()) {
			shiftSound.Play();
		}
	}

	public void resetHeroBox(){
		for (int i = 0; i < heroBoxes.Length; i++) {
			heroBoxes[i].setNormal();
		}
	}

	/// <summary>
	/// Shows the upgrade box with the saved level of that character.
	/// </summary>
	public void selectCharacterUpgradeBox(int characterIndex){
		// The level comes from Config, for example "LEVEL: 3" for a saved level of 3.
		upgradeLevelTxt.text = "LEVEL: " + Config.getMaxSuperSaiyanLevelByIndex(characterIndex);
		upgradeBox.SetActive(true);
	}
}
