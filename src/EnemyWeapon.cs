/*
 * Projectile fired by enemies. While play is on it moves left each frame, and it destroys itself
 * once more than one unit past the left limit, when it hits the hero, or when hero weapons use up
 * its life. A hero weapon that does not destroy it is removed, or ends the kamehameha beam, and
 * lowers its life.
 */
using UnityEngine;

public class EnemyWeapon : MonoBehaviour {
    public Vector3 moveSpeed;
    protected int currentLife;
    public int life = 10;
    public int power = 10;
	
    void Start () {
        resetLife();
    }

    void Update () {
        if( Config.isPlayingGame() ){
            // moveSpeed is subtracted, so a positive x moves it left; platformRate scales the step
            // each frame.
            transform.position -= moveSpeed * Config.platformRate;
            if( transform.position.x < Config.vBottomLeft.x-1f){
                destroyMe();
            }
        }
    }

    public void resetLife(){
        currentLife = life;
    }

    void OnTriggerEnter2D(Collider2D other){
        string otherTag = other.gameObject.tag;
        if( otherTag.Length > 7 && otherTag.Substring(0,6) == "weapon"){
            if( other.gameObject.transform.position.x <= Config.vBottomRight.x){
                // This local shadows the field power, which the hero branch uses as damage to the
                // hero.
                int power = WeaponManager.instance.getPowerByTag(other.gameObject.tag);
                EffectManager.instance.showBomp(transform.position);
                SoundManager.instance.playWeaponBomp();
                if( currentLife <= power ){
                    destroyMe();
                }else{
                    if( otherTag == "weapon_kamehameha")
                        WeaponManager.instance.fireKamehamehaEnd();
                    else
                        Destroy(other.gameObject);
                    currentLife -= power;
                }
            }
        }else if( otherTag == "hero"){
            EffectManager.instance.showBomp(transform.position);
            SoundManager.instance.playWeaponBomp();
            bool revive = PowerManager.instance.decreaseLife(power);
            if( revive ){
                GameHelper.pushHeroBack(other.gameObject);
            }
            destroyMe();
        }
    }

    private void destroyMe(){
        Destroy(gameObject);
    }
}
