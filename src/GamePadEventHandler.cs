using UnityEngine;

public class GamePadEventHandler : MonoBehaviour {
	public static GamePadEventHandler instance = null;
	public GameObject pausePanel;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	/// <summary>
	/// Pauses a playing match and shows the pause panel; enemies stand still while paused.
	/// </summary>
	public void ClickPause(){
		if (Config.isPlayingGame()) {
			Config.setPauseGame();
			pausePanel.SetActive(true);
		}
	}
}
