/*
 * Drives a match in the Main scene through the stub engine and checks the outcomes a player would
 * see. Each test sets any PlayerPrefs the scene reads, loads Main, and often calls Quiet so that
 * only the enemy under test stays. It then moves game time on with Engine.Step (one frame) or
 * Engine.Run (seconds). Results are read from positions, counts of "(Clone)" objects by name,
 * printed lines and UI texts. LifeBar and Level turn the life bar's x scale and the level label
 * into the hero's life and transformation state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A match in the Main scene and the rules it rests on.</summary>
public class MatchTests : GameTest {
    /// <summary>
    /// One full life reads 1. In these tests each hit takes 0.1, and decreaseLife(60) from full
    /// leaves 0.4, so the scale tracks life out of 100.
    /// </summary>
    static float LifeBar => Find("lifeBar").transform.localScale.x;
    static string Level => Get<Text>("levelUItxt").text;

    /// <summary>
    /// Loads Main with hero 2 chosen and its saved level at 0, so the hero made is Hero2 and the
    /// transform button starts off.
    /// </summary>
    [Fact]
    public void StartingAMatchCreatesTheSavedHeroAndSetsUpPlay() {
        PlayerPrefs.SetInt("character_index", 2);
        PlayerPrefs.SetInt("supersaiyanlevel_2", 0);
        Scenes.Load("Main");
        Assert.Equal("hero", Find("Hero2(Clone)").tag);
        // The hero starts off the left edge, left of x = -9; after a restart the test expects
        // exactly -9.8.
        Assert.True(X("Hero2(Clone)") < -9f);
        Assert.Equal("0", Level);
        Assert.False(Get<Button>("transformBtn").interactable);
        Assert.False(Get<Button>("dragonRecallBtn").interactable);
        Assert.True(Config.isPlayingGame());
        Assert.True(Config.vBottomRight.x > 0f);
        // Exactly one background object may be active, so the scene picks one of several.
        Assert.Single(Engine.scene, g => g.activeSelf && g.name.StartsWith("Background"));
        Assert.Equal(3, Count("MagicBean(Clone)"));
        // 5.1 s of game time is just past the moment the test expects the first boss to have
        // arrived.
        Engine.Run(5.1f);
        Assert.NotNull(Find("EnemyBoss1(Clone)"));
    }

    [Fact]
    public void TransformClimbsToTheSavedLevelGoesBackAndToNormal() {
        PlayerPrefs.SetInt("supersaiyanlevel", 2);
        Scenes.Load("Main");
        Assert.True(Get<Button>("transformBtn").interactable);
        // Click sends the message straight to GameManager, as the button would, and then runs one
        // frame so the printed trigger and sound lines can be checked.
        Click("GameManager", "transformSuperSaiyanUp");
        Assert.Equal("1", Level);
        Assert.Contains("trigger Hero0(Clone): hero_0_to_1", Printed);
        Assert.Contains("sound transformSound", Printed);
        Assert.False(Get<Button>("dragonRecallBtn").interactable);
        // With the saved maximum at 2, three steps up leave the label at "2". The third call still
        // reaches the method through SendMessage, which does not look at the button's state, so
        // the cap is kept by the game code.
        Click("GameManager", "transformSuperSaiyanUp");
        Click("GameManager", "transformSuperSaiyanUp");
        Assert.Equal("2", Level);
        Assert.False(Get<Button>("transformBtn").interactable);
        Assert.True(Get<Button>("dragonRecallBtn").interactable);
        Click("GameManager", "transformBack");
        Click("GameManager", "transformSuperSaiyanUp");
        // After transformBack, a further step up shows "-1" rather than a level from 0 to the
        // maximum; transformToNormal then returns the label to "0".
        Assert.Equal("-1", Level);
        Click("GameManager", "transformToNormal");
        Assert.Equal("0", Level);
    }

    [Fact]
    public void Levels21And22ShowTheirOwnLabels() {
        PlayerPrefs.SetInt("supersaiyanlevel", 22);
        Scenes.Load("Main");
        // Calls the method directly, with no frame between calls. Levels 21 and 22 show "G" and
        // "G1" instead of their numbers.
        for (int i = 0; i < 21; i++)
            GameManager.instance.transformSuperSaiyanUp();
        Assert.Equal("G", Level);
        GameManager.instance.transformSuperSaiyanUp();
        Assert.Equal("G1", Level);
    }

    [Fact]
    public void HeroWeaponsAppearMoveAndAreRemoved() {
        Scenes.Load("Main");
        // Quiet removes the field enemies and the pending boss, so no weapon here can hit
        // anything.
        Quiet();
        Click("WeaponManager", "fireKiBlast");
        float blastX = X("KiBlast(Clone)");
        Assert.True(blastX > X("Hero0(Clone)"));
        Engine.Step();
        Assert.True(X("KiBlast(Clone)") > blastX);
        Engine.Run(2f);
        Assert.Equal(0, Count("KiBlast(Clone)"));

        Click("WeaponManager", "fireTrunkSword");
        Assert.Contains("sound dragonRecallSound", Printed);
        Assert.NotNull(Find("powerUpEffect"));
        // The sword is still there 2.3 s after firing and gone by 2.5 s.
        Engine.Run(2.3f);
        Assert.Equal(1, Count("TrunkSword(Clone)"));
        Engine.Run(0.2f);
        Assert.Equal(0, Count("TrunkSword(Clone)"));

        Click("WeaponManager", "fireContinuousSword");
        Engine.Run(0.5f);
        Assert.Equal(7, Count("ConSword(Clone)"));

        // The beam line appears only after a delay of at most 1.2 s. Firing ends, and the line is
        // removed, by 3.2 s.
        Click("WeaponManager", "fireKamehameha");
        Assert.True(WeaponManager.instance.isFiring());
        Assert.Contains("sound kamehamehaSound", Printed);
        Assert.Null(Find("KamehamehaLine"));
        Engine.Run(1.2f);
        Assert.NotNull(Find("KamehamehaLine"));
        Engine.Run(2f);
        Assert.False(WeaponManager.instance.isFiring());
        Assert.Null(Find("KamehamehaLine"));
    }

    [Fact]
    public void AWeakerHitPushesTheEnemyBackAndALethalOneKillsIt() {
        Scenes.Load("Main");
        EnemyFly fly = Get<EnemyFly>("EnemyFly");
        // Setting life and then resetLife gives the fly 20 life points, so the first ki blast is
        // too weak to kill it and the second is lethal.
        fly.life = 20;
        fly.resetLife();
        fly.transform.position = new Vector3(5f, 0f, 0f);
        GameObject blast = Shoot(WeaponManager.instance.weaponKiBlast, fly.transform.position);
        Engine.Step();
        // The == here uses the stub's operator, which is true for a destroyed object. Assert.Null
        // would fail, because the reference itself is still set.
        Assert.True(blast == null);
        Assert.True(fly.transform.position.x > 6f);
        Assert.Contains("sound weaponBompSound", Printed);
        Assert.NotNull(Find("Bomp1"));

        blast = Shoot(WeaponManager.instance.weaponKiBlast, fly.transform.position);
        Engine.Step();
        // The kill sends the fly back to x = -20, the same place the end of a match leaves it.
        // Unlike the weaker hit, this blast is still alive afterwards.
        Assert.Equal(-20f, fly.transform.position.x);
        Assert.True(blast != null);
        GameManager.instance.endGame();
        Assert.Equal("1", Get<Text>("enemyTxt").text);
    }

    [Fact]
    public void AKamehamehaThatDoesNotKillEndsTheBeam() {
        Scenes.Load("Main");
        Quiet("EnemyFly");
        EnemyFly fly = Get<EnemyFly>("EnemyFly");
        fly.life = 100;
        fly.resetLife();
        fly.transform.position = new Vector3(100f, 0f, 0f);
        Click("WeaponManager", "fireKamehameha");
        Engine.Run(1.2f);
        // Puts the fly 3 units to the right of the beam line. A hit that does not kill it must
        // stop the beam within one frame.
        fly.transform.position = Find("KamehamehaLine").transform.position + new Vector3(3f, 0f, 0f);
        Engine.Step();
        Assert.False(WeaponManager.instance.isFiring());
        Assert.Null(Find("KamehamehaLine"));
    }

    [Fact]
    public void FlyingEnemiesFlyLeftComeBackAndHurtTheHero() {
        Scenes.Load("Main");
        Quiet("EnemyFlyShip");
        Engine.Run(1f);
        GameObject fly = Find("EnemyFlyShip"), hero = Find("Hero0(Clone)");
        float x = fly.transform.position.x;
        Engine.Step();
        Assert.True(fly.transform.position.x < x);
        Assert.Contains(fly.transform.position.y, Config.heroLinesY);
        // Just past the left edge at -20, the ship wraps round to x = 20 or beyond.
        fly.transform.position = new Vector3(-20.1f, 0f, 0f);
        Engine.Step();
        Assert.True(fly.transform.position.x >= 20f);

        // A hit from the right takes 0.1 life and pushes the hero to x = -1.5. The ship is reset
        // to -20 rather than being destroyed.
        fly.transform.position = hero.transform.position + new Vector3(0.5f, 0f, 0f);
        Engine.Step();
        Assert.Equal(0.9f, LifeBar, 3);
        Assert.Equal(-1.5f, hero.transform.position.x, 3);
        Assert.Equal(-20f, fly.transform.position.x);

        Engine.Run(1f);
        // While the beam fires, a hit from the left still takes 0.1, and the test expects the hero
        // to end at x = 0.
        Click("WeaponManager", "fireKamehameha");
        fly.transform.position = hero.transform.position - new Vector3(0.5f, 0f, 0f);
        Engine.Step();
        Assert.Equal(0.8f, LifeBar, 3);
        Assert.Equal(0f, hero.transform.position.x, 3);
    }

    [Fact]
    public void GunnersFireFromTheRightAndComeBackAfterDying() {
        Scenes.Load("Main");
        Quiet("EnemyFireUFO");
        Engine.Run(4.1f);
        GameObject ufo = Find("EnemyFireUFO");
        // After 4.1 s the gunner stands between x = 3 and the right screen edge and has fired
        // once.
        Assert.InRange(ufo.transform.position.x, 3f, Config.vBottomRight.x);
        Assert.Equal(1, Count("EnemyWeapon1(Clone)"));
        Shoot(WeaponManager.instance.weaponBigKi, ufo.transform.position);
        Engine.Step();
        Assert.False(ufo.activeSelf);
        // A dead gunner stays inactive 9.9 s after the kill and is active again by 10.1 s, so it
        // returns about 10 s after dying.
        Engine.Run(9.9f);
        Assert.False(ufo.activeSelf);
        Engine.Run(0.2f);
        Assert.True(ufo.activeSelf);
    }

    [Fact]
    public void AWeaponPastTheRightEdgeDoesNotHurtAGunner() {
        Scenes.Load("Main");
        Quiet("EnemyFireUFO");
        // Pausing keeps the gunner where the test puts it. A hit just past the right edge must not
        // count, while one 0.5 inside it kills.
        Config.setPauseGame();
        GameObject ufo = Find("EnemyFireUFO");
        ufo.transform.position = new Vector3(Config.vBottomRight.x + 0.5f, 0f, 0f);
        Shoot(WeaponManager.instance.weaponBigKi, ufo.transform.position);
        Engine.Step();
        Assert.True(ufo.activeSelf);
        Assert.DoesNotContain("sound weaponBompSound", Printed);
        ufo.transform.position = new Vector3(Config.vBottomRight.x - 0.5f, -2.9f, 0f);
        Shoot(WeaponManager.instance.weaponBigKi, ufo.transform.position);
        Engine.Step();
        Assert.False(ufo.activeSelf);
    }

    [Fact]
    public void BossesComeInTurnLoseLifeAndPayCoinsWhenKilled() {
        Scenes.Load("Main");
        Quiet();
        // Quiet cancelled every invoke of EnemyWeaponManager, so initEnemies has to queue the boss
        // schedule again.
        EnemyWeaponManager.instance.initEnemies();
        Engine.Run(5.1f);
        GameObject boss = Find("EnemyBoss1(Clone)");
        Assert.Equal(1f, Find("bossLifeBar").transform.localScale.x);
        Config.setPauseGame();
        // Even with the game paused, three boss shots are expected within 3.6 s, and a ki blast
        // takes 0.1 off the boss bar.
        Engine.Run(3.6f);
        Assert.Equal(3, Count("EnemyWeapon1(Clone)"));
        Shoot(WeaponManager.instance.weaponKiBlast, boss.transform.position);
        Engine.Step();
        Assert.Equal(0.9f, Find("bossLifeBar").transform.localScale.x, 3);

        Config.setStartGame();
        // A power of 90 makes this one shot lethal. About 1.1 s later the kill pays out 30 coin
        // objects, and the next boss comes within another 9 s.
        WeaponManager.instance.weaponGogetaKamehaPower = 90;
        Shoot(WeaponManager.instance.weaponGogetaKameha, boss.transform.position);
        Engine.Step();
        Assert.True(boss == null);
        Assert.Null(Find("bossLifeBar"));
        Engine.Run(1.1f);
        Assert.Equal(30, Count("CoinAuto(Clone)"));
        Engine.Run(9f);
        Assert.NotNull(Find("EnemyBoss2(Clone)"));
    }

    [Fact]
    public void ABossRemovedAfterTheMatchEndedPaysNoCoins() {
        Scenes.Load("Main");
        Engine.Run(5.1f);
        Assert.NotNull(Find("EnemyBoss1(Clone)"));
        // A boss that leaves after endGame must not trigger the coin payout.
        GameManager.instance.endGame();
        Engine.Run(2f);
        Assert.Null(Find("EnemyBoss1(Clone)"));
        Assert.Equal(0, Count("CoinAuto(Clone)"));
    }

    [Fact]
    public void BossesFrom5OnSummonBlackDragons() {
        Scenes.Load("Main");
        Quiet();
        // Makes the boss directly from the list entry and starts it by hand. Two black dragons are
        // expected within 2.6 s.
        UnityEngine.Object.Instantiate(EnemyWeaponManager.instance.bosses[11]).startEnemy();
        Engine.Run(2.6f);
        Assert.Equal(2, Count("BlackDragon(Clone)"));
    }

    [Fact]
    public void EnemyProjectilesFlyLeftHurtTheHeroAndCanBeShotDown() {
        Scenes.Load("Main");
        Quiet();
        Engine.Run(1f);
        EnemyWeaponManager.instance.fireWeapon2(new Vector3(3f, 0f, 0f));
        Engine.Step();
        Assert.True(X("EnemyWeapon2(Clone)") < 3f);
        Engine.Run(0.5f);
        // The projectile that reached the hero is removed, and it has cost exactly one 0.1 hit.
        Assert.Equal(0, Count("EnemyWeapon2(Clone)"));
        Assert.Equal(0.9f, LifeBar, 3);

        EnemyWeaponManager.instance.fireWeapon1(new Vector3(5f, 2.9f, 0f));
        // A ki blast fired at the same spot as an enemy shot destroys that shot in one frame.
        Shoot(WeaponManager.instance.weaponKiBlast, new Vector3(5f, 2.9f, 0f));
        Engine.Step();
        Assert.Equal(0, Count("EnemyWeapon1(Clone)"));

        // A shot made 0.9 units left of the left screen edge is removed on the next frame.
        EnemyWeaponManager.instance.fireWeapon3(new Vector3(Config.vBottomLeft.x - 0.9f, 2.9f, 0f));
        Engine.Step();
        Assert.Equal(0, Count("EnemyWeapon3(Clone)"));
    }

    [Fact]
    public void AtNoLifeTheHeroIsSavedOnceThenTheMatchEnds() {
        PlayerPrefs.SetInt("supersaiyanlevel", 2);
        Scenes.Load("Main");
        Quiet();
        GameManager.instance.transformSuperSaiyanUp();
        GameManager.instance.transformSuperSaiyanUp();
        GameManager.instance.transformBack();
        // false marks life running out. Here the hero is saved instead: life is back to full, the
        // match goes on, and the level climbs 0 → 1 → 2 at 0.5 s steps. The test then expects a
        // hit of 100 one second after the save to return true. A third, three seconds later,
        // returns false and ends the match, so the save happens only once.
        Assert.False(PowerManager.instance.decreaseLife(100));
        Assert.True(Config.isPlayingGame());
        Assert.Equal(1f, LifeBar);
        Assert.Equal("0", Level);
        Engine.Run(0.5f);
        Assert.Equal("1", Level);
        Engine.Run(0.5f);
        Assert.Equal("2", Level);
        Assert.True(PowerManager.instance.decreaseLife(100));
        Engine.Run(3f);
        Assert.Equal("2", Level);
        Assert.False(PowerManager.instance.decreaseLife(100));
        Assert.True(Config.isEndGame());
    }

    [Fact]
    public void WithSaveMeOffTheMatchEndsAtNoLife() {
        Scenes.Load("Main");
        GameManager.instance.isActiveSavedMe = false;
        // From full life, 60 leaves 1 - 60/100 = 0.4. The next 60 is more than is left, so with
        // the save off the match ends.
        Assert.True(PowerManager.instance.decreaseLife(60));
        Assert.Equal(0.4f, LifeBar, 3);
        Assert.False(PowerManager.instance.decreaseLife(60));
        Assert.True(Config.isEndGame());
    }

    [Fact]
    public void EndShowsTheScoreAndRestartPlaysAgain() {
        Scenes.Load("Main");
        Engine.Run(1f);
        PowerManager.instance.decreaseLife(30);
        GameManager.instance.endGame();
        Assert.True(Config.isEndGame());
        Assert.NotNull(Find("scorePanel"));
        Assert.True(int.Parse(Get<Text>("scoreTxt").text) > 0);
        Assert.Equal("0", Get<Text>("enemyTxt").text);
        Assert.Equal(1, PlayerPrefs.GetInt("NoOfPlay"));
        // Find returns only active objects, so the null below means the gunner is inactive, not
        // necessarily destroyed.
        Assert.Equal(-20f, X("EnemyFly"));
        Assert.Null(Find("EnemyFireUFO"));

        Click("GameManager", "startGame");
        Assert.True(Config.isPlayingGame());
        Assert.Equal(1f, LifeBar);
        Assert.Null(Find("scorePanel"));
        // startGame resets life, hides the score panel, puts the hero back at -9.8 and the fly on
        // the first hero line, off the left edge.
        Assert.Equal(-9.8f, X("Hero0(Clone)"), 3);
        Assert.Equal(Config.heroLinesY[0], Find("EnemyFly").transform.position.y);
        Assert.True(X("EnemyFly") < -19f);
    }

    [Fact]
    public void EscapePausesTheMatchAndEnemiesStandStill() {
        Scenes.Load("Main");
        // The key is held for the next Step, in which the game reads Escape and pauses.
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.True(Config.isPauseGame());
        Assert.NotNull(Find("pausePanel"));
        float x = X("EnemyFly");
        Engine.Run(0.5f);
        Assert.Equal(x, X("EnemyFly"));
    }

    [Fact]
    public void RewardCoinShowsBurstsOfTenHalfASecondApart() {
        Scenes.Load("Main");
        // 35 coins are shown in bursts of ten: 10 at once, 20 by 0.5 s and 30 by 1.5 s.
        GameManager.instance.rewardCoin(35);
        Engine.Step();
        Assert.Equal(10, Count("CoinAuto(Clone)"));
        Engine.Run(0.5f);
        Assert.Equal(20, Count("CoinAuto(Clone)"));
        Engine.Run(1f);
        Assert.Equal(30, Count("CoinAuto(Clone)"));
    }

    [Fact]
    public void SenzuBeansAppearInTheirWindowAndRefillTheHero() {
        Scenes.Load("Main");
        Quiet();
        // Pausing keeps the hero at x = -5. The x < 20 filter ignores beans still waiting off the
        // right edge.
        Config.setPauseGame();
        GameObject hero = Find("Hero0(Clone)");
        hero.transform.position = new Vector3(-5f, 0f, 0f);
        Engine.Run(9.9f);
        Assert.DoesNotContain(Engine.scene, g => g.name == "MagicBean(Clone)" && g.transform.position.x < 20f);
        // The bean window falls between 9.9 s and 20.1 s. The bean appears from x = 0 to 3, and
        // touching it refills life to 1 and deactivates it.
        Engine.Run(10.2f);
        GameObject bean = Assert.Single(Engine.scene, g => g.name == "MagicBean(Clone)" && g.transform.position.x < 20f);
        Assert.InRange(bean.transform.position.x, 0f, 3f);
        PowerManager.instance.decreaseLife(30);
        hero.transform.position = bean.transform.position;
        Engine.Step();
        Assert.Equal(1f, LifeBar);
        Assert.False(bean.activeSelf);
    }

    [Fact]
    public void ExplosionsComeFromThePoolInTurn() {
        Scenes.Load("Main");
        for (int i = 1; i <= 4; i++)
            EffectManager.instance.showBomp(new Vector3(i, 0f, 0f));
        Assert.Equal(4f, X("Bomp1"));
        Assert.Equal(2f, X("Bomp2"));
        Assert.Equal(3f, X("Bomp0"));
        Assert.Equal("Foreground", Find("Bomp1").renderer.sortingLayerName);
        EffectManager.instance.showCoinEffect(new Vector3(5f, 1f, 0f));
        Assert.Equal(5f, X("CoinEffect"));
    }
}
