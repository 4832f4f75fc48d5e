/*
 * Fly enemy whose speed takes less of enemySpeedExtra: a quarter on the minimum and half on the
 * maximum. An extra of 0.4 gives 0.2 to 0.5 before platformRate.
 */
using UnityEngine;

public class EnemyFlyShip : EnemyFly {
    public override void randomPosition(){
        moveSpeed = new Vector3(Random.Range(Config.enemyMinSpeed+Config.enemySpeedExtra/4f,Config.enemyMaxSpeed+Config.enemySpeedExtra/2f) * Config.platformRate,0f,0f);

        int gap = Random.Range(1,8);
        startPositionX = gap * distance;
        line = Random.Range(0,3);
        transform.position = new Vector3(startPositionX,Config.heroLinesY[line],transform.position.z);
    }

}
