/*
 * Holds the game's shared global state as static fields and helpers. This includes the numeric
 * game status that enemy Update and collision code checks, the three lane heights, enemy speed
 * tuning, screen corner vectors, and link and ad ID strings. Flags that must survive restarts are
 * kept in PlayerPrefs. Each setup method copies a saved value into its static field, and each set
 * method writes the field and the saved value together. A setup call therefore has to run before
 * the field reflects saved data.
 */
using UnityEngine;

public class Config : MonoBehaviour {
    /// <summary>
    /// Status codes are 0 title, 1 playing, 2 ended and 3 paused. Only the set and is methods below
    /// map names to these numbers.
    /// </summary>
    public static int gameStatus = 0;
    public static int heroLine = 1;
    /// <summary>
    /// Lane heights are indexed 0 to 2. Enemies pick a lane with Random.Range(0,3), so those calls
    /// only ever use the first three entries.
    /// </summary>
    public static float[] heroLinesY = new float[]{-2.9f,0f,2.9f};
    public static float heroStartX = 0f;
    public static float heroPaddingLeft = 5f;
    public static float heroMovingSpeed = 0.2f;
    /// <summary>
    /// This class never assigns these corners. Enemy code reads vBottomRight.x as its right limit
    /// and vBottomLeft.x as its left limit, so they need values before play starts.
    /// </summary>
    public static Vector3 vBottomLeft;
    public static Vector3 vTopLeft;
    public static Vector3 vTopRight;
    public static Vector3 vBottomRight;

    public static string rateiOSURL = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID";
    public static string rateAndroidURL = "market://details?id=com.examplestudio.saiyanwarrior";
    public static string rateWebURL = "http://examplestudio.example/saiyan-ghost-warrior/";

    public static string facebookShareURL = "https://www.facebook.com/sharer/sharer.php?u=http://examplestudio.example/saiyan-ghost-warrior/";
    public static string facebookPageURL = "https://www.facebook.com/examplestudio";
    public static string twitterURL = "https://twitter.com/examplestudio";
    public static string facebookGroupURL = "https://www.facebook.com/groups/YOUR_GROUP_ID/";
    public static string googlePlusURL = "https://plus.google.com/+ExampleStudio/posts";

    public static string unityVideoAdsID = "YOUR_UNITY_ADS_ID";
    public static string unityVideoAdsIDiOS = "YOUR_UNITY_ADS_ID_IOS";


    public static float enemyMinSpeed = 0.1f;
    public static float enemyMaxSpeed = 0.3f;
    /// <summary>
    /// Added on top of the enemy speed range. EnemyFly adds half of it to the minimum and all of it
    /// to the maximum; EnemyFlyShip adds a quarter and a half.
    /// </summary>
    public static float enemySpeedExtra = 0f;

    public static bool isFiring = false;
    public static bool isDoubleCoin = false;
    public static int numOfPlay = 0;
    public static float platformRate = 1f;
    public static float iOSRate = 1.7f;

    public static int maxSuperSaiyanLevel = 0;
    public static bool isShowingAds = true;
    public static bool isInitPurchase = false;
    public static bool isMagnet = false;

    public static void setUpNumOfPlay(){
        numOfPlay = PlayerPrefs.GetInt("NoOfPlay",0);
    }

    public static void setupShowingAds(){
        // A missing key reads as 1, so ads are shown until setShowingAds(false) has been saved.
        int iShowingAds = PlayerPrefs.GetInt("is_showing_ads",1);
        if( iShowingAds == 0)
            isShowingAds = false;
        else
            isShowingAds = true;
    }

    public static void setShowingAds(bool val){
        isShowingAds = val;
        if( val )
            PlayerPrefs.SetInt("is_showing_ads",1);
        else
            PlayerPrefs.SetInt("is_showing_ads",0);
    }

    public static void setupDoubleCoin(){
        // A missing key reads as 0, so double coins stay off until they are saved as on.
        int iDC = PlayerPrefs.GetInt("is_double_coin",0);
        if( iDC == 0)
            isDoubleCoin = false;
        else
            isDoubleCoin = true;
    }

    public static void setDoubleCoin(bool val){
        isDoubleCoin = val;
        if( val )
            PlayerPrefs.SetInt("is_double_coin",1);
        else
            PlayerPrefs.SetInt("is_double_coin",0);
    }

    public static void setCharacterIndex(int cIndex){
        PlayerPrefs.SetInt("character_index",cIndex);
    }

    public static int getCharacterIndex(){
        return PlayerPrefs.GetInt("character_index",0);
    }

    /// <summary>
    /// Character 0 uses the bare key and every other index gets a suffix, so index 2 reads
    /// supersaiyanlevel_2. A missing key gives level 1.
    /// </summary>
    public static void setupSuperSaiyanLevel(){
        int cIndex = getCharacterIndex();
        string key = "supersaiyanlevel";
        if( cIndex != 0)
            key ="supersaiyanlevel_"+cIndex;
        maxSuperSaiyanLevel = PlayerPrefs.GetInt(key,1);
    }

    /// <summary>
    /// Reads the same key as getMaxSuperSaiyanLevelByIndex and leaves the cached static untouched.
    /// </summary>
    public static int getSuperSaiyanLevelByIndex(int cIndex){
        string key = "supersaiyanlevel";
        if( cIndex != 0)
            key ="supersaiyanlevel_"+cIndex;
        return PlayerPrefs.GetInt(key,1);
    }

    /// <summary>
    /// The cached static is overwritten whatever cIndex is. After saving for another character, it
    /// holds that character's level until setupSuperSaiyanLevel runs again.
    /// </summary>
    public static void setMaxSuperSaiyanLevel(int level, int cIndex = 0){
        maxSuperSaiyanLevel = level;
        string key = "supersaiyanlevel";
        if( cIndex != 0)
            key ="supersaiyanlevel_"+cIndex;
        PlayerPrefs.SetInt(key,level);
    }

    public static int getMaxSuperSaiyanLevel(){
        return maxSuperSaiyanLevel;
    }

    public static int getMaxSuperSaiyanLevelByIndex(int cIndex){
        string key = "supersaiyanlevel";
        if( cIndex != 0)
            key ="supersaiyanlevel_"+cIndex;
        return PlayerPrefs.GetInt(key,1);
    }

    public static void setStartGame(){
        // Checked before gameStatus is overwritten below. On a restart from the end state, every
        // object tagged enemy is moved to a fixed x on lane 0, keeping its z.
        if( isEndGame() ){
            GameObject[] objs = GameObject.FindGameObjectsWithTag("enemy");
            for(int i=0; i < objs.Length; i++){
                objs[i].transform.position = new Vector3(-19f,Config.heroLinesY[0],objs[i].transform.position.z);
            }
        }
        gameStatus = 1;
    }
    public static void setPauseGame(){
        gameStatus = 3;
    }
    public static bool isPauseGame(){
        return gameStatus == 3;
    }
    public static void setEndGame(){
        gameStatus = 2;
    }
    public static void setTitleGame(){
        gameStatus = 0;
    }
    public static int getGameStatus(){
        return gameStatus;
    }

    public static bool isPlayingGame(){
        return gameStatus == 1;
    }
    public static bool isEndGame(){
        return gameStatus == 2;
    }
    public static bool isTitleGame(){
        return gameStatus == 0;
    }

    /// <summary>
    /// These compare the runtime platform, so both return false when running in the editor.
    /// </summary>
    public static bool isIOS(){
        return Application.platform == RuntimePlatform.IPhonePlayer;
    }

    public static bool isAndroid(){
        return Application.platform == RuntimePlatform.Android;
    }
}
