using UnityEngine;

/// <summary>
/// Senzu bean. The prefab waits off screen: a copy appears once, when its time comes, and refills
/// the hero's life when touched.
/// </summary>
public class MagicBean : MonoBehaviour {
	private float startX;
	private float endX;

	/// <summary>
	/// Appears a random time between timeStart and timeEnd seconds from now.
	/// </summary>
	public void setTimeStartEnd(float timeStart, float timeEnd){
		Invoke("showBean", Random.Range(timeStart, timeEnd));
	}

	/// <summary>
	/// Appears at a random x between startX and endX, on a random lane.
	/// </summary>
	public void setRandomStartEnd(float startX, float endX){
		this.startX = startX;
		this.endX = endX;
	}

	private void showBean(){
		int line = Random.Range(0,3);
		GameHelper.showObject(gameObject, new Vector3(Random.Range(startX, endX), Config.heroLinesY[line], transform.position.z));
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "hero") {
			PowerManager.instance.refill();
			gameObject.SetActive(false);
		}
	}
}
