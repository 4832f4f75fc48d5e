/*
 * Boss that, on each fire tick, retargets to the hero's current height while keeping its own x.
 * After 0.3 seconds it fires four fireWeapon3 shots spread over up to 0.5 seconds. From Start it
 * also spawns a blackDragonRecall copy at its position every 5 seconds.
 */
using UnityEngine;

public class EnemyBoss5 : EnemyBoss {
    public GameObject blackDragonRecall;

    private void Start(){
        // This repeat begins in Start instead of startEnemy. The CancelInvoke in dieEnemy stops it
        // along with the other timers.
        InvokeRepeating("fireDragonGhostRecall",5f,5f);
    }

    protected override void startAutoFire(){
        SoundManager.instance.playWeaponFire();

        Vector3 pos = Hero.instance.transform.position;
        // The next startAutoFly tick replaces this target with a random one.
        targetPos = new Vector3(transform.position.x,pos.y,transform.position.z);
        Invoke("startFiringIntel",.3f);
    }
    private void startFiringIntel(){
        SoundManager.instance.playWeaponFire();
        for(int i=0; i < 4; i++){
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
