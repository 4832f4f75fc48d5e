/*
 * Runs one game session as a single instance. It spawns the chosen hero and tracks the hero's
 * transform level, which picks the animator triggers, the level label and whether the transform
 * and recall buttons are usable. Awake sets the screen bounds and the hero before Start enables
 * the buttons and starts the game. startGame, restartGame and endGame move the shared Config state
 * between started and ended and coordinate the score, power and enemy managers. saveMe lets the
 * hero recover once per game by dropping to normal form and climbing back to the level held before
 * transformBack.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Set by the first instance to wake; later instances destroy their game object.
	/// </summary>
	public static GameManager instance = null;             
	
	public GameObject[] HeroPrefabs;

	private int heroIndex;
	private GameObject hero;
	
	// UIbuttons & stuffs
	public Button transformBtn, dragonRecallBtn;
	public Text levelUItxt;
	public GameObject gamePadPanel;
	public MagicBean zensuBean;
	public GameObject coinAutoPrefab;

	public bool isActiveSavedMe;

	/// <summary>
	/// 0 is normal form and positive values are transform levels up to Config.maxSuperSaiyanLevel;
	/// -1 after transformBack blocks further transforms.
	/// </summary>
	private int currentSuperSaiyanLevel;
	
	private bool _isInitGame;
	private bool _isSavedMe;
	/// <summary>
	/// Level recorded by transformBack, used by saveMe as the target to climb back to.
	/// </summary>
	private int _lastSaiyanTransformLevel;

	//Awake is always called before any Start functions
	void Awake()
	{
		//Check if instance already exists
		if (instance == null)      
			instance = this;
		else if (instance != this)         
			Destroy (gameObject);   
		
		initGame ();
		initHero ();
	}


	// Use this for initialization
	void Start () {
		Config.setupSuperSaiyanLevel();
		bool canTransform = checkCanTransform ();
		transformBtn.interactable = canTransform;
		startGame ();
		initSenzuBean ();

	}

	/// <summary>
	/// Each bean gets a random range and a time window; the second uses later values than the
	/// first.
	/// </summary>
	void initSenzuBean(){
		Instantiate (zensuBean);
		MagicBean mb = Instantiate(zensuBean);
		mb.setRandomStartEnd (0f, 3f);
		mb.setTimeStartEnd(10f, 20f);

		MagicBean mb2 = Instantiate(zensuBean);
		mb2.setRandomStartEnd (5f, 8f);
		mb2.setTimeStartEnd(25f, 40f);
	}
	
	// Update is called once per frame
	void Update () {
	       if (Input.GetKeyDown(KeyCode.Escape))            
		{
			GamePadEventHandler.instance.ClickPause();
                       }
	}

	/// <summary>
	/// The index from Config selects the prefab and must lie within HeroPrefabs.
	/// </summary>
	void initHero(){
		heroIndex  = Config.getCharacterIndex ();
		hero = Instantiate(HeroPrefabs [heroIndex]);
	}

	/// <summary>
	/// When the save-me feature is off this reports true, as if the save had already been used.
	/// </summary>
	public bool isSavedMe(){
		if (!isActiveSavedMe) {
			return true;
		}
		return _isSavedMe;
	}
	
	public void saveMe(){
		if (_isSavedMe) {
			return;
		}
		_isSavedMe = true;
		PowerManager.instance.refill ();
		transformToNormal ();
		// Steps up one level every half second from normal form; for example, after transformBack
		// at level 3 it takes three steps (to 1, 2, 3) and then cancels.
		InvokeRepeating ("saveMeTransformBack", 0.5f,0.5f);
		PowerManager.instance.startUnlimitedLifeShort ();
	}
	
	void saveMeTransformBack(){
		transformSuperSaiyanUp ();
		if(currentSuperSaiyanLevel >= _lastSaiyanTransformLevel){
			CancelInvoke ("saveMeTransformBack");
		}
	}

	public void initCoinAuto(Vector3 pos){
		Instantiate (coinAutoPrefab, pos, Quaternion.identity);
	}

	/// <summary>
	/// Coins spawn in batches of ten every half second, and the remainder is dropped: 35 coins give
	/// three batches at 0, 0.5 and 1 second.
	/// </summary>
	public void rewardCoin(int numOfCoin){
		int noOfTimesShowTenCoins = numOfCoin / 10;
		for (int i = 0; i < noOfTimesShowTenCoins; i++) {
			Invoke("showTenAutoCoin", i * 0.5f);  
		}
	}
	
	private void showTenAutoCoin(){
		for (int i = 0; i < 10; i++) {
			// Places ten coins in a row at x = 0, 1.2 ... 10.8, with y = 0 and z = -1.
			Vector3 pos = new Vector3(i * 1.2f, 0, -1);
			instance.initCoinAuto (pos);
		}		
	}
		
	public bool checkCanTransform()
	{
		// True only for levels from 0 up to one below the maximum.
		if (Config.maxSuperSaiyanLevel > currentSuperSaiyanLevel && currentSuperSaiyanLevel >= 0)
                {
                      return true;
                }
		return false;
	}
	
	public void startGame(){
		SoundManager.instance.playButtonTouch ();
		instance.restartGame();
		ScoreManager.instance.hidePanel ();
		gamePadPanel.SetActive (true);
		EnemyWeaponManager.instance.initEnemies ();
		PowerManager.instance.setBossLife (0f);
		BackGround.instance.changeBackground ();
		dragonRecallBtn.interactable = false;
		_isSavedMe = false;
		_lastSaiyanTransformLevel = 0;
	}

	public void endGame(){
		Config.setEndGame ();
		ScoreManager.instance.pauseScoreCounting ();
		ScoreManager.instance.showPanel ();
		EnemyWeaponManager.instance.clearEnemies ();
		Config.numOfPlay += 1;
		PlayerPrefs.SetInt ("NoOfPlay", Config.numOfPlay);

	}

	public void restartGame(){
		// Power is refilled here only when coming from an ended game; transformToNormal below also
		// refills it.
		if (Config.isEndGame()) {
			PowerManager.instance.refill ();
		}
		Config.setStartGame();
		ScoreManager.instance.startScoreCounting();
		transformToNormal ();
		bool canTransform = checkCanTransform ();
		transformBtn.interactable = canTransform;
		updateUILevel ();
		// Puts the hero back at x = -10, keeping its y and z.
		hero.transform.position = new Vector3(-10, hero.transform.position.y, hero.transform.position.z);
		_isSavedMe = false;
	}

	/// <summary>
	/// Runs once per instance: it picks the platform rate and stores the four camera viewport
	/// corners as world points at the near clip plane.
	/// </summary>
	public void initGame(){
		if (_isInitGame) {
			return;
		}
		if (Config.isIOS ()) {
			Config.platformRate = Config.iOSRate;
		}
		Config.setUpNumOfPlay ();
		Config.vBottomLeft = _getWorldVector3 (0, 0);
		Config.vBottomRight = _getWorldVector3 (1, 0);
		Config.vTopLeft = _getWorldVector3 (0, 1);
		Config.vTopRight = _getWorldVector3 (1, 1);
		_isInitGame = true;
	}

	public int getCurrentSuperSaiyanLevel(){
		return currentSuperSaiyanLevel;
	}

	public bool transformSuperSaiyanUp()
	{
		bool transformed = false;
		if (currentSuperSaiyanLevel >= 0 && currentSuperSaiyanLevel < Config.maxSuperSaiyanLevel) 
		{ 
			transformed = true;
			int fromSaiyanLevel = currentSuperSaiyanLevel;
			currentSuperSaiyanLevel++;
			// The trigger names both levels, for example "hero_0_to_1" when moving from normal
			// form to level 1.
			string trigger = "hero_"+fromSaiyanLevel.ToString()+"_to_"+currentSuperSaiyanLevel.ToString();
			hero.GetComponent<Animator>().SetTrigger(trigger);
			Hero.instance.showTransformEffect();
			SoundManager.instance.playTransform();
			PowerManager.instance.refill();
		}

		bool canTransform = checkCanTransform ();
		transformBtn.interactable = canTransform;
		// The recall button becomes usable from level 2 and is disabled again only by startGame.
		if (currentSuperSaiyanLevel >= 2) {
			dragonRecallBtn.interactable = true; 
		}
		updateUILevel ();
		return transformed;
	}

	public void updateUILevel(){
		string levelStr = currentSuperSaiyanLevel.ToString();
		// Levels 21 and 22 get letter labels; every other level, including -1, shows its number.
		switch(currentSuperSaiyanLevel){
			case 21:
				levelStr = "G";
			break;
			case 22:
				levelStr = "G1";
			break;
		}
		levelUItxt.text = levelStr;
	}

	public void transformBack(){
		// Remembers the current level for saveMe before dropping to -1, where checkCanTransform
		// returns false and the transform button is disabled.
		_lastSaiyanTransformLevel = currentSuperSaiyanLevel;
		hero.GetComponent<Animator>().SetTrigger("hero_back");
		currentSuperSaiyanLevel = -1;
		bool canTransform = checkCanTransform ();
		transformBtn.interactable = canTransform;
		updateUILevel();
		PowerManager.instance.refill ();
	}

	public void transformToNormal(){
		//do not play transition effect if current form is normal
		if(currentSuperSaiyanLevel != 0){
			hero.GetComponent<Animator>().SetTrigger("hero_to_normal");
		}
		currentSuperSaiyanLevel = 0;
		updateUILevel();
		PowerManager.instance.refill ();
	}

	public bool isInitGame(){
		return _isInitGame;
	}

	private Vector3 _getWorldVector3(int x, int y){
		return Camera.main.ViewportToWorldPoint (new Vector3 (x, y, Camera.main.nearClipPlane));
	}
	
}
