/*
 * Boss whose volley is two fireWeapon2 shots, each delayed 0 to 0.4 seconds, at a height within
 * one unit of the boss's height when it fires.
 */
using UnityEngine;

public class EnemyBoss2 : EnemyBoss {
    protected override void startAutoFire(){
        SoundManager.instance.playWeaponFire();

        for(int i=0; i < 2; i++){
            Invoke("fire",Random.Range(0f,0.4f));
        }

    }

    private void fire(){
        float randPosY = Random.Range(transform.position.y-1f,transform.position.y+1f);
        EnemyWeaponManager.instance.fireWeapon2(new Vector3(transform.position.x,randPosY,transform.position.z));
    }
}
