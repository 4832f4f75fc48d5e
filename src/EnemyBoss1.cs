/*
 * Boss whose volley is three fireWeapon1 shots, each delayed 0 to 0.5 seconds and placed within
 * one unit above or below the boss.
 */
using UnityEngine;

public class EnemyBoss1 : EnemyBoss {
    protected override void startAutoFire(){
        SoundManager.instance.playWeaponFire();

        for(int i=0; i < 3; i++){
            // Each Invoke schedules a separate call, and the height is read when that call runs.
            Invoke("fire",Random.Range(0f,0.5f));
        }

    }

    private void fire(){
        float randPosY = Random.Range(transform.position.y-1f,transform.position.y+1f);
        EnemyWeaponManager.instance.fireWeapon1(new Vector3(transform.position.x,randPosY,transform.position.z));
    }


}
