using UnityEngine;

/// <summary>
/// Hero projectile: moves by moveSpeed times platformRate each playing frame and is removed once
/// past the right screen edge.
/// </summary>
public class Weapon : MonoBehaviour {
	public Vector3 moveSpeed;

	void Update () {
		if(Config.isPlayingGame())
		{
			transform.position += moveSpeed * Config.platformRate;
			if(transform.position.x > Config.vBottomRight.x+1)
			{
				Destroy(gameObject);
			}
		}
	}
}
