using UnityEngine;

public class EnemyFlyShip : EnemyFly {
    /// <summary>
    /// Slower variant: extra speed adds a quarter to the minimum and half to the maximum.
    /// </summary>
    public override void randomPosition(){
        moveSpeed = new Vector3(Random.Range(Config.enemyMinSpeed+Config.enemySpeedExtra/4f,Config.enemyMaxSpeed+Config.enemySpeedExtra/2f) * Config.platformRate,0f,0f);

        int gap = (int)Random.Range(1f,8f);
        startPositionX = gap * distance;
        line = (int)Random.Range(0f,3f);
        transform.position = new Vector3(startPositionX,Config.heroLinesY[line],transform.position.z);
    }

}
