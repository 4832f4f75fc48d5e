/*
 * Runs a free-coin screen where each one-time action (rating, sharing, liking, installing a
 * partner game and similar) opens a URL, adds coins to a total kept in PlayerPrefs and sets a
 * PlayerPrefs flag so the matching button stays disabled on later visits. Start loads the total
 * and the flags before updateUI draws them. The rewarded-video button runs on Invoke timers. After
 * a shown video it counts down a cooldown. If no video is ready, it polls once per second until
 * one is. Both write their progress into watchTxt. Reward messages are delayed by one second, but
 * the coins are added and saved at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeCoinEventHandler : MonoBehaviour {

	public Text txtCoin;
	public Button rateBtn, rateUsBtn, shareBtn, likeBtn, watchBtn, gplusBtn, tweetBtn, backupBtn, skybotInstallBtn;
	public Text watchTxt;
	public AudioSource newLevelSound;
	public AudioSource touchSound;
	public GameObject messageBoxOb;
	public GameObject rateBox;
	public GameObject installBox;
	public GameObject bottomRateBox;
	
	/// <summary>
	/// Cached copy of PlayerPrefs "total_coin"; each reward adds to it and then calls
	/// saveTotalCoinToRef so the stored value matches.
	/// </summary>
	private int totalCoin;
	/// <summary>
	/// Each of these flags holds 0 or 1, read in initFreeStuffs; 1 disables the matching button in
	/// updateUI.
	/// </summary>
	private int	isRated;
	private int	isShared;
	private int	isLiked;
	private int	isGplus;
	private int	isTweet;
	private int	isInstallSkybot;
	/// <summary>
	/// Seconds left in the post-video cooldown, decremented by waitAdsCountDown.
	/// </summary>
	private int waitAdsCount;
	/// <summary>
	/// Seconds spent polling for a video ad, shown on watchTxt while waiting.
	/// </summary>
	private int waitUntilAdsReady;
	private bool isSound = true;
	private int noOfSecondsWaitToWatchVideo = 20;
	public int rewardFreeWatch = 30;

	// Use this for initialization
	void Start () {
		// The total and the flags must be loaded before updateUI draws them.
		loadScoreFromRef();
		messageBoxOb.SetActive(true);
		initSound();
		initFreeStuffs();
		updateUI();
		AdsManager.initVideoAds();
		// Only one of the two rate prompts stays visible, depending on the platform.
		if(Config.isIOS()){
			rateBox.SetActive(false);
		}else{
			bottomRateBox.SetActive(false);
		}
	}

	
	/// <summary>
	/// Hides the backup button and shows it again 20 seconds later through activateDevMode.
	/// </summary>
	void prepareDevMode(){
		backupBtn.gameObject.SetActive(false);
		Invoke("activateDevMode", 20f);
	}

	void activateDevMode(){
		backupBtn.gameObject.SetActive(true);
	}

	public void ClickAccount(){
		Application.LoadLevel("Account");
	}	

	void initFreeStuffs(){
		isRated = PlayerPrefs.GetInt("is_rated", 0);
		isShared = PlayerPrefs.GetInt("is_shared", 0);
		isLiked = PlayerPrefs.GetInt("is_liked", 0);
		isGplus = PlayerPrefs.GetInt("is_gplus", 0);
		isTweet = PlayerPrefs.GetInt("is_tweet", 0);
		isInstallSkybot = PlayerPrefs.GetInt("is_install_skybot", 0);
		// The install offer appears only once the share, like and third social reward have all
		// been claimed.
		if(isShared == 1 && isLiked == 1 && isGplus == 1){
			installBox.SetActive(true);
		}
	}

	void setIsInstallSkybot(){
		isInstallSkybot = 1;
		PlayerPrefs.SetInt("is_install_skybot", 1);
	}

	void setIsRated(){
		isRated = 1;
		PlayerPrefs.SetInt("is_rated", 1);
	}

	void setIsShared(){
		isShared = 1;
		PlayerPrefs.SetInt("is_shared", 1);
	}

	void setIsLiked(){
		isLiked = 1;
		PlayerPrefs.SetInt("is_liked", 1);
	}

	void setIsGplus(){
		isGplus = 1;
		PlayerPrefs.SetInt("is_gplus", 1);
	}

	void setIsTweet(){
		isTweet = 1;
		PlayerPrefs.SetInt("is_tweet", 1);
	}

	/// <summary>
	/// A missing "sound_on" key reads as "empty" and counts as sound on; any stored value other
	/// than "on" turns sound off.
	/// </summary>
	public void initSound(){
		string sound_on = PlayerPrefs.GetString("sound_on","empty");
		if(sound_on == "empty" || sound_on == "on"){
			isSound = true;
		}else{
			isSound = false;
		}
	}

	void updateUI(){
		// The custom format separates the digits into groups of three with spaces.
		txtCoin.text = totalCoin.ToString("### ### ###");
		// Buttons are only disabled here; none is re-enabled once its flag is 1.
		if (isRated == 1) {
			rateBtn.interactable = false;
		}
		if (isShared == 1) {
			shareBtn.interactable = false;
		}
		if (isLiked == 1) {
			likeBtn.interactable = false;
		}
		if (isGplus == 1) {
			gplusBtn.interactable = false;
		}
		if (isTweet == 1) {
			tweetBtn.interactable = false;
		}
		if (isInstallSkybot == 1) {
			skybotInstallBtn.interactable = false;
		}
	}

	void messageGot500Coins(){
		// Adds a rating request to the reward message unless the rating flag is already set.
		if(isRated == 1){
			MessageBox.instance.showInfoBox("You got 500 coins. \n Thanks","OK");
		}else{
			MessageBox.instance.showRateUsBox("You got 500 coins!\nLike us? Please rate us 5 stars!");
		}
		updateUI();
	}

	void messageGot700Coins(){
		MessageBox.instance.showInfoBox("You got 700 coins. \n Thanks","OK");
		updateUI();
	}

	public void saveTotalCoinToRef(){
		PlayerPrefs.SetInt("total_coin", totalCoin);
	}

	public void loadScoreFromRef(){
		totalCoin = PlayerPrefs.GetInt("total_coin",0);
	}

	public void ClickBuyCoin(){	
		if (isSound) {
			touchSound.Play ();
		}
		Application.LoadLevel("BuyCoin");
	}

	/// <summary>
	/// Opens the store page for the current platform, falling back to a web URL, then grants 700
	/// coins.
	/// </summary>
	public void ClickFreeSkybot(){
		if(Config.isIOS()){
			Application.OpenURL("itms-apps://itunes.apple.com/app/id000000000");
		}else if(Config.isAndroid()){
			Application.OpenURL ("market://details?id=com.example.partnergame");
		}else{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.partnergame");
		}
		setIsInstallSkybot();
		Invoke("messageGot700Coins", 1f);
		totalCoin += 700;
		saveTotalCoinToRef();
	}

	/// <summary>
	/// ClickRate already opens the store page, sets the flag and shows a thanks box; this adds 500
	/// coins and a delayed reward message on top.
	/// </summary>
	public void ClickFreeRate(){
		ClickRate();
		Invoke("messageGot500Coins", 1f);
		totalCoin += 500;
		saveTotalCoinToRef();
	}

	public void ClickRate(){
		if(Config.isIOS()){
			Application.OpenURL(Config.rateiOSURL);
		}else if(Config.isAndroid()){
			Application.OpenURL (Config.rateAndroidURL);
		}else{
			Application.OpenURL (Config.rateWebURL);
		}
		setIsRated();
		MessageBox.instance.showInfoBox("Thanks for rating us!","OK");
		updateUI();
	}

	/// <summary>
	/// Each social handler follows one pattern: open a configured URL, set its flag, add 500 coins,
	/// save, and show the message a second later, which also refreshes the buttons.
	/// </summary>
	public void ClickFreeShare(){
		Application.OpenURL(Config.facebookShareURL);
		setIsShared();
		Invoke("messageGot500Coins", 1f);
		totalCoin += 500;
		saveTotalCoinToRef();
	}

	public void ClickFreeLike(){
		Application.OpenURL(Config.facebookPageURL);
		setIsLiked();
		Invoke("messageGot500Coins", 1f);
		totalCoin += 500;
		saveTotalCoinToRef();
	}

	public void ClickFreeGplus(){
		Application.OpenURL(Config.googlePlusURL);
		setIsGplus();
		Invoke("messageGot500Coins", 1f);
		totalCoin += 500;
		saveTotalCoinToRef();
	}

	public void ClickFreeTweet(){
		Application.OpenURL(Config.facebookGroupURL);
		setIsTweet();
		Invoke("messageGot500Coins", 1f);
		totalCoin += 500;
		saveTotalCoinToRef();
	}

	public void showRateUsBox(){
		MessageBox.instance.showRateUsBox("If you like, please rate us 5 stars! \nThanks");
	}

	/// <summary>
	/// Disables the button, then either shows the video, credits rewardFreeWatch coins immediately
	/// and starts a 20-second cooldown, or polls every second until a video is ready.
	/// </summary>
	public void ClickFreeWatch(){
		if (isSound) {
			touchSound.Play ();
		}
		watchBtn.interactable = false;

		if(AdsManager.isVideoReady()){
			AdsManager.showRewardedVideo();
			waitAdsCount = noOfSecondsWaitToWatchVideo;
			totalCoin += rewardFreeWatch;
			saveTotalCoinToRef();
			updateUI();
			InvokeRepeating("waitAdsCountDown", 1f, 1f);
		}else{
			waitUntilAdsReady = 0;
			InvokeRepeating("countUntilAdsReady", 1f, 1f);
		}
	}

	/// <summary>
	/// Runs once per second; starting from 20, the count reaches 0 on the twentieth call, the
	/// repeat is cancelled and the button is re-enabled.
	/// </summary>
	void waitAdsCountDown(){
		waitAdsCount--;
		watchTxt.text = "Wait "+waitAdsCount.ToString() + "s";
		if(waitAdsCount <= 0){
			CancelInvoke("waitAdsCountDown");
			waitUntilNextWatch();
		}
	}

	/// <summary>
	/// When a video becomes ready, polling is cancelled before ClickFreeWatch runs again and starts
	/// the cooldown timer.
	/// </summary>
	void countUntilAdsReady(){
		if(AdsManager.isVideoReady()){
			CancelInvoke("countUntilAdsReady");
			waitUntilAdsReady = 0;
			ClickFreeWatch();
		}else{
			waitUntilAdsReady++;
			watchTxt.text = waitUntilAdsReady.ToString() + "s";
		}
	}

	void waitUntilNextWatch(){
		watchBtn.interactable = true;
		watchTxt.text = "View Ads";
		if (isSound) {
			touchSound.Play ();
		}
	}

	public void ClickBack(){
		if (isSound) {
			touchSound.Play ();
		}
		Application.LoadLevel ("Market");
	}

	
}
