/*
 * Spawns and times the hero's weapon effects and reports their damage values, through one
 * scene-wide instance reached by the static instance field. Awake keeps the first instance, Start
 * hides the three reusable Kamehameha objects and caches the hero, and the fire methods then place
 * prefabs around the hero, some destroying them after a fixed delay. Continuous weapons schedule
 * several delayed spawns with Invoke, while the Kamehameha reuses scene objects across a timed
 * show-and-hide sequence that also drives isFiring. Power getters add multipliers or offsets to
 * the Inspector values, whereas getPowerByTag returns the raw values.
 */
using UnityEngine;
using System;
using LitJson;

public class WeaponManager : MonoBehaviour {
	/// <summary>
	/// Cached in Start from Hero.instance; methods that test it for null do nothing while it is
	/// unset.
	/// </summary>
	private GameObject hero;
	/// <summary>
	/// Number of spawns each continuous fire schedules; the Kamehameha, sword and big Ki variants
	/// all share it.
	/// </summary>
	private int weaponConKamehaNum = 7;

	public static WeaponManager instance = null;
	/// <summary>
	/// Keeps the first manager as the shared instance; any later one destroys its own GameObject so
	/// only one stays.
	/// </summary>
	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	/// <summary>
	/// Hides the Kamehameha pieces, which stay in the scene and are shown only while a blast is
	/// active, and caches the hero for the fire methods.
	/// </summary>
	void Start()
	{
		weaponKamehamehaStart.SetActive(false);
		weaponKamehamehaBomp.SetActive(false);
		weaponKamehamehaLine.SetActive(false);
		hero = Hero.instance.gameObject;
	}

	//WEAPON OBJECTS
	public GameObject weaponKiBlast;
	public int weaponKiBlastPower;

	public GameObject weaponConKameha;
	public int weaponConKamehaPower;

	public GameObject weaponKamehamehaStart;
	public GameObject weaponKamehamehaBomp;
	public GameObject weaponKamehamehaLine;
	public int weaponKamehamehaPower;

	public GameObject weaponDragonRecall;
	public int weaponDragonRecallPower;

	public GameObject weaponDragonGolden;
	public int weaponDragonGoldenPower;

	public GameObject weaponMonkeyRecall;
	public int weaponMonkeyRecallPower;

	public GameObject weaponFinalFlashBomp;
	public int weaponFinalFlashPower;

	public GameObject weaponGogetaKameha;
	public int weaponGogetaKamehaPower;

	public GameObject weaponGohanKameha;
	public int weaponGohanKamehaPower;

	public GameObject weaponTrunkSword;
	public int weaponTrunkSwordPower;

	public GameObject weaponCyberSword;
	public int weaponCyberSwordPower;

	public GameObject weaponConSword;
	public int weaponConSwordPower;

	public GameObject weaponBrolyKiBlast;
	public int weaponBrolyKiBlastPower;

	public GameObject weaponBigKi;
	public int weaponBigKiPower;

	public GameObject weaponCyberBigKi;
	public int weaponCyberBigKiPower;

	public GameObject weaponConBigKi;
	public int weaponConBigKiPower;

	/// <summary>
	/// Set by fireKamehameha and cleared by fireKamehamehaEnd; no other weapon changes it.
	/// </summary>
	private bool isWeaponFiring;

	public bool isFiring()
	{
		return isWeaponFiring;
	}

	public int getKiBlastPower()
	{
		return weaponKiBlastPower;
	}

	/// <summary>
	/// Scales the Inspector value by 4, e.g. 5 becomes 20, while getPowerByTag returns the unscaled
	/// 5.
	/// </summary>
	public int getConKamehamehaPower()
	{
		return weaponConKamehaPower*4;
	}

	public int getKamehamehaPower()
	{
		return weaponKamehamehaPower;
	}

	public int getFinalflashPower()
	{
		return weaponFinalFlashPower;
	}

	public int getGogetaKamehaPower()
	{
		return weaponGogetaKamehaPower;
	}

	public int getGohanKamehaPower()
	{
		return weaponGohanKamehaPower;
	}

	/// <summary>
	/// Same fourfold scaling as the continuous Kamehameha.
	/// </summary>
	public int getConSwordPower()
	{
		return weaponConSwordPower*4;
	}

	public int getCyberSwordPower()
	{
		return weaponCyberSwordPower;
	}

	public int getTrunkSwordPower()
	{
		return weaponTrunkSwordPower;
	}

	//WEAPON METHODS
	public void fireTrunkSword()
	{
		// Shows the hero's power-up effect and sound, spawns the sword at the hero and removes it
		// after 2.5 seconds.
		if(hero != null)
		{
			Vector3 pos = hero.transform.position;
			Hero.instance.showPowerUpEffect();
			SoundManager.instance.playDragonRecall();

			GameObject weapon = Instantiate(weaponTrunkSword, pos, Quaternion.identity);
			Destroy(weapon, 2.5f);
		}
	}

	public void fireCyberSword()
	{
		if(Hero.instance != null)
		{
			Instantiate(weaponCyberSword, Hero.instance.transform.position, Quaternion.identity);
		}
	}
		/// <summary>
		/// Schedules weaponConKamehaNum (7) sword spawns, each after its own random delay of 0 to
		/// 0.5 seconds, so they land staggered; Invoke queues every call separately.
		/// </summary>
		public void fireContinuousSword()
	{
		for(int i=0; i < weaponConKamehaNum; i++)
		{
			float wait = UnityEngine.Random.Range(0.0f, 0.5f);
			Invoke("fireConSwordStart", wait);
		}
	}
	
	public void fireConSwordStart()
	{
		if(hero != null)
		{
			// The spawn point lies up to 1 unit ahead and 1 unit above or below the hero, e.g. a
			// hero at (3, 2) gives x in 3..4, y in 1..3, with z fixed at -2.
			float randomX = UnityEngine.Random.Range(hero.transform.position.x, hero.transform.position.x+1f);
			float randomY = UnityEngine.Random.Range(hero.transform.position.y-1f, hero.transform.position.y+1f);
			Vector3 randomPosition = new Vector3(randomX, randomY, -2f);

			Instantiate(weaponConSword, randomPosition, Quaternion.identity);

			SoundManager.instance.playWeaponFire();
		}
	}

	

	/// <summary>
	/// Scales by 3, e.g. 10 becomes 30.
	/// </summary>
	public int getConBigKiPower()
	{
		return weaponConBigKiPower*3;
	}

	public int getCyberBigKiPower()
	{
		return weaponCyberBigKiPower;
	}

	public int getBigKiPower()
	{
		return weaponBigKiPower;
	}

	public int getBrolyKiBlastPower()
	{
		return weaponBrolyKiBlastPower;
	}

	public void fireCyberBigKi()
	{
		if(Hero.instance != null)
		{
			Instantiate(weaponCyberBigKi, Hero.instance.transform.position, Quaternion.identity);
		}
	}

	public void fireBigKi()
	{
		if(hero != null)
		{
			Vector3 pos = hero.transform.position;
			Hero.instance.showPowerUpEffect();
			SoundManager.instance.playDragonRecall();

			GameObject weapon = Instantiate(weaponBigKi, pos, Quaternion.identity);
			// Big Ki stays for 6 seconds, longer than the 2.5 to 3.5 seconds of the other timed
			// weapons.
			Destroy(weapon, 6f);
		}
	}

	public void fireBrolyKiBlast()
	{
		if(hero != null)
		{
			// Spawns 0.2 units ahead of the hero at z -1, like fireKiBlast.
			Vector3 spawnPos = new Vector3(hero.transform.position.x + 0.2f, hero.transform.position.y, -1);
			Instantiate(weaponBrolyKiBlast, spawnPos, Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Same staggered pattern as fireContinuousSword, spawning big Ki prefabs instead.
	/// </summary>
	public void fireContinuousBigKi()
	{
		for(int i=0; i < weaponConKamehaNum; i++)
		{
			float wait = UnityEngine.Random.Range(0.0f, 0.5f);
			Invoke("fireConBigKiStart", wait);
		}
	}
	
	public void fireConBigKiStart()
	{
		if(hero != null)
		{
			float randomX = UnityEngine.Random.Range(hero.transform.position.x, hero.transform.position.x+1f);
			float randomY = UnityEngine.Random.Range(hero.transform.position.y-1f, hero.transform.position.y+1f);
			Vector3 randomPosition = new Vector3(randomX, randomY, -2f);
			
			Instantiate(weaponConBigKi, randomPosition, Quaternion.identity);
			
			SoundManager.instance.playWeaponFire();
		}
	}

	/// <summary>
	/// Adds a flat 50 to the Inspector value; Dragon Golden adds 60 and Monkey Recall 50.
	/// </summary>
	public int getDragonRecallPower()
	{
		return weaponDragonRecallPower+50;
	}

	public int getDragonGoldenPower()
	{
		return weaponDragonGoldenPower+60;
	}

	public int getMonkeyRecallPower()
	{
		return weaponMonkeyRecallPower+50;
	}

	public void fireKamehameha()
	{
		// Ending any blast in progress cancels its pending invokes, so a repeated call restarts
		// the timeline instead of stacking a second one.
		fireKamehamehaEnd();

		isWeaponFiring = true;
		weaponKamehamehaLine.transform.localScale = new Vector3(1.0f, weaponKamehamehaLine.transform.localScale.y, 1.0f);

		Vector3 pos = hero.transform.position;
		// The blast is anchored at a fixed x (heroStartX plus an offset) and follows only the
		// hero's height.
		GameHelper.showObject(weaponKamehamehaStart, new Vector3(Config.heroStartX+1.2f, pos.y, -3));
		weaponKamehamehaStart.GetComponent<Animation>().Play();

		SoundManager.instance.playKamehameha();

		// Timeline: the charge shows at 0 s, the beam and impact at 1.2 s, and at 3.2 s everything
		// is hidden and isFiring cleared.
		Invoke("fireKamehamehaStart", 1.2f);
		Invoke("fireKamehamehaEnd", 3.2f);
	}

	private void fireKamehamehaStart()
	{
		Vector3 pos = hero.transform.position;
		// The beam sits at heroStartX+1.2 and the impact 1 unit further on; the z values of -1, -2
		// and -3 set depth order against the charge object.
		GameHelper.showObject(weaponKamehamehaLine, new Vector3(Config.heroStartX+1.2f, pos.y, -1));
		GameHelper.showObject(weaponKamehamehaBomp, new Vector3(Config.heroStartX+2.2f, pos.y, -2));
	}

	public void fireKamehamehaEnd()
	{
		// Cancelling both pending calls lets this act as an early stop as well as the scheduled
		// end.
		CancelInvoke("fireKamehamehaStart");
		CancelInvoke("fireKamehamehaEnd");

		isWeaponFiring = false;
		weaponKamehamehaStart.SetActive(false);
		weaponKamehamehaBomp.SetActive(false);
		weaponKamehamehaLine.SetActive(false);
	}

	public void fireFinalflash()
	{
		Vector3 pos = hero.transform.position;
		Hero.instance.showPowerUpEffect();
		SoundManager.instance.playDragonRecall();

		GameObject weapon = Instantiate(weaponFinalFlashBomp, pos, Quaternion.identity);
		// Removed after 2.5 seconds, like the Trunk sword.
		Destroy(weapon, 2.5f);
	}

	public void fireGogetaKameha()
	{
		if(hero != null)
		{
			Vector3 pos = hero.transform.position;
			Hero.instance.showPowerUpEffect();
			SoundManager.instance.playDragonRecall();

			GameObject weapon = Instantiate(weaponGogetaKameha, pos, Quaternion.identity);
			// Gogeta and Gohan blasts both stay for 3.5 seconds.
			Destroy(weapon, 3.5f);
		}
	}
	public void fireGohanKameha()
	{
		if(hero != null)
		{
			Vector3 pos = hero.transform.position;
			Hero.instance.showPowerUpEffect();
			SoundManager.instance.playDragonRecall();

			GameObject weapon = Instantiate(weaponGohanKameha, pos, Quaternion.identity);
			Destroy(weapon, 3.5f);
		}
	}

	public void fireDragonRecall()
	{
		Instantiate(weaponDragonRecall, Hero.instance.transform.position, Quaternion.identity);
	}

	public void fireDragonGolden()
	{
		if(Hero.instance != null)
		{
			Instantiate(weaponDragonGolden, Hero.instance.transform.position, Quaternion.identity);
		}
	}

	public void fireMonkeyRecall()
	{
		Vector3 pos = Hero.instance.transform.position;
		// Spawns 2 units behind the hero, e.g. x 3 becomes 1, at the hero's height and depth.
		Vector3 spawnPos = new Vector3(pos.x-2.0f, pos.y, pos.z);
		Instantiate(weaponMonkeyRecall, spawnPos, Quaternion.identity);
	}


	public void fireKiBlast()
	{
		Vector3 spawnPos = new Vector3(hero.transform.position.x + 0.2f, hero.transform.position.y, -1);
		Instantiate(weaponKiBlast, spawnPos, Quaternion.identity);
	}

	/// <summary>
	/// Maps a weapon tag to its raw Inspector power, without the multipliers or offsets the getters
	/// add; matching is exact and case-sensitive, and an unknown tag gives 0. "weapon_sword" maps
	/// to the Trunk sword.
	/// </summary>
	public int getPowerByTag(string weaponTag)
	{
		int power = 0;
		switch(weaponTag)
		{
		case "weapon_kiblast":
			power = weaponKiBlastPower; break;
		case "weapon_conkameha":
			power = weaponConKamehaPower; break;
		case "weapon_kamehameha":
			power = weaponKamehamehaPower; break;
		case "weapon_finalflash":
			power = weaponFinalFlashPower; break;
		case "weapon_gogetakameha":
			power = weaponGogetaKamehaPower; break;
		case "weapon_gohankameha":
			power = weaponGohanKamehaPower; break;

		case "weapon_dragonrecall":
			power = weaponDragonRecallPower; break;
		case "weapon_monkeyrecall":
			power = weaponMonkeyRecallPower; break;
		case "weapon_dragongolden":
			power = weaponDragonGoldenPower; break;

		case "weapon_consword":
			power = weaponConSwordPower; break;
		case "weapon_sword":
			power = weaponTrunkSwordPower; break;
		case "weapon_cybersword":
			power = weaponCyberSwordPower; break;
		case "weapon_brolykiblast":
			power = weaponBrolyKiBlastPower; break;

		case "weapon_conbigki":
			power = weaponConBigKiPower; break;
		case "weapon_bigki":
			power = weaponBigKiPower; break;
		case "weapon_cyberbigki":
			power = weaponCyberBigKiPower; break;

		default:
			break;
		}

		return power;
	}

	/// <summary>
	/// Staggered continuous Kamehameha: seven spawns, each at a random delay within 0.5 seconds.
	/// </summary>
	public void fireContinuousKamehameha()
	{
		for(int i=0; i < weaponConKamehaNum; i++)
		{
			float wait = UnityEngine.Random.Range(0.0f, 0.5f);
			Invoke("fireConKamehamehaStart", wait);
		}
	}

	private void fireConKamehamehaStart()
	{
		// Same random offset box as the sword and big Ki variants, taken around the cached hero.
		float randomX = UnityEngine.Random.Range(hero.transform.position.x, hero.transform.position.x+1f);
		float randomY = UnityEngine.Random.Range(hero.transform.position.y-1f, hero.transform.position.y+1f);
		Vector3 randomPosition = new Vector3(randomX, randomY, -2f);

		Instantiate(weaponConKameha, randomPosition, Quaternion.identity);

		SoundManager.instance.playWeaponFire();
	}

	/// <summary>
	/// Returns the index after currentIndex, wrapping to 0 at the end, e.g. 2 of a total of 3 gives
	/// 0, and index 0 with a total of 1 gives 0.
	/// </summary>
	private int _getNextIndex(int currentIndex, int total)
	{
		int nextIndex = 0;
		if(currentIndex < total-1) nextIndex = currentIndex+1;
		else nextIndex = 0;
		
		return nextIndex;
	}

}
