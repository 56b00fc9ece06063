// The editor's part: the objects each scene of the game holds, with their inspector fields. Art is blank.
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and registers the scene builders that the engine calls on a
/// scene load.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Objects that Program.Show reports on. Entries 0 to 2 are the three loading covers that Boot
    /// adds. Menu and Battle keep those and drop the rest.
    /// </summary>
    public static readonly List<GameObject> watched = new List<GameObject>();

    /// <summary>
    /// Registers the builders for the two scenes. It then makes the GameManager root with GlobalGUI
    /// and its three loading views, all hidden, and builds the menu scene directly.
    /// </summary>
    public static void Boot()
    {
        Engine.scenes[SceneIndex.Menu] = Menu;
        Engine.scenes[SceneIndex.Battle] = Battle;
        // Starts the list empty, so the three Cover calls put the loading covers at indices 0 to
        // 2. RemoveRange in Menu and Battle relies on that.
        watched.Clear();
        var root = new GameObject("GameManager");
        root.AddComponent<GameManager>();
        var gui = Add<GlobalGUI>("GlobalGUI", root.transform);
        var battle = gui.loadBattle = Add<LoadBattle>("LoadBattle", gui.transform, false);
        (battle.canv, battle.LoadingImage, battle.progressTx) = Cover(battle);
        var menu = gui.loadMainMenu = Add<LoadMainMenu>("LoadMainMenu", gui.transform, false);
        (menu.canv, menu.LoadingImage, menu.progressTx) = Cover(menu);
        gui.loadUIView = Add<LoadUIView>("LoadUIView", gui.transform, false);
        gui.loadUIView.canv = Cover(gui.loadUIView).Item1;
        Menu();
    }

    /// <summary>
    /// Watches the view and gives it a transparent CanvasGroup plus an Image and a Text. They are
    /// returned in the order the loading views' fields take them. LoadUIView keeps only the group.
    /// </summary>
    static (CanvasGroup, Image, Text) Cover(Component view)
    {
        watched.Add(view.gameObject);
        var group = view.gameObject.AddComponent<CanvasGroup>();
        group.alpha = 0;
        return (group, view.gameObject.AddComponent<Image>(), view.gameObject.AddComponent<Text>());
    }

    /// <summary>
    /// Creates a named object under parent, sets it active or not, and can add it to watched.
    /// Passing Transform returns the transform the object already has instead of adding a
    /// component.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true, bool watch = false) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        if (watch)
            watched.Add(go);
        return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
    }

    static void Menu()
    {
        // Keeps the three loading covers and forgets the objects of the previous scene. This needs
        // at least three entries, which Boot guarantees.
        watched.RemoveRange(3, watched.Count - 3);
        var ui = Add<UI2DManager>("UI2DManager");
        // Five pages, named by casting 0 to 4 to UI2D. Only page 0 starts shown, and all five are
        // watched.
        ui.UIList = new GameObject[5];
        for (int i = 0; i < 5; i++)
            ui.UIList[i] = Add<Transform>(((UI2DManager.UI2D)i).ToString(), ui.transform, i == 0, true).gameObject;
    }

    static void Battle()
    {
        watched.RemoveRange(3, watched.Count - 3);
        PoolManager.Pools.Create("InGameEffect");
        var prefabs = new GameObject("Prefabs");
        // Templates go under an inactive parent, so they stay out of play until copies are
        // spawned.
        prefabs.SetActive(false);
        var p = prefabs.transform;
        // A template for a short effect that AutoDestroyFX gives a 0.5 s lifetime.
        Transform Fx(string name)
        {
            var fx = Add<SpriteRenderer>(name, p);
            fx.gameObject.AddComponent<AutoDestroyFX>().lifeTime = 0.5f;
            return fx.transform;
        }
        var hitFx = Fx("HitFx");
        var smash = Fx("GroundSmash");
        var spark = Fx("GuardSpark");
        var ghost = Add<SpriteRenderer>("Ghost", p).transform;

        var kiBlast = Add<KiBlast>("KiBlast", p);
        kiBlast.gameObject.tag = "KI_BLAST";
        kiBlast.lifeTime = 2;
        kiBlast.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(20, 20);
        var beam = Add<Kameha>("Kameha", p);
        beam.gameObject.tag = "KI_BEAM";
        beam.moveSpeed = 400;
        beam.height = 40;
        beam.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(100, 40);
        beam.startPoint = Add<SpriteRenderer>("START", beam.transform).transform;
        beam.midPoint = Add<SpriteRenderer>("MID", beam.transform).transform;
        beam.endPoint = Add<SpriteRenderer>("END", beam.transform).transform;
        foreach (var part in beam.gameObject.GetComponentsInChildren<SpriteRenderer>())
            part.sprite = new Sprite();

        var map = Add<MapInfo>("Map");
        (map.left, map.right, map.ground, map.sky) = (-400, 400, 0, 300);
        map.p1SpawmPoint = Add<Transform>("P1Spawn", map.transform);
        map.p1SpawmPoint.localPosition = new Vector3(-150, 0);
        map.p2SpawmPoint = Add<Transform>("P2Spawn", map.transform);
        map.p2SpawmPoint.localPosition = new Vector3(150, 0);

        var gm = Add<InGameManager>("InGameManager");
        gm.mapInfo = map;
        // The player is on layer 8 and the NPC on layer 9. BaseSkill aims at the opponent with the
        // mask 1 << layer, so the player's skills use 512 and the NPC's use 256.
        gm.playerPrefab = Fighter<PlayerControl>(p, 8, ghost, smash);
        gm.npcPrefab = Fighter<NpcControl>(p, 9, ghost, smash);
        // Two power levels for each side, with HP 100 at level 0 and HP 150 at level 1. The name
        // also picks the animator and the sound folder.
        gm.playerInfo = new[] { Info("Hero", 100, hitFx, kiBlast.transform, beam.transform, spark), Info("Hero", 150, hitFx, kiBlast.transform, beam.transform, spark) };
        gm.npcInfo = new[] { Info("Rival", 100, hitFx, kiBlast.transform, beam.transform, spark), Info("Rival", 150, hitFx, kiBlast.transform, beam.transform, spark) };

        // CameraFxHandle records this start position as home and keeps its z of -10 while it
        // follows a focus.
        Add<CameraFxHandle>("Camera").transform.position = new Vector3(0, 100, -10);
        var gui = Add<InGameGUI>("InGameGUI");
        gui.p1Hub = Hub("P1Hub", gui.transform);
        gui.p2Hub = Hub("P2Hub", gui.transform);
        // The five banners start hidden and watched, so Show prints when the GUI reveals each one.
        // MenuButton starts shown.
        gui.readyImg = Add<Image>("READY", gui.transform, false, true).transform;
        gui.fightImg = Add<Image>("FIGHT", gui.transform, false, true).transform;
        gui.koImg = Add<Image>("KO", gui.transform, false, true).transform;
        gui.winImg = Add<Image>("WIN", gui.transform, false, true).transform;
        gui.loseImg = Add<Image>("LOSE", gui.transform, false, true).transform;
        gui.menuBtn = Add<Image>("MenuButton", gui.transform, true, true).gameObject;
        gui.pushBtn = Add<Image>("PushButton", gui.transform, false, true).gameObject;
        var views = Add<ViewManager>("ViewManager");
        // Program's resume command finds the pause view at (int)ViewIndex.PauseView, so this order
        // has to match that enum.
        views.views = new[] { Add<PauseView>("PauseView", views.transform, false, true).gameObject, Add<Image>("RewardView", views.transform, false, true).gameObject };

        Add<SpriteRenderer>("Background").gameObject.AddComponent<Parallax>();
        Add<SpriteRenderer>("Clouds").gameObject.AddComponent<ScrollTexture>();
    }

    /// <summary>
    /// Builds a hub from the avatar, HP and delayed-HP images and the KI text that BaseCharacter
    /// and Show read.
    /// </summary>
    static Hub Hub(string name, Transform parent)
    {
        var hub = Add<Hub>(name, parent);
        hub.IMG_AVATAR = Add<Image>("Avatar", hub.transform);
        hub.IMG_HP = Add<Image>("HP", hub.transform);
        hub.IMG_DELAYHP = Add<Image>("DelayHP", hub.transform);
        hub.TXT_KI = Add<Text>("KI", hub.transform);
        return hub;
    }

    /// <summary>
    /// Builds a fighter template: the layer, an effect spawner with three hidden auras, audio,
    /// animator and movement. It adds a BODY with a SPRITE for the ghost trail, and a HITBOX on the
    /// same layer whose 60×100 box, raised by 50, covers y 0 to 100 above the feet.
    /// </summary>
    static T Fighter<T>(Transform parent, int layer, Transform ghost, Transform smash) where T : BaseCharacter
    {
        var fighter = Add<T>(typeof(T).Name, parent);
        fighter.gameObject.layer = layer;
        var fx = fighter.gameObject.AddComponent<FighterEffectSpam>();
        fx.groundSmashFx = smash;
        fx.aura = Add<SpriteRenderer>("AURA", fighter.transform, false).gameObject;
        fx.auraTranform = Add<SpriteRenderer>("AURA_TRANSFORM", fighter.transform, false).gameObject;
        fx.superAura = Add<SpriteRenderer>("SUPER_AURA", fighter.transform, false).gameObject;
        fighter.gameObject.AddComponent<AudioHandle>();
        fighter.gameObject.AddComponent<Animator>();
        fighter.gameObject.AddComponent<FighterMoveController2D>();
        // BaseCharacter.MakeFighter finds "BODY" and "BODY/SPRITE" by name, so these names must
        // stay.
        var body = Add<GhostEffect>("BODY", fighter.transform);
        body.ghostPrefabs = ghost;
        body.spriteRenderer = Add<SpriteRenderer>("SPRITE", body.transform);
        body.spriteRenderer.sprite = new Sprite();
        var hitbox = Add<HitboxArea>("HITBOX", fighter.transform);
        hitbox.parent = fighter;
        hitbox.gameObject.layer = layer;
        var box = hitbox.gameObject.AddComponent<BoxCollider2D>();
        (box.size, box.offset) = (new Vector2(60, 100), new Vector2(0, 50));
        return fighter;
    }

    /// <summary>
    /// Builds one power level. Every hit shares the hit effect, sound HIT_1, 0.4 s stun and 0.3 s
    /// move. Friction is three times the push, and hits that break a block cannot be countered.
    /// </summary>
    static CharacterInfo Info(string name, float hp, Transform hitFx, Transform kiBlast, Transform beam, Transform spark)
    {
        // For example, SUPER_ATK_PUSH gets damage 15, push 300, friction 900, canBreakBlock true
        // and canCounter false.
        HitData Hit(HitDataIndexName index, HitType type, int dame, float push, bool breakBlock = false) => new HitData
        {
            index = index, hitType = type, hitDirection = HitDirection.Forward, dame = dame, hitFx = hitFx, hitSound = SoundIndex.HIT_1,
            pushForce = push, friction = push * 3, stunTime = 0.4f, moveTime = 0.3f, canCounter = !breakBlock, canBreakBlock = breakBlock
        };
        NormalMoveData Move(Transform prefab, float time, float end, float ki) => new NormalMoveData
        {
            projectile = new Projectile { prefab = prefab, timeCreate = time, offset = new Vector3(25, 25) },
            particleFx = new ParticleEffect { prefab = hitFx, offset = new Vector3(20, 25) }, endTime = end, kiCost = ki
        };
        // One instance fills all four combo slots, so a change to one slot changes all four.
        var atk = new AtkStateData { spdMax = 600, friction = 2000, moveTime = 0.3f, changeTime = 0.2f, endTime = 0.5f };
        return new CharacterInfo
        {
            fighterName = name, animatorController = name, soundData = name, maxKI = 100, maxHP = hp, moveSpeed = 200,
            ghostColor = new Color(1, 1, 1, 0.6f), kiColor = new Color(0.4f, 0.7f, 1),
            hitDataList = new[]
            {
                Hit(HitDataIndexName.NORMAL_ATK, HitType.Normal, 5, 150), Hit(HitDataIndexName.NORMAL_MOVE, HitType.Normal, 8, 100),
                Hit(HitDataIndexName.SUPER_ATK_PUSH, HitType.Hard, 15, 300, true), Hit(HitDataIndexName.ULTIMATE_MOVE_0, HitType.Hard, 20, 300, true),
                Hit(HitDataIndexName.ULTIMATE_MOVE_1, HitType.Normal, 3, 50, true), Hit(HitDataIndexName.COUNTER, HitType.Broken, 10, 200, true)
            },
            atkData = new[] { atk, atk, atk, atk },
            dashStateData = new DashStateData { kiCost = 10, waitTime = 0.1f, changeTime = 0.3f, endTime = 0.6f },
            counterStateData = new CounterStateData
            {
                spd = 500, friction = 0.9f, moveTime = 0.2f, endTime = 0.6f, counterTime = 0.5f, particleFx = new ParticleEffect[0],
                projectile = new[] { new Projectile { prefab = kiBlast, timeCreate = 0.1f, offset = new Vector3(25, 25) } }
            },
            chargeEnergyData = new ChargeEnergyData { waitTime = 0.3f, tranformTime = 1, recoverySpd = 40 },
            normalMoveData = Move(kiBlast, 0.1f, 0.4f, 10),
            ultimateMoveData = Move(beam, 0.3f, 3, 50),
            superMoveData = new AtkStateData { spdMax = 900, friction = 1500, moveTime = 0.4f, changeTime = 0.5f, endTime = 0.8f, kiCost = 30 },
            guardStateData = new GuardStateData { hitSound = SoundIndex.HIT_3, hitPrefab = spark }
        };
    }
}
