using UnityEngine;

public class FinalFlashBomp : Weapon {
	/// <summary>
	/// Moves only while playing. WeaponManager destroys the instance 2.5 s after spawning it.
	/// </summary>
	void Update () {
		if(Config.isPlayingGame())
		{
			//Calculate Object move speed
			transform.position += moveSpeed * Config.platformRate;
		}
	}
}
