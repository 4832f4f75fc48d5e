/*
 * Shooter that fires a single fireWeapon1 shot from its own position on each fire tick.
 */
using UnityEngine;

public class EnemyFireUFO : EnemyFire {
    protected override void startAutoFire(){
        SoundManager.instance.playWeaponFire();
        EnemyWeaponManager.instance.fireWeapon1(transform.position);
    }





}
