/*
 * Builds the game's scenes in code and registers each builder with EngineLoop under a scene name.
 * Go always returns a root inactive. A builder can therefore add components and fill their public
 * fields before anything wakes, and it activates its roots itself as its last step. A child is
 * created active or inactive by its own flag, and only wakes once every ancestor is active.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes as the editor would have saved them: objects are built inactive, their inspector
/// fields set, then activated, so every Awake finds its fields filled.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineLoop.RegisterScene("Main", Main);
        EngineLoop.RegisterScene("AndroidDemo", AndroidDemo);
        EngineLoop.RegisterScene("TJAPDemo", TJAPDemo);
        EngineLoop.RegisterScene("TJMiniAdDemo", TJMiniAdDemo);
    }

    /// <summary>A root comes back inactive (the caller activates it); a child keeps its parent's state.</summary>
    static GameObject Go(string name, Transform parent = null, float y = 0, bool active = true)
    {
        var g = new GameObject(name);
        // A root is always inactive, whatever active says. A child takes its own flag, set before
        // parenting, and is active in the hierarchy only while every ancestor is too.
        g.SetActive(parent != null && active);
        if (parent != null) g.transform.SetParent(parent);
        // Position and scale are set after parenting, so they are local to the parent: the ball at
        // y 4.3 under a player scaled 0.4 ends 1.72 units above the player.
        g.transform.localPosition = new Vector3(0, y, 0);
        g.transform.localScale = Vector3.one;
        return g;
    }

    /// <summary>A UI element: it has a RectTransform, as everything under a canvas does.</summary>
    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        var g = Go(name, parent, 0, active);
        g.AddComponent<RectTransform>();
        return g;
    }

    static Text Txt(string name, Transform parent) => Go(name, parent).AddComponent<Text>();

    static Image Img(string name, Transform parent)
    {
        var i = Go(name, parent).AddComponent<Image>();
        // Each image starts disabled and draws nothing until other code enables it.
        i.enabled = false;
        return i;
    }

    static T Scr<T>(Transform canvas, string name) where T : SceneCtrl
    {
        // Screens are created inactive under the canvas, so they stay hidden after the canvas
        // activates until something switches them on. Each also gets a CanvasGroup.
        var g = Ui(name, canvas, false);
        g.AddComponent<CanvasGroup>();
        return g.AddComponent<T>();
    }

    /// <summary>The cross-promotion icon panel that TJSDK's Init shows its icon on.</summary>
    static GameObject PushPanel(Transform parent)
    {
        var push = Ui("PushIconPanel", parent).AddComponent<PushIconPanel>();
        push.icon_image = Img("icon_image", push.transform);
        push.icon_close = Img("icon_close", push.transform);
        return push.gameObject;
    }

    static ParticleSystem Particles(string name, Transform parent) => Go(name, parent).AddComponent<ParticleSystem>();

    /// <summary>Cube top at y = 0, box from y = -1 to 0, 2 x 2 wide before Step shrinks it.</summary>
    static Step StepPrefab(Transform holder, bool changeAngle)
    {
        var s = Go("Step", holder).AddComponent<Step>();
        s.ChangeAngle = changeAngle;
        var cube = Go("Cube", s.transform, -0.5f);
        cube.transform.localScale = new Vector3(2, 1, 2);
        cube.AddComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.2f, 0.2f, 0.2f));
        cube.AddComponent<BoxCollider>();
        s.Cube = cube.transform;
        var board = Go("Board", s.transform, 0, false);
        s.Board = board.transform;
        s.Text_Board = board.AddComponent<TextMesh>();
        s.Explode = Particles("Explode", s.transform);
        return s;
    }

#pragma warning disable CS7022 // Program.cs holds the entry point
    public static void Main()
    {
        // The canvas is a root, so it and everything built under it stay inactive until the final
        // loop.
        var canvas = Go("MainCanvas");
        canvas.AddComponent<RectTransform>();
        var game = Scr<GameScene>(canvas.transform, "Game");
        Ui("TouchArea", game.transform).AddComponent<PlayerCtrl>();
        var finish = Scr<FinishScene>(canvas.transform, "Finish");
        finish.Text_Score = Txt("Text_Score", finish.transform);
        finish.Text_Record = Txt("Text_Record", finish.transform);
        Scr<TitleScene>(canvas.transform, "Title");
        var over = Scr<GameOverScene>(canvas.transform, "GameOver");
        over.Seconds = Txt("Seconds", over.transform);

        PushPanel(canvas.transform);
        Txt("FPS", canvas.transform).gameObject.AddComponent<FPS>();

        var gm = Go("GameManager");
        gm.AddComponent<GameManager>();
        gm.AddComponent<SceneManager>().MainCanvas = canvas.transform;
        // Twenty silent mono clips of 4410 samples at 44100 Hz, each 0.1 s long, so every index
        // from 0 to 19 has a clip.
        var clips = new AudioClip[20];
        for (int i = 0; i < clips.Length; i++)
            clips[i] = AudioClip.Create("Sound" + i, 4410, 1, 44100, false);
        gm.AddComponent<AudioManager>().AudioCp = clips;

        var root = Go("GameCtrl");
        var gc = root.AddComponent<GameCtrl>();
        gc.GameCamera = Go("GameCamera", root.transform).AddComponent<Camera>().transform;
        gc.Player = Go("Player", root.transform).transform;
        gc.Player.localScale = Vector3.one * 0.4f;
        var ball = Go("Ball", gc.Player, 4.3f);
        gc.Anim_Player = ball.AddComponent<Animation>();
        // Empty clips are added under the names JumpL and JumpR, so the Animation holds clips by
        // those names.
        foreach (var clip in new[] { "JumpL", "JumpR" })
            gc.Anim_Player.AddClip(new AnimationClip(), clip);
        ball.AddComponent<Rigidbody>();
        var sprite = Go("BallSprite", ball.transform);
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<G2BallEF>();
        gc.Anim_Center = Go("Anim_Center", gc.Player, 0, false).AddComponent<Animation>();
        gc.EF_Power = Particles("EF_Power", gc.Player);
        gc.EF_Jump = Particles("EF_Jump", gc.Player);
        gc.Text_Score = Txt("Text_Score", game.transform);
        // Hidden at first. Local y 6 under the 0.4 scale puts it 2.4 units above the player.
        gc.Text_AddScore = Go("Text_AddScore", gc.Player, 6, false).AddComponent<TextMesh>();
        // Under an inactive holder, both step templates stay asleep whatever their own flags.
        // Index 0 has ChangeAngle false and index 1 has it true.
        var holder = Go("StepPrefabs", root.transform, 0, false).transform;
        gc.Pref_Step = new[] { StepPrefab(holder, false), StepPrefab(holder, true) };

        // A root 3 units below the origin, 10000 by 10000 wide, with a box collider.
        var plane = Go("Plane", null, -3);
        plane.transform.localScale = new Vector3(10000, 1, 10000);
        plane.AddComponent<BoxCollider>();

        // Roots activate in this order: canvas first, then the managers, the game rig and the
        // plane.
        foreach (var g in new[] { canvas, gm, root, plane })
            g.SetActive(true);
    }

    public static void AndroidDemo()
    {
        // With a null parent the panel is a root and comes back inactive, so it is activated right
        // away.
        PushPanel(null).SetActive(true);
        Go("Demo").AddComponent<Demo>().gameObject.SetActive(true);
    }

    /// <summary>
    /// global:: is needed because inside Scenes the name TJAPDemo means this method, not the demo
    /// class; TJMiniAdDemo below is the same.
    /// </summary>
    public static void TJAPDemo() => Go("TJAPDemo").AddComponent<global::TJAPDemo>().gameObject.SetActive(true);

    public static void TJMiniAdDemo()
    {
        var g = Go("TJMiniAdDemo");
        var d = g.AddComponent<global::TJMiniAdDemo>();
        d.icon_image = Img("icon_image", g.transform);
        d.insert_image = Img("insert_image", g.transform);
        d.promo1_image = Img("promo1_image", g.transform);
        g.SetActive(true);
    }
}
