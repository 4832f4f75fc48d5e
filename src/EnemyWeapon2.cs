/*
 * Enemy projectile type that keeps EnemyWeapon behaviour.
 */
using UnityEngine;

public class EnemyWeapon2 : EnemyWeapon {

}
