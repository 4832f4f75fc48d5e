/*
 * Boss type that keeps all of EnemyBoss9's firing and recall behaviour.
 */
using UnityEngine;

public class EnemyBoss10 : EnemyBoss9 {

}
