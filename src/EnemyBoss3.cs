/*
 * Boss that fires one fireWeapon3 shot at once near its own height. It then fires four fireWeapon2
 * shots at delays of 0.1 to 0.5 seconds, each within one unit above or below it.
 */
using UnityEngine;

public class EnemyBoss3 : EnemyBoss {
    protected override void startAutoFire(){
        SoundManager.instance.playWeaponFire();

        float randPosY = Random.Range(transform.position.y-1f,transform.position.y+1f);
        EnemyWeaponManager.instance.fireWeapon3(new Vector3(transform.position.x,randPosY,transform.position.z));

        for(int i=0; i < 4; i++){
            Invoke("fire",Random.Range(0.1f,0.5f));
        }

    }

    private void fire(){
        float randPosY = Random.Range(transform.position.y-1f,transform.position.y+1f);
        EnemyWeaponManager.instance.fireWeapon2(new Vector3(transform.position.x,randPosY,transform.position.z));
    }
}
