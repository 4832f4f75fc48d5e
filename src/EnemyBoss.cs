/*
 * Base behaviour for a boss. After startEnemy it drifts toward a random point near the right limit
 * in a random lane, picks a new point every timeChangePos seconds, and calls the overridable
 * startAutoFire every timeFire seconds. Hits from hero weapons lower its life and the boss life
 * bar. At zero it pays coins if a game is in progress, asks EnemyWeaponManager to bring the next
 * boss after 10 seconds, and destroys itself.
 */
using UnityEngine;

public class EnemyBoss : MonoBehaviour {
    protected Vector3 targetPos;
    public float speed = 10f;
    public float timeChangePos = 4f;
    public float timeFire = 3f;
    protected int currentLife;
    public int life= 100;
    public int coinReward = 30;

    public virtual void dieEnemy(){
        // Stops the fly and fire timers and also any burst delays a subclass scheduled with Invoke
        // on this component.
        CancelInvoke();
        resetLife();
        EnemyWeaponManager.instance.scheduleActivateNextBoss(10f);
        if( Config.isPlayingGame() )
            GameManager.instance.rewardCoin(coinReward);
        Destroy(gameObject);
    }

    public void startEnemy(){
        CancelInvoke();
        gameObject.SetActive(true);
        GameHelper.hideWeapon(gameObject, false);
        startAutoFly();
        resetLife();
        InvokeRepeating("startAutoFly",timeChangePos,timeChangePos);
        InvokeRepeating("startAutoFire",timeFire,timeFire);
        PowerManager.instance.setBossLife(1f);
    }

    public void removeEnemy(){
        dieEnemy();
    }

    public void resetLife(){
        currentLife = life;
    }

    private void startAutoFly(){
        // Range with int arguments excludes the upper bound, so the lane is 0, 1 or 2.
        int line = Random.Range(0,3);
        // Float Range includes both ends, so x lies within 3 units left of vBottomRight.x.
        float posX = Random.Range(Config.vBottomRight.x-3f,Config.vBottomRight.x);
        float posY = Config.heroLinesY[line];
        targetPos = new Vector3(posX,posY,transform.position.z);
    }

    protected virtual void startAutoFire(){
        //override this
    }

    void Update () {
        if( Config.isPlayingGame() ){
            // MoveTowards never passes targetPos. At speed 10 and a 0.02 second frame, the boss
            // moves 0.2 units.
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, targetPos, step);
        }
    }

    void OnTriggerEnter2D(Collider2D other){
        string otherTag = other.gameObject.tag;
        // Only tags longer than seven characters whose first six are weapon count, such as
        // weapon_kamehameha.
        if( otherTag.Length > 7 && otherTag.Substring(0,6) == "weapon"){
            int power = WeaponManager.instance.getPowerByTag(other.gameObject.tag);
            EffectManager.instance.showBomp(transform.position);
            SoundManager.instance.playWeaponBomp();
            // A hit of at least the remaining life kills. The projectile is only removed, or the
            // beam ended, on a hit that does not kill.
            if( currentLife <= power ){
                ScoreManager.instance.increaseEnemy(1);
                dieEnemy();
                PowerManager.instance.setBossLife(0f);
            }else{
                if( otherTag == "weapon_kamehameha")
                    WeaponManager.instance.fireKamehamehaEnd();
                else
                    Destroy(other.gameObject);
                currentLife -= power;
                GameHelper.pushEnemyBack(this.gameObject);
                // The cast makes the ratio fractional: 70 of 100 life gives 0.7 instead of integer
                // 0.
                PowerManager.instance.setBossLife((float)currentLife/life);
            }

        }
    }

}
