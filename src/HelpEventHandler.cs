/*
 * Handles the help screen's buttons, playing a touch sound when sound is enabled and returning to
 * the scene chosen by the static fromScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpEventHandler : MonoBehaviour
{
	public AudioSource touchSound;
	
	private bool isSound = true;
	/// <summary>
	/// Static, so its value outlives scene loads; "title" returns to Title and any other value goes
	/// to Main.
	/// </summary>
	public static string fromScene = "title";
	
	void Start ()
	{
		initSound();
	}
	
	private void initSound(){
		string sound_on = PlayerPrefs.GetString("sound_on","empty");
		if(sound_on == "empty" || sound_on == "on"){
			isSound = true;
		}else{
			isSound = false;
		}
	}
	
	public void ClickPlay(){
		Application.LoadLevel ("Main");
	}

	public void ClickToTitle(){
		Application.LoadLevel ("Title");
	}

	public void ClickBack(){
		if (isSound) {
			touchSound.Play ();
		}
		if(fromScene == "title"){
			ClickToTitle();
		}else{
			ClickPlay();
		}
	}
	
	
}
