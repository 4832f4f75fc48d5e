/*
 * Keeps one instance holding six audio sources, each played through one private gate. The gate
 * reads the "sound_on" preference on every call, so a change takes effect on the next sound.
 * isSoundOn is static, so other screens use the same rule.
 */
using UnityEngine;

/// <summary>
/// Plays the match's sounds while sound is on. A missing "sound_on" key counts as on.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager instance = null;
	public AudioSource buttonTouchSound, transformSound, dragonRecallSound, weaponFireSound, kamehamehaSound, weaponBompSound;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	public static bool isSoundOn(){
		// Any stored value other than "on", such as "off", turns sound off. A stored "empty"
		// counts as on, like a missing key.
		string sound_on = PlayerPrefs.GetString("sound_on","empty");
		return sound_on == "empty" || sound_on == "on";
	}

	public void playButtonTouch(){
		play(buttonTouchSound);
	}

	public void playTransform(){
		play(transformSound);
	}

	public void playDragonRecall(){
		play(dragonRecallSound);
	}

	public void playWeaponFire(){
		play(weaponFireSound);
	}

	public void playKamehameha(){
		play(kamehamehaSound);
	}

	public void playWeaponBomp(){
		play(weaponBompSound);
	}

	private void play(AudioSource sound){
		if (isSoundOn()) {
			sound.Play();
		}
	}
}
