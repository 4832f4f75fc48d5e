/*
 * Moves the projectile each playing frame and destroys it once its x exceeds Config.vBottomRight.x
 * plus 5.
 */
using UnityEngine;

public class WeaponMonkeyRecall : Weapon {
	void Update () {
		if(Config.isPlayingGame())
		{
			//Calculate Object move speed
			transform.position += moveSpeed * Config.platformRate;

			if(transform.position.x > (Config.vBottomRight.x+5))
			{
				destroyMe();
			}
		}
	}

	private void destroyMe()
	{
		Destroy(gameObject);
	}

}
