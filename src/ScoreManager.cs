using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the score up each playing frame and the enemies killed, and shows both on the
/// end-of-match panel.
/// </summary>
public class ScoreManager : MonoBehaviour {
	public static ScoreManager instance = null;
	public GameObject scorePanel;
	public Text scoreTxt, enemyTxt;

	private int score;
	private int enemies;
	private bool isCounting;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	void Update () {
		if (isCounting && Config.isPlayingGame()) {
			score++;
		}
	}

	public void startScoreCounting(){
		score = 0;
		enemies = 0;
		isCounting = true;
	}

	public void pauseScoreCounting(){
		isCounting = false;
	}

	public void increaseEnemy(int numOfEnemy){
		enemies += numOfEnemy;
	}

	public void showPanel(){
		scoreTxt.text = score.ToString();
		enemyTxt.text = enemies.ToString();
		scorePanel.SetActive(true);
	}

	public void hidePanel(){
		scorePanel.SetActive(false);
	}
}
