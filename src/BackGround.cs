using UnityEngine;

public class BackGround : MonoBehaviour {
	public static BackGround instance = null;
	public GameObject[] backgrounds;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	/// <summary>
	/// Shows one background, picked at random, and hides the others.
	/// </summary>
	public void changeBackground(){
		int index = Random.Range(0, backgrounds.Length);
		for (int i = 0; i < backgrounds.Length; i++) {
			backgrounds[i].SetActive(i == index);
		}
	}
}
