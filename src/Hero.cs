using UnityEngine;

/// <summary>
/// The hero of a match. Each playing frame it walks back toward its start column on its lane, so a
/// restart or a push back is made up over the next frames.
/// </summary>
public class Hero : MonoBehaviour {
	public static Hero instance = null;
	public GameObject transformEffect;
	public GameObject powerUpEffect;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	void Update () {
		if(Config.isPlayingGame())
		{
			Vector3 target = new Vector3(Config.heroStartX, Config.heroLinesY[Config.heroLine], transform.position.z);
			transform.position = Vector3.MoveTowards(transform.position, target, Config.heroMovingSpeed);
		}
	}

	public void showTransformEffect()
	{
		showEffect(transformEffect);
	}

	public void showPowerUpEffect()
	{
		showEffect(powerUpEffect);
	}

	private void showEffect(GameObject effect)
	{
		GameHelper.showObject(effect, transform.position);
		effect.GetComponent<ParticleSystem>().Play();
	}
}
