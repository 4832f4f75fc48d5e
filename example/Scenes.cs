/*
 * Builds each scene of the game in code and wires the components' fields the way the editor would.
 * Load clears the engine and calls one builder by name. The builder creates scene objects and
 * out-of-scene prefabs through a few small factory helpers. Load then runs one frame so that
 * Awake, Start and the first Update happen. Many managers share the objects made here, such as the
 * hero effects, the black dragon prefab and the bean, rather than getting copies of them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built in code as Unity loads them from their scene files: objects, their
/// components and the fields that the editor holds. No art: every object is a blank placeholder.
/// </summary>
public static class Scenes {
    /// <summary>Unloads the current scene, builds the named one and runs its first frame.</summary>
    public static bool Load(string name) {
        // An unknown name returns false before Engine.Clear, so the current scene stays loaded.
        switch (name) {
            case "Main": Engine.Clear(); MainScene(); break;
            case "FreeCoin": Engine.Clear(); FreeCoinScene(); break;
            case "Help": Engine.Clear(); HelpScene(); break;
            case "Market": Engine.Clear(); MarketScene(); break;
            default: return false;
        }
        // This first frame wakes and starts every active scene object and runs its first Update.
        Engine.Step();
        return true;
    }

    static void MainScene() {
        Camera camera = Add<Camera>("Main Camera");
        // This is the tag that Camera.main looks for.
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 0f, -10f);

        // All three hero prefabs share these two inactive effects.
        GameObject transformEffect = Effect("transformEffect"), powerUpEffect = Effect("powerUpEffect");
        GameObject[] heroes = new GameObject[3];
        // The three prefabs Hero0 to Hero2 are tagged "hero", the tag MagicBean checks on touch.
        // Engine.Wake skips objects outside the scene, so their Hero components get no Awake while
        // they stay prefabs.
        for (int i = 0; i < heroes.Length; i++) {
            heroes[i] = Prefab("Hero" + i, "hero");
            Hero hero = heroes[i].AddComponent<Hero>();
            hero.transformEffect = transformEffect;
            hero.powerUpEffect = powerUpEffect;
            heroes[i].AddComponent<Animator>();
        }
        // Its tag is Untagged, so clearEnemies' search for "enemy" never finds the bean.
        GameObject bean = Prefab("MagicBean", "Untagged");
        bean.transform.position = new Vector3(20f, 0f, 0f);

        GameManager game = Add<GameManager>("GameManager");
        game.HeroPrefabs = heroes;
        game.transformBtn = Add<Button>("transformBtn");
        game.dragonRecallBtn = Add<Button>("dragonRecallBtn");
        game.levelUItxt = Add<Text>("levelUItxt");
        game.gamePadPanel = new GameObject("gamePadPanel");
        game.zensuBean = bean.AddComponent<MagicBean>();
        game.coinAutoPrefab = Engine.MakePrefab(new GameObject("CoinAuto"));
        game.isActiveSavedMe = true;

        WeaponManager weapons = Add<WeaponManager>("WeaponManager");
        // Hero weapons default to 0.2 on x per frame, which Weapon then multiplies by
        // platformRate. The ones given 0.02 move ten times slower.
        weapons.weaponKiBlast = HeroWeapon<Weapon>("KiBlast", "weapon_kiblast");
        weapons.weaponKiBlastPower = 10;
        weapons.weaponConKameha = HeroWeapon<Weapon>("ConKameha", "weapon_conkameha");
        weapons.weaponConKamehaPower = 10;
        // The three beam parts are plain scene objects, not prefabs, and carry no Weapon, so they
        // never move. Only their collider widths differ: 1, 1 and 16.
        weapons.weaponKamehamehaStart = BeamPart("KamehamehaStart", 1f);
        weapons.weaponKamehamehaStart.AddComponent<Animation>();
        weapons.weaponKamehamehaBomp = BeamPart("KamehamehaBomp", 1f);
        weapons.weaponKamehamehaLine = BeamPart("KamehamehaLine", 16f);
        weapons.weaponKamehamehaPower = 50;
        weapons.weaponDragonRecall = HeroWeapon<Weapon>("DragonRecall", "weapon_dragonrecall");
        weapons.weaponDragonRecallPower = 30;
        weapons.weaponDragonGolden = HeroWeapon<Weapon>("DragonGolden", "weapon_dragongolden");
        weapons.weaponDragonGoldenPower = 30;
        // These slots take Weapon subclasses, which HeroWeapon's constraint allows.
        weapons.weaponMonkeyRecall = HeroWeapon<WeaponMonkeyRecall>("MonkeyRecall", "weapon_monkeyrecall");
        weapons.weaponMonkeyRecallPower = 30;
        weapons.weaponFinalFlashBomp = HeroWeapon<FinalFlashBomp>("FinalFlashBomp", "weapon_finalflash", 0.02f);
        weapons.weaponFinalFlashPower = 60;
        weapons.weaponGogetaKameha = HeroWeapon<Weapon>("GogetaKameha", "weapon_gogetakameha", 0.02f);
        weapons.weaponGogetaKamehaPower = 80;
        weapons.weaponGohanKameha = HeroWeapon<Weapon>("GohanKameha", "weapon_gohankameha", 0.02f);
        weapons.weaponGohanKamehaPower = 70;
        weapons.weaponTrunkSword = HeroWeapon<Weapon>("TrunkSword", "weapon_sword", 0.02f);
        weapons.weaponTrunkSwordPower = 40;
        weapons.weaponCyberSword = HeroWeapon<Weapon>("CyberSword", "weapon_cybersword");
        weapons.weaponCyberSwordPower = 40;
        weapons.weaponConSword = HeroWeapon<Weapon>("ConSword", "weapon_consword");
        weapons.weaponConSwordPower = 10;
        weapons.weaponBrolyKiBlast = HeroWeapon<Weapon>("BrolyKiBlast", "weapon_brolykiblast");
        weapons.weaponBrolyKiBlastPower = 20;
        weapons.weaponBigKi = HeroWeapon<Weapon>("BigKi", "weapon_bigki", 0.02f);
        weapons.weaponBigKiPower = 50;
        weapons.weaponCyberBigKi = HeroWeapon<Weapon>("CyberBigKi", "weapon_cyberbigki");
        weapons.weaponCyberBigKiPower = 50;
        weapons.weaponConBigKi = HeroWeapon<Weapon>("ConBigKi", "weapon_conbigki");
        weapons.weaponConBigKiPower = 10;

        EffectManager effects = Add<EffectManager>("EffectManager");
        effects.bomps = new GameObject[] { Effect("Bomp0"), Effect("Bomp1"), Effect("Bomp2") };
        effects.coinEffect = Effect("CoinEffect");

        EnemyWeaponManager enemyWeapons = Add<EnemyWeaponManager>("EnemyWeaponManager");
        // Each enemy shot is an "enemy"-tagged prefab with its own EnemyWeapon subclass and x
        // speed.
        enemyWeapons.enemyWeapon1 = EnemyShot<EnemyWeapon1>("EnemyWeapon1", 0.15f);
        enemyWeapons.enemyWeapon2 = EnemyShot<EnemyWeapon2>("EnemyWeapon2", 0.2f);
        enemyWeapons.enemyWeapon3 = EnemyShot<EnemyWeapon3>("EnemyWeapon3", 0.25f);
        // One prefab that Boss hands to all twelve bosses.
        GameObject blackDragon = EnemyShot<EnemyWeapon>("BlackDragon", 0.1f);
        // EnemyWeaponManager brings these in this order and wraps back to EnemyBoss1 after the
        // twelfth.
        enemyWeapons.bosses = new EnemyBoss[] {
            Boss<EnemyBoss1>(blackDragon), Boss<EnemyBoss2>(blackDragon), Boss<EnemyBoss3>(blackDragon),
            Boss<EnemyBoss4>(blackDragon), Boss<EnemyBoss5>(blackDragon), Boss<EnemyBoss6>(blackDragon),
            Boss<EnemyBoss7>(blackDragon), Boss<EnemyBoss8>(blackDragon), Boss<EnemyBoss9>(blackDragon),
            Boss<EnemyBoss10>(blackDragon), Boss<EnemyBoss11>(blackDragon), Boss<EnemyBoss12>(blackDragon),
        };

        PowerManager power = Add<PowerManager>("PowerManager");
        power.lifeBar = new GameObject("lifeBar");
        power.bossLifeBar = new GameObject("bossLifeBar");

        ScoreManager score = Add<ScoreManager>("ScoreManager");
        score.scorePanel = new GameObject("scorePanel");
        score.scoreTxt = Add<Text>("scoreTxt");
        score.enemyTxt = Add<Text>("enemyTxt");

        SoundManager sound = Add<SoundManager>("SoundManager");
        sound.buttonTouchSound = Add<AudioSource>("buttonTouchSound");
        sound.transformSound = Add<AudioSource>("transformSound");
        sound.dragonRecallSound = Add<AudioSource>("dragonRecallSound");
        sound.weaponFireSound = Add<AudioSource>("weaponFireSound");
        sound.kamehamehaSound = Add<AudioSource>("kamehamehaSound");
        sound.weaponBompSound = Add<AudioSource>("weaponBompSound");

        BackGround background = Add<BackGround>("BackGround");
        // All three backgrounds start active until changeBackground keeps one of them.
        background.backgrounds = new GameObject[] { new GameObject("Background0"), new GameObject("Background1"), new GameObject("Background2") };

        // The pause panel starts hidden; ClickPause shows it.
        Add<GamePadEventHandler>("GamePadEventHandler").pausePanel = Inactive("pausePanel");

        // These four enemies are live scene objects from the start, each tagged "enemy" with a
        // collider, unlike the prefabs above.
        Enemy<EnemyFly>("EnemyFly");
        Enemy<EnemyFlyIron>("EnemyFlyIron");
        Enemy<EnemyFlyShip>("EnemyFlyShip");
        Enemy<EnemyFireUFO>("EnemyFireUFO");
    }

    static void FreeCoinScene() {
        FreeCoinEventHandler freeCoin = Add<FreeCoinEventHandler>("FreeCoinEventHandler");
        freeCoin.txtCoin = Add<Text>("txtCoin");
        freeCoin.rateBtn = Add<Button>("rateBtn");
        freeCoin.rateUsBtn = Add<Button>("rateUsBtn");
        freeCoin.shareBtn = Add<Button>("shareBtn");
        freeCoin.likeBtn = Add<Button>("likeBtn");
        freeCoin.watchBtn = Add<Button>("watchBtn");
        freeCoin.gplusBtn = Add<Button>("gplusBtn");
        freeCoin.tweetBtn = Add<Button>("tweetBtn");
        freeCoin.backupBtn = Add<Button>("backupBtn");
        freeCoin.skybotInstallBtn = Add<Button>("skybotInstallBtn");
        freeCoin.watchTxt = Add<Text>("watchTxt");
        freeCoin.newLevelSound = Add<AudioSource>("newLevelSound");
        freeCoin.touchSound = Add<AudioSource>("touchSound");
        freeCoin.rateBox = new GameObject("rateBox");
        // Only installBox starts hidden; rateBox and bottomRateBox start visible.
        freeCoin.installBox = Inactive("installBox");
        freeCoin.bottomRateBox = new GameObject("bottomRateBox");

        MessageBox messageBox = Add<MessageBox>("MessageBox");
        // Engine.Step wakes only active objects. So MessageBox's Awake, and the instance it sets,
        // wait until something activates this object, which the handler can do through
        // messageBoxOb.
        messageBox.gameObject.SetActive(false);
        messageBox.infoBox = Inactive("infoBox");
        messageBox.infoTxt = Add<Text>("infoTxt");
        messageBox.infoButtonTxt = Add<Text>("infoButtonTxt");
        messageBox.rateUsBox = Inactive("rateUsBox");
        messageBox.rateUsTxt = Add<Text>("rateUsTxt");
        freeCoin.messageBoxOb = messageBox.gameObject;
    }

    static void HelpScene() {
        Add<HelpEventHandler>("HelpEventHandler").touchSound = Add<AudioSource>("touchSound");
    }

    static void MarketScene() {
        MarketEventHandler market = Add<MarketEventHandler>("MarketEventHandler");
        market.shiftSound = Add<AudioSource>("shiftSound");
        market.upgradeBox = Inactive("upgradeBox");
        market.upgradeLevelTxt = Add<Text>("upgradeLevelTxt");
        // Box i gets characterIndex i and child objects whose names end in i, for example
        // "levelTxt2" for the third box.
        market.heroBoxes = new HeroSelectBox[3];
        for (int i = 0; i < market.heroBoxes.Length; i++) {
            HeroSelectBox box = Add<HeroSelectBox>("HeroSelectBox" + i);
            box.characterIndex = i;
            box.levelTxt = Add<Text>("levelTxt" + i);
            box.selectTxt = Add<Text>("selectTxt" + i);
            box.selectButton = Add<Button>("selectButton" + i);
            box.bg = new GameObject("bg" + i);
            box.bgSelected = new GameObject("bgSelected" + i);
            market.heroBoxes[i] = box;
        }
    }

    /// <summary>
    /// Each component gets its own new object named after it. The new() constraint lets it be
    /// created without arguments.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Inactive(string name) {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Effects start hidden. Hero.showEffect later moves one into place and plays its
    /// ParticleSystem.
    /// </summary>
    static GameObject Effect(string name) {
        GameObject go = Inactive(name);
        go.AddComponent<ParticleSystem>();
        go.AddComponent<Renderer>();
        return go;
    }

    /// <summary>A prefab with a collider, as an asset outside the scene.</summary>
    static GameObject Prefab(string name, string tag) {
        // The tag is set when the object is built, before MakePrefab takes it out of the scene
        // list.
        GameObject go = new GameObject(name) { tag = tag };
        go.AddComponent<Collider2D>();
        return Engine.MakePrefab(go);
    }

    /// <summary>Timed weapons (swords, big ki, beams) move slowly, the others at 0.2 a frame.</summary>
    static GameObject HeroWeapon<T>(string name, string tag, float speed = 0.2f) where T : Weapon, new() {
        GameObject go = Prefab(name, tag);
        // Speed is along x only; y and z stay 0.
        go.AddComponent<T>().moveSpeed = new Vector3(speed, 0f, 0f);
        return go;
    }

    static GameObject BeamPart(string name, float width) {
        // Every part gets the same tag, "weapon_kamehameha", and only its collider width differs.
        GameObject go = new GameObject(name) { tag = "weapon_kamehameha" };
        go.AddComponent<Collider2D>().width = width;
        return go;
    }

    static GameObject EnemyShot<T>(string name, float speed) where T : EnemyWeapon, new() {
        GameObject go = Prefab(name, "enemy");
        go.AddComponent<T>().moveSpeed = new Vector3(speed, 0f, 0f);
        return go;
    }

    static EnemyBoss Boss<T>(GameObject blackDragon) where T : EnemyBoss, new() {
        // The prefab is named after the class, for example "EnemyBoss3". Its collider is set 2
        // high.
        GameObject go = Prefab(typeof(T).Name, "enemy");
        go.GetComponent<Collider2D>().height = 2f;
        T boss = go.AddComponent<T>();
        // GetField finds only a public field named blackDragonRecall. A boss type without one is
        // simply skipped by the ?.
        typeof(T).GetField("blackDragonRecall")?.SetValue(boss, blackDragon);
        return boss;
    }

    static void Enemy<T>(string name) where T : Component, new() {
        // Unlike Prefab, this stays in the scene and returns nothing; the component is added after
        // the collider.
        GameObject go = new GameObject(name) { tag = "enemy" };
        go.AddComponent<Collider2D>();
        go.AddComponent<T>();
    }
}
