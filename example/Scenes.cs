// The host's part: the scenes, made in code in place of Unity's scene files. An object per script,
// named after it; each null public field of a GameObject or component type gets a fresh child
// object named after the field (a GameObject one inactive). What a scene shares or starts active
// is set by hand. Art and sound are names only.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The 11 character sprites, shared by every scene; index 10 is "ET".
    static readonly Sprite[] sprites = new[] { "LittleGreener", "MaskGreener", "Alien", "Robot", "Ghost", "Pumpkin", "Ninja", "Knight", "Wizard", "Pirate", "ET" }
        .Select(n => new Sprite { name = n }).ToArray();

    /// <summary>
    /// Each builder runs inside Engine.Load, after the old scene's objects are gone and while
    /// waking is held back, so every script in a scene wakes together once the whole scene exists.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["LoadScene"] = () =>
        {
            Make<GameManager>();
            Make<LoadManager>();
            Make<Load>();
        };
        Engine.scenes["GameMenu"] = GameMenu;
        Engine.scenes["GameInformation"] = GameInformation;
        Engine.scenes["SurvivalScene"] = SurvivalScene;
        Engine.scenes["HelperScene"] = HelperScene;
    }

    static void MainMenu()
    {
        Make<GameManager>();
        AudioSource bgm = Source("BGM");
        // audioSource is set before Make fills the null fields, so it is kept rather than replaced
        // by a new child; StartPanel is a GameObject field that Make created inactive, so it is
        // switched on here.
        Make<MenuCtrl>(m => m.audioSource = bgm).StartPanel.SetActive(true);
        Make<MainMenuUIControl>();
        // BGMStart, AudioManager and MenuCtrl all share the one "BGM" source, and the clip given
        // to BGMStart is that source's own clip.
        Make<BGMStart>(b => { b.music = bgm; b.clip = bgm.clip; });
        Make<AudioManager>(a => { a.bgmAudio = bgm; a.music = Source("Sound"); a.clips = Clips("Click", "Sound", "MonsterKilled"); });
    }

    static void GameMenu()
    {
        Make<GameManager>();
        MenuCtrl menu = Make<MenuCtrl>();
        // Make leaves array fields alone, so the 21 covers are made here as children of the object
        // Make created for AchievementPanel.
        menu.AchievementCovers = new GameObject[21];
        for (int i = 0; i < 21; i++)
        {
            menu.AchievementCovers[i] = new GameObject("AchievementCover" + i);
            menu.AchievementCovers[i].transform.parent = menu.AchievementPanel.transform;
        }
        // gameCharacter is a component field, so Make gave it its own child object, and that child
        // gets an Image to show the chosen sprite.
        Make<PlayerSelect>(p => p.characterSprites = sprites).gameCharacter.gameObject.AddComponent<Image>();
        Make<GameMenuUserNameStart>();
        Make<GameMenuRankingNum>();
        // The ScoreCell is built as a normal scene object and then taken out of the scene by
        // Engine.Prefab, so it runs no messages and serves only as a template to copy.
        Make<LeaderBoardView>(v => v.scoreCellPrefab = Engine.Prefab(Make<ScoreCell>().gameObject));
        Make<InternetStart>();
        Make<SurvivalScore>();
        Make<MonsterKilledCount>();
        Make<IfTheFirstTimeManager>();
    }

    static void GameInformation()
    {
        Make<GameManager>();
        Make<MenuCtrl>();
        Make<InformationStart>();
        Make<InformationUIManager>();
        Make<InternetStart>();
        // One child is made per sprite, 11 in all, named after the sprite and holding it in an
        // Image, in the same order as the sprites array.
        Transform buttons = Make<PlayerSelectManager>().transform;
        foreach (Sprite sprite in sprites)
        {
            var button = new GameObject(sprite.name);
            button.transform.parent = buttons;
            button.AddComponent<Image>().sprite = sprite;
        }
    }

    // In creation order, as messages go: the player exists before the other Starts.
    static void SurvivalScene()
    {
        // The prefabs follow the order of the sprites, so playerPrefab[i] is the character shown
        // by sprites[i]; as prefabs they are out of the scene and never run.
        Make<SurvivalInitialization>(s => s.playerPrefab = sprites.Select(p => Engine.Prefab(Player(p.name))).ToArray());
        Make<GameManager>();
        AudioSource bgm = Source("BGM");
        GameObject controls = null;
        // The controls are created inactive and kept in a local, so the MenuCtrl made below can
        // get the very same object as its ET field.
        Make<SurvivalStart>(s => s.EasyTouchControl = controls = TouchControls(false)).SurvivalStartPanel.SetActive(true);
        Make<CamFollow>();
        Make<Score>();
        // The three platforms are made in the scene and then turned into prefabs, in the order
        // plane, broken plane, thorn plane.
        var plane = new GameObject("Plane") { tag = "Ground" };
        plane.AddComponent<SprintIfCollide>();
        var brokenPlane = new GameObject("BrokenPlane") { tag = "Ground" };
        // The controller's anim field is pointed at the Animator on its own object.
        brokenPlane.AddComponent<BrokenPlaneCtrl>().anim = brokenPlane.AddComponent<Animator>();
        var thornPlane = new GameObject("ThornPlane");
        thornPlane.AddComponent<ThornPlane>();
        Make<CreatePlane>(c => c.prefab = new[] { plane, brokenPlane, thornPlane }.Select(Engine.Prefab).ToArray());
        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        enemy.AddComponent<Follow>();
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Animation>();
        enemy.AddComponent<EnemyIfOut>();
        // Body and Head each get a BoxCollider2D from Part; only Body carries Enemy, and only Head
        // carries EnemyIfDead2.
        Part(enemy, "Body").AddComponent<Enemy>();
        Part(enemy, "Head").AddComponent<EnemyIfDead2>();
        Make<CreateEnemy>(c => { c.prefab = Engine.Prefab(enemy); c.enemyBornWarning = Engine.Prefab(new GameObject("EnemyBornWarning")); });
        MenuCtrl menu = Make<MenuCtrl>(m => { m.audioSource = bgm; m.ET = controls; });
        menu.pauseBut.SetActive(true);
        // EndScore is the same object that Make gave MenuCtrl as finalScore on the line above, so
        // both scripts share it.
        Make<ScoreUploadManager>(u => u.EndScore = menu.finalScore);
        Make<AchievementManager>();
        Make<EnemyKilledScore>();
        Make<SurvivalAudio>(a => a.clips = Clips("EnemyKilled", "PlayerDead"));
        Make<BGMStart>(b => { b.music = bgm; b.clip = bgm.clip; });
        new GameObject("Ground") { tag = "Ground" };
        new GameObject("DeadZone").AddComponent<IfCollided>();
    }

    static void HelperScene()
    {
        Make<GameManager>();
        Make<HelperMenuCtrl>();
        // Here the player stays a live scene object rather than a prefab, with the movement and
        // revive scripts added on top.
        GameObject player = Player("Player");
        player.AddComponent<PlayerMove>();
        player.AddComponent<PlayerRevive>();
        TouchControls(true);
        EnemyMove enemy = Make<EnemyMove>();
        enemy.gameObject.name = "Enemy";
        // The enemy starts at x 5 between two bounds at x 2 and x 8; LeftSide and RightSide are
        // the child transforms that Make created.
        enemy.transform.position = new Vector3(5, 0);
        enemy.LeftSide.position = new Vector3(2, 0);
        enemy.RightSide.position = new Vector3(8, 0);
        enemy.gameObject.AddComponent<EnemyCtrl>();
        enemy.gameObject.AddComponent<Rigidbody2D>();
        Part(enemy.gameObject, "Head").AddComponent<EnemyIfDead>();
        new GameObject("Ground") { tag = "Ground" };
        new GameObject("ThornPlane").AddComponent<ThornPlane>();
        Make<CamFollow>();
    }

    // A character: tag Player, with a head and a body that feel the ground.
    static GameObject Player(string name)
    {
        var player = new GameObject(name) { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animation>();
        player.AddComponent<PlayerAttribute>();
        Part(player, "Head").AddComponent<IfCollideHead>();
        Part(player, "Body").AddComponent<IfCollideBody>();
        return player;
    }

    /// <summary>
    /// Every part gets a BoxCollider2D, so a contact can be sent to it by name through its parent's
    /// path.
    /// </summary>
    static GameObject Part(GameObject parent, string name)
    {
        var part = new GameObject(name);
        part.transform.parent = parent.transform;
        part.AddComponent<BoxCollider2D>();
        return part;
    }

    // The touch controls, with plain sprint values.
    static GameObject TouchControls(bool active)
    {
        // The sprint values are set before Make fills the null fields, so they are kept as given.
        GameObject controls = Make<PlayerMoveET>(c => { c.sprintTime = 0.2f; c.sprintCD = 2; c.sprintSpeed = 30; }).gameObject;
        controls.name = "EasyTouchControl";
        controls.tag = "PlayerMent";
        controls.SetActive(active);
        return controls;
    }

    /// <summary>
    /// Makes an object named after the type; set runs first, so anything it assigns survives, and
    /// then each public instance field that is still null gets a new child named after the field. A
    /// GameObject field gets that child inactive; a Transform field gets the child's own transform
    /// rather than a second one; any other component field gets a new component of that type on an
    /// active child. For example, public GameObject Panel and public Text label give an inactive
    /// "Panel" and an active "label" holding a Text; value-type, string and array fields are left
    /// alone.
    /// </summary>
    static T Make<T>(Action<T> set = null) where T : Component
    {
        T script = new GameObject(typeof(T).Name).AddComponent<T>();
        set?.Invoke(script);
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
        {
            if (field.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType))
            {
                var part = new GameObject(field.Name);
                part.transform.parent = script.transform;
                part.SetActive(field.FieldType != typeof(GameObject));
                field.SetValue(script, field.FieldType == typeof(GameObject) ? part : field.FieldType == typeof(Transform) ? part.transform : part.AddComponent(field.FieldType));
            }
        }
        return script;
    }

    static AudioSource Source(string name)
    {
        AudioSource source = new GameObject(name).AddComponent<AudioSource>();
        // The clip is named after its source, so the scene listing shows "plays BGM" for the music
        // source.
        source.clip = new AudioClip { name = name };
        return source;
    }

    static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();
}
