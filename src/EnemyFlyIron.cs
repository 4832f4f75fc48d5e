/*
 * Fly enemy type that keeps all EnemyFly behaviour.
 */
using UnityEngine;

public class EnemyFlyIron : EnemyFly {


}
