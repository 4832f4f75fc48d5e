/*
 * Boss that chases the hero's height and fires six fireWeapon3 shots over up to 0.7 seconds, 0.3
 * seconds after each fire tick. It runs two recall timers with the same 2 second period.
 */
using UnityEngine;

public class EnemyBoss9 : EnemyBoss {
    public GameObject blackDragonRecall;

    private void Start(){
        InvokeRepeating("fireDragonGhostRecall",2f,2f);
        // The second timer is offset by half a second, so recalls arrive in pairs at 2, 2.5, 4,
        // 4.5 seconds and so on.
        InvokeRepeating("fireDragonGhostRecall",2.5f,2f);
    }

    protected override void startAutoFire(){
        SoundManager.instance.playWeaponFire();

        Vector3 pos = Hero.instance.transform.position;
        targetPos = new Vector3(transform.position.x,pos.y,transform.position.z);
        Invoke("startFiringIntel",.3f);

    }

    private void startFiringIntel(){
        SoundManager.instance.playWeaponFire();
        for(int i=0; i < 6; i++){
            Invoke("fire",Random.Range(0f,0.7f));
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
