/*
 * Base for a non-boss shooter that stays in play. From Start it drifts toward random points
 * between x 3 and the right limit in one of the three lanes, retargets every 3 seconds, and calls
 * the overridable startAutoFire every 4 seconds. When its life runs out it hides itself and
 * returns 10 seconds later where it was, with full life, instead of being destroyed.
 */
using UnityEngine;

public class EnemyFire : MonoBehaviour {
    private Vector3 targetPos;
    public float speed = 7f;
    protected float timeChangePos = 3f;
    protected float timeFire = 4f;
    protected int currentLife;
    public int life= 30;


    private void Start () {
        GameHelper.hideWeapon(gameObject, false);
        startAutoFly();
        resetLife();
        InvokeRepeating("startAutoFly",timeChangePos,timeChangePos);
        InvokeRepeating("startAutoFire",timeFire,timeFire);
    }

    /// <summary>
    /// CancelInvoke clears the fly and fire timers. The Invoke call after it schedules the revival,
    /// before the object is deactivated, as a delayed call asked for while inactive never runs.
    /// </summary>
    public virtual void dieEnemy(){
        CancelInvoke();
        resetLife();
        Invoke("startEnemyAgain",10f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Life was already reset in dieEnemy, so none is reset here. startAutoFly runs at once so the
    /// enemy moves as soon as it returns.
    /// </summary>
    public void startEnemyAgain(){
        gameObject.SetActive(true);
        GameHelper.hideWeapon(gameObject, false);
        startAutoFly();
        InvokeRepeating("startAutoFly",timeChangePos,timeChangePos);
        InvokeRepeating("startAutoFire",timeFire,timeFire);
    }

    public void removeEnemy(){
        dieEnemy();
    }

    public void resetLife(){
        currentLife = life;
    }

    private void startAutoFly(){
        int line = Random.Range(0,3);
        // Float Range includes both ends, so x lies from 3 up to vBottomRight.x.
        float posX = Random.Range(3f,Config.vBottomRight.x);
        float posY = Config.heroLinesY[line];
        targetPos = new Vector3(posX,posY,transform.position.z);
    }

    protected virtual void startAutoFire(){
        //override this
    }

    void Update () {
        if( Config.isPlayingGame() ){
            // Movement stops outside the playing status, while the invoke timers keep choosing
            // targets and firing.
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, targetPos, step);
        }
    }

    void OnTriggerEnter2D(Collider2D other){
        string otherTag = other.gameObject.tag;
        if( otherTag.Length > 7 && otherTag.Substring(0,6) == "weapon"){
            // Hero projectiles still beyond vBottomRight.x are ignored.
            if( other.gameObject.transform.position.x <= Config.vBottomRight.x){
                int power = WeaponManager.instance.getPowerByTag(other.gameObject.tag);
                EffectManager.instance.showBomp(transform.position);
                SoundManager.instance.playWeaponBomp();
                // The kill is scored and the enemy is hidden, while the projectile that landed the
                // kill is left as it is.
                if( currentLife <= power ){
                    ScoreManager.instance.increaseEnemy(1);
                    dieEnemy();
                }else{
                    if( otherTag == "weapon_kamehameha")
                        WeaponManager.instance.fireKamehamehaEnd();
                    else
                        Destroy(other.gameObject);
                    currentLife -= power;
                    GameHelper.pushEnemyBack(this.gameObject);
                }
            }

        }
    }

}
