/*
 * Enemy that flies left along one of three lanes, starting 20 to 140 units along x, and respawns
 * at a new random start once it reaches x -20. Hero weapons wear down its life, and a kill is
 * scored, hidden through GameHelper.hideEnemy, and given full life. Ramming the hero costs the
 * hero this enemy's power and also counts as a defeated enemy.
 */
using UnityEngine;

public class EnemyFly : MonoBehaviour {
    protected float startPositionX;
    protected Vector3 moveSpeed;
    protected int currentLife;
    public int life = 10;
    public int power = 10;
    protected int line = 1;
    protected float distance = 20f;

	void Start () {
        randomPosition();
        resetLife();
    }

    void Update () {
        if( Config.isPlayingGame() ){
            if( transform.position.x > -20f ){
                // Moves by moveSpeed each frame without scaling by frame time, so distance per
                // second follows the frame rate.
                transform.position -= moveSpeed;
            }else{
                randomPosition();
            }
        }
    }

    public void resetLife(){
        currentLife = life;
    }

    public virtual void randomPosition(){
        // Speed per frame is drawn from min plus extra/2 up to max plus extra, times platformRate.
        // With no extra and a rate of 1, that is 0.1 to 0.3.
        moveSpeed = new Vector3(Random.Range(Config.enemyMinSpeed+Config.enemySpeedExtra/2f,Config.enemyMaxSpeed+Config.enemySpeedExtra) * Config.platformRate,0f,0f);

        // Range(1,8) yields 1 to 7, so with distance 20 the start x is 20, 40, and so on up to
        // 140.
        int gap = Random.Range(1,8);
        startPositionX = gap * distance;
        line = Random.Range(0,3);
        transform.position = new Vector3(startPositionX,Config.heroLinesY[line],transform.position.z);
    }

    void OnTriggerEnter2D(Collider2D other){
        string otherTag = other.gameObject.tag;
        if( otherTag.Length > 7 && otherTag.Substring(0,6) == "weapon"){
            // This local power shadows the field. The hero branch below uses the field, this
            // enemy's contact damage.
            int power = WeaponManager.instance.getPowerByTag(other.gameObject.tag);
            EffectManager.instance.showBomp(transform.position);
            SoundManager.instance.playWeaponBomp();
            if( currentLife <= power ){
                ScoreManager.instance.increaseEnemy(1);
                GameHelper.hideEnemy(gameObject, false);
                resetLife();
            }else{
                if( otherTag == "weapon_kamehameha")
                    WeaponManager.instance.fireKamehamehaEnd();
                else
                    Destroy(other.gameObject);
                currentLife -= power;
                GameHelper.pushEnemyBack(gameObject);
            }
        }else if( otherTag == "hero"){
            EffectManager.instance.showBomp(transform.position);
            SoundManager.instance.playWeaponBomp();
            // A true result pushes the hero back. Either way the rammer is scored and hidden, with
            // no life reset.
            bool revive = PowerManager.instance.decreaseLife(power);
            if( revive ){
                GameHelper.pushHeroBack(other.gameObject);
            }
                
            ScoreManager.instance.increaseEnemy(1);
            GameHelper.hideEnemy(gameObject, false);
        }
    }
}
