/*
 * Builds in code the objects of the three scenes the game loads, picked by scene name when the
 * sceneLoaded handler calls Build. Objects are created active unless made through Inactive.
 * Serialized fields are filled through Engine.Set after AddComponent, so an active object's Awake
 * runs before its wiring, while Start, called on the next frame, sees it. The clips and the mixer
 * are static, so every BGMManager built across reloads gets the same instances. Prefabs made here
 * stay out of the scene; only their clones take part in frames.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes that Unity would load from its scene files: each builds in code
/// the objects its scripts look up or are wired to. Clips are blank placeholders.
/// </summary>
public static class Scenes
{
    public static readonly AudioMixer Mixer = new AudioMixer();
    public static readonly AudioClip TitleClip = new AudioClip { name = "title" };
    public static readonly AudioClip StaffClip = new AudioClip { name = "staff" };
    public static readonly AudioClip Game1Clip = new AudioClip { name = "game1" };
    static readonly AudioClip JumpClip = new AudioClip { name = "jump" };
    public static readonly AudioClip ItemClip = new AudioClip { name = "item" };

    public static void Build(string scene)
    {
        // Any other name builds nothing, so that scene comes up empty.
        switch (scene)
        {
            case "Title": Title(); break;
            case "CharaSel": CharaSel(); break;
            case "SampleScene": SampleScene(); break;
        }
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        // The parent setter keeps the world position, so the child stays at the world origin
        // wherever its parent is, and from then on it moves with the parent.
        go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Inactive(string name, GameObject parent = null)
    {
        GameObject go = parent ? Child(parent, name) : new GameObject(name);
        // The object is deactivated right after it is made, so components added later get no Awake
        // until SetActive(true) wakes the tree. Under a parent, the child is attached first.
        go.SetActive(false);
        return go;
    }

    // A second one, built when the title opens again, destroys itself in Awake.
    public static BGMManager Music()
    {
        var go = new GameObject("BGMManager");
        go.AddComponent<AudioSource>();
        BGMManager bgm = go.AddComponent<BGMManager>();
        // AddComponent has already run Awake on this active scene object, so Awake sees these
        // fields empty. Start, called on the next frame, sees them filled.
        Engine.Set(bgm, "audioMixer", Mixer);
        Engine.Set(bgm, "titleClip", TitleClip);
        Engine.Set(bgm, "staffClip", StaffClip);
        Engine.Set(bgm, "game1Clip", Game1Clip);
        return bgm;
    }

    static void Title()
    {
        Music();
        new GameObject("Title").AddComponent<Title>();
        new GameObject("StartButton").AddComponent<Start>();
    }

    static void CharaSel()
    {
        new GameObject("SelectedCharacter").AddComponent<SelectedCharacter>();
        // The canvas starts hidden, so the Score and RankSelManager under it get no Awake, and
        // Find sees none of its children until it is activated.
        GameObject canvas = Inactive("Rank_Canvas");
        Score score = Child(canvas, "Score").AddComponent<Score>();
        Engine.Set(Child(canvas, "RankSelManager").AddComponent<RankSelManager>(), "score", score);
        foreach (string rank in new[] { "Rank1Button", "Rank4Button", "Rank7Button", "RankMAXButton" })
        {
            Child(Child(canvas, rank), "HighScore").AddComponent<Text>();
        }
        for (int i = 1; i <= 3; i++)
        {
            Child(canvas, "RankButton_Lock" + i);
        }
        Engine.Set(new GameObject("Sel_Lilith").AddComponent<Sel_Lilith>(), "Rank_Canvas", canvas);
        Engine.Set(new GameObject("Sel_Jasinzou").AddComponent<Sel_Jasinzou>(), "Rank_Canvas", canvas);
        Engine.Set(new GameObject("Sel_Nana").AddComponent<Sel_Nana>(), "Rank_Canvas", canvas);
        Engine.Set(new GameObject("Sel_MetalHoney").AddComponent<Sel_MetalHoney>(), "Rank_Canvas", canvas);
        Engine.Set(new GameObject("Sel_Rin").AddComponent<Sel_Rin>(), "Rank_Canvas", canvas);
        Engine.Set(new GameObject("Sel_Saki").AddComponent<Sel_Saki>(), "Rank_Canvas", canvas);
    }

    static void SampleScene()
    {
        new GameObject("Game1").AddComponent<Game1>();
        var scoreObject = new GameObject("Score");
        Score score = scoreObject.AddComponent<Score>();
        score.scoreText = new GameObject("ScoreText").AddComponent<Text>();
        score.highScoreText = new GameObject("HighScoreText").AddComponent<Text>();
        new GameObject("JemScore").AddComponent<JemScore>().TotalJem = new GameObject("JemText").AddComponent<Text>();

        GameObject gameover = Inactive("GameoverCanvas");
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        Engine.Set(manager, "_score", scoreObject);
        Engine.Set(manager, "GameoverCanvas", gameover);
        // NewRecord is a hidden child of the hidden canvas, so showing the canvas alone still
        // leaves it hidden.
        Engine.Set(manager, "NewRecord", Inactive("NewRecord", gameover));
        Child(gameover, "Retry").AddComponent<Retry>();
        Child(gameover, "ReTitle").AddComponent<ReTitle>();
        GameObject gameoverText = Child(gameover, "GameOverText");
        gameoverText.AddComponent<Text>().enabled = false;
        gameoverText.AddComponent<GameOver>().GameoverCanvas = gameover;

        // The goal's fade-out, with the clear canvas it shows.
        GameObject fadeOut = Inactive("FadeOut");
        // ClearCanvas is a separate root object, not a child of the fade-out, so activating the
        // fade-out does not show it.
        Engine.Set(fadeOut.AddComponent<FadeOut>(), "CrearCanvas", Inactive("ClearCanvas"));

        var vcam = new GameObject("CM vcam1");
        vcam.transform.position = new Vector3(0, 0, -10);
        StartPlayerChanger changer = new GameObject("StartPlayerChanger").AddComponent<StartPlayerChanger>();
        changer.targetCamera = vcam.AddComponent<CinemachineVirtualCamera>();
        // All six characters are built active at the origin, each a full scene object with its own
        // scripts; the changer holds them through its fields.
        changer.Lilith = Character("Lilith", false, manager, fadeOut);
        changer.Gosenzo = Character("Gosenzo", false, manager, fadeOut);
        changer.Nana = Character("Nana", false, manager, fadeOut);
        changer.MetalHoney = Character("MetalHoney", true, manager, fadeOut);
        changer.Rin = Character("Rin", false, manager, fadeOut);
        changer.Saki = Character("Saki", true, manager, fadeOut);

        var stage = new GameObject("StagePop");
        stage.transform.position = new Vector3(12, -3, 0);
        StagePop pop = stage.AddComponent<StagePop>();
        Engine.Set(pop, "score", score);
        // Level 3, for example, gets an array holding only Block_Lv3. As prefabs, these blocks get
        // no frames and Find misses them; only their clones get Awake, Start and Update.
        for (int level = 1; level <= 9; level++)
        {
            GameObject block = Prefab("Block_Lv" + level, "Ground");
            block.AddComponent<Block>();
            Engine.Set(pop, "Lv" + level + "_BlockPrefabs", new[] { block });
        }

        GameObject item = Prefab("Item", "Item");
        item.AddComponent<AudioSource>();
        item.AddComponent<ItemPopMove>();
        // Instantiate copies component fields and the tag, so every clone of the item carries this
        // sound and the Item tag.
        item.AddComponent<ItemManager>().sound1 = ItemClip;
        var itemPop = new GameObject("ItemPop");
        itemPop.transform.position = new Vector3(12, 0, 0);
        itemPop.AddComponent<ItemPop>().item = item;
    }

    // A body that nothing holds up: gravity pulls it unless a script moves it.
    static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = Engine.Prefab(name);
        prefab.tag = tag;
        prefab.AddComponent<Rigidbody2D>().gravityScale = 0;
        prefab.AddComponent<Collider2D>();
        return prefab;
    }

    // Player or, for the flying characters, PlayerFry, with its body, animator, sound and effects.
    static GameObject Character(string name, bool flies, GameManager manager, GameObject fadeOut)
    {
        var go = new GameObject(name) { tag = "Player" };
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        body.mass = 50;
        body.gravityScale = 2;
        go.AddComponent<Collider2D>();
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        // Using MonoBehaviour as the common type lets the same Set calls fill either script. As
        // with the BGMManager, Awake has already run before these calls.
        MonoBehaviour player = flies ? go.AddComponent<PlayerFry>() : go.AddComponent<Player>();
        Engine.Set(player, "gameManager", manager);
        Engine.Set(player, "FadeOuted", fadeOut);
        Engine.Set(player, "sound_Jump", JumpClip);
        // This is a hidden child effect; Find sees it only while it is active.
        Engine.Set(player, "D_Jump_Ef", Inactive("D_Jump_Ef", go));
        // Set fails when the script type has no field of that name. Only the ground characters get
        // the second effect and GetEffect.
        if (!flies)
        {
            Engine.Set(player, "D_Jump_Ef2", Inactive("D_Jump_Ef2", go));
            Engine.Set(player, "GetEffect", Child(go, "GetEffect"));
        }
        return go;
    }
}
