/*
 * Boss type that keeps all of EnemyBoss9's firing and recall behaviour.
 */
using UnityEngine;

public class EnemyBoss12 : EnemyBoss9 {

}
