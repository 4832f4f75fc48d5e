/*
 * Keeps one instance that fills in the text and buttons of the info or rate-us box and then shows
 * that box. Both boxes stay visible until something else hides them.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : MonoBehaviour {
	public static MessageBox instance = null;
	public GameObject infoBox, rateUsBox;
	public Text infoTxt, infoButtonTxt, rateUsTxt;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	public void showInfoBox(string message, string buttonText){
		infoTxt.text = message;
		infoButtonTxt.text = buttonText;
		infoBox.SetActive(true);
	}

	public void showRateUsBox(string message){
		rateUsTxt.text = message;
		rateUsBox.SetActive(true);
	}
}
