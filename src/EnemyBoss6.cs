/*
 * Boss that chases the hero's height on each fire tick. After 0.3 seconds it fires five
 * fireWeapon3 shots over up to 0.5 seconds, and it spawns a blackDragonRecall copy every 3 seconds
 * from Start on.
 */
using UnityEngine;

public class EnemyBoss6 : EnemyBoss {
    public GameObject blackDragonRecall;


    private void Start(){
        InvokeRepeating("fireDragonGhostRecall",3f,3f);
    }

    protected override void startAutoFire(){
        SoundManager.instance.playWeaponFire();

        Vector3 pos = Hero.instance.transform.position;
        // Only y follows the hero, so the boss slides vertically toward the hero's lane until the
        // next startAutoFly tick picks a new target.
        targetPos = new Vector3(transform.position.x,pos.y,transform.position.z);
        Invoke("startFiringIntel",.3f);

    }

    private void startFiringIntel(){
        SoundManager.instance.playWeaponFire();
        for(int i=0; i < 5; i++){
            Invoke("fire",Random.Range(0f,0.5f));
        }
    }


    private void fire(){
        float randPosY = Random.Range(transform.position.y-1f,transform.position.y+1f);
        EnemyWeaponManager.instance.fireWeapon3(new Vector3(transform.position.x,randPosY,transform.position.z));
    }

    private void fireDragonGhostRecall(){
        SoundManager.instance.playDragonRecall();
        Instantiate(blackDragonRecall,transform.position,Quaternion.identity);
    }
}
