// What the engine's scene file would hold: the objects, prefabs and inspector values that the game's
// scripts expect. Sprites and clips are blank placeholders with names.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Scene
{
    /// <summary>
    /// Every object is built in code here, and order matters in one way: MakePrefab only takes out
    /// the hierarchy attached at that moment, so each prefab is made after all its children are
    /// added. References between scripts are set directly, as an inspector would set them.
    /// </summary>
    public static void Build()
    {
        GameObject gameManagerObject = new GameObject("GameManager");
        var gameManager = gameManagerObject.AddComponent<GameManager>();
        var audio = gameManagerObject.AddComponent<Audiomanager>();
        // Audiomanager's Start looks up the AudioSource on this same object, so both must be on
        // it.
        gameManagerObject.AddComponent<AudioSource>();
        audio.ClickClip = new AudioClip { name = "click" };
        audio.CrackClip = new AudioClip { name = "crack" };
        audio.LandingClip = new AudioClip { name = "landing" };
        audio.CompletedClip = new AudioClip { name = "completed" };

        gameManager.MenuCanvas = new GameObject("MenuCanvas");
        GameObject muteButton = Child("MuteButton", gameManager.MenuCanvas);
        gameManager.button = muteButton.AddComponent<Button>();
        gameManager.Onsprite = new Sprite { name = "SoundOn" };
        gameManager.Offsprite = new Sprite { name = "SoundOff" };
        // The mute button starts with the sound-on sprite.
        muteButton.AddComponent<Image>().sprite = gameManager.Onsprite;

        gameManager.SelectLevelsCanvas = new GameObject("SelectLevelsCanvas");
        var menuAnimObject = new GameObject("MenuAnim");
        var menuAnim = menuAnimObject.AddComponent<MenuAnim>();
        menuAnim.Locked = new Sprite { name = "Locked" };
        // Levels 2 to 28 each get an icon with an Image and a Button under the level menu, and the
        // fields named i2, btn2, u2 and so on are filled by name; level 1 gets no icon.
        for (int n = 2; n <= 28; n++)
        {
            GameObject icon = Child("Level" + n, gameManager.SelectLevelsCanvas);
            Set(menuAnim, "i" + n, icon.AddComponent<Image>());
            Set(menuAnim, "btn" + n, icon.AddComponent<Button>());
            Set(menuAnim, "u" + n, new Sprite { name = "Unlocked" + n });
        }
        // The counter text starts at 0.
        gameManager.DeadText = Child("DeadText", gameManager.SelectLevelsCanvas).AddComponent<Text>();
        gameManager.DeadText.text = "0";

        gameManager.GameCanvas = new GameObject("GameCanvas");
        gameManager.MenuBtn = Child("MenuBtn", gameManager.GameCanvas);
        GameObject failed = Child("FailedText", gameManager.GameCanvas);
        Message(failed.AddComponent<Text>(), "Failed!");
        var failedText = failed.AddComponent<FailedText>();
        failedText.speed = 2f;
        failedText.speedOut = 3f;
        GameObject completed = Child("CompletedText", gameManager.GameCanvas);
        Message(completed.AddComponent<Text>(), "Completed!");
        var completedText = completed.AddComponent<CompletedText>();
        completedText.speed = 2f;
        completedText.speedOut = 3f;

        gameManager.PausaCanvas = new GameObject("PausaCanvas");
        gameManager.GameOverCanvas = new GameObject("GameOverCanvas");
        gameManager.Info = new GameObject("Info");
        gameManager.QuitPanel = new GameObject("QuitPanel");
        // The quit panel starts hidden, so its scripts stay idle and touch cannot find it.
        gameManager.QuitPanel.SetActive(false);
        gameManager.ShareMessage = "I got the stickman down the ropes, can you?";
        gameManager.ScreenshotName = "screenshot.png";

        menuAnim.SpawnPoint = Child("SpawnPoint", menuAnimObject).transform;
        GameObject manikin = new GameObject("Manikin");
        manikin.AddComponent<DestroyP>();
        // Manikin and BloodSplash leave the scene as prefabs, so their scripts run only in copies
        // made by Instantiate.
        EngineHost.MakePrefab(manikin);
        menuAnim.Man1 = manikin.transform;
        GameObject bloodSplash = new GameObject("BloodSplash");
        bloodSplash.AddComponent<Destroyblood>();
        EngineHost.MakePrefab(bloodSplash);
        menuAnim.levels = new List<Transform>();
        // The list holds Level1 to Level28 in order, so index 0 is Level1.
        for (int n = 1; n <= 28; n++) menuAnim.levels.Add(Level(n, bloodSplash.transform));

        GameObject fade = new GameObject("Fade");
        var imageFade = fade.AddComponent<ImageFade>();
        imageFade.img2 = Child("FadeImage", fade);
        imageFade.img = imageFade.img2.AddComponent<Image>();
        imageFade.speedIn = 3f;
        imageFade.speedOut = 1f;

        new GameObject("PlayServices").AddComponent<Pservices>();

        GameObject bowGame = new GameObject("BowGame");
        var bow = bowGame.AddComponent<GameManagerControll>();
        bow.CanvasMenu = Child("CanvasMenu", bowGame);
        bow.CanvasLivelli = Child("CanvasLivelli", bowGame);
        // The level list canvas starts hidden.
        bow.CanvasLivelli.SetActive(false);
        bow.Bow = Child("Bow", bowGame);
        bow.MenuScene = Child("MenuScene", bowGame);
        bow.SpawnPoint = Child("SpawnPoint", bowGame).transform;
        GameObject bowLevel = new GameObject("BowLevel1");
        // Ragdoll has a Collider2D and Ragdoll2 has none, so a contact with Ragdoll2 sends no
        // message. BowLevel1 is a prefab, so touch can reach its parts only in a copy that is
        // active in the scene.
        GameObject ragdoll = Child("Ragdoll", bowLevel, -1, 0, "ragdoll");
        ragdoll.AddComponent<Collider2d>();
        ragdoll.AddComponent<Collider2D>();
        Child("Ragdoll2", bowLevel, 1, 0, "ragdoll2");
        Child("Link1", bowLevel, -1, 2, "Link").AddComponent<Collider2D>();
        Child("Link2", bowLevel, 1, 2, "Link").AddComponent<Collider2D>();
        // The arrow starts 4 units left of the level origin.
        GameObject arrow = Child("Arrow", bowLevel, -4, 0, "2Darrow");
        arrow.AddComponent<COll2dLitar>();
        arrow.AddComponent<Collider2D>();
        EngineHost.MakePrefab(bowLevel);
        bow.level1 = bowLevel.transform;
    }

    /// <summary>
    /// Builds one level prefab and returns its transform. Positions are local: Head at (0, 1) under
    /// Figure at (0, 2) sits at (0, 3) from the level origin.
    /// </summary>
    static Transform Level(int number, Transform bloodSplash)
    {
        GameObject level = new GameObject("Level" + number) { tag = "livello" };
        level.AddComponent<DestroyP>();
        GameObject figure = Child("Figure", level, 0, 2);
        var body = figure.AddComponent<Rigidbody2D>();
        figure.AddComponent<moveAway>();
        GameObject head = Child("Head", figure, 0, 1);
        // The splash is a prefab outside this hierarchy, so a copy of the level made by
        // Instantiate keeps pointing at the prefab rather than at a copy.
        head.AddComponent<Blood>().PezzoBlood = bloodSplash;
        // Head and Eye are triggers, so a contact involving either one sends OnTriggerEnter2D;
        // contacts among the other, solid parts send OnCollisionEnter2D.
        head.AddComponent<Collider2D>().isTrigger = true;
        head.AddComponent<SpriteRenderer>();
        // The hinge ties the head to the figure's body.
        head.AddComponent<HingeJoint2D>().connectedBody = body;
        GameObject eye = Child("Eye", head, 0.2f, 0.1f);
        eye.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        eye.AddComponent<EyeSized>();
        eye.AddComponent<Collider2D>().isTrigger = true;
        Child("Wheel", level, -2, -2, "ruota").AddComponent<Collider2D>();
        Child("Sponge", level, 2, -4, "spugna").AddComponent<Collider2D>();
        Child("EyeBig", level, -3, 3, "eye").AddComponent<Collider2D>();
        Child("EyeSmall", level, 3, 3, "eye2").AddComponent<Collider2D>();
        // The rope has no collider, so touch with it sends nothing.
        Child("Rope", level, 0, 4, "Line");
        // It is tagged MainCamera, so Camera.main finds this camera once a copy of the level is
        // active in the scene; while levels are only prefabs, there is none.
        GameObject camera = Child("Camera", level, 0, 2, "MainCamera");
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<Camfollow>();
        // The target is this level's own Figure, so each copy follows its own copied figure; the
        // offset keeps the camera 10 units back on z.
        Set(follow, "target", figure.transform);
        Set(follow, "offsetPosition", new Vector3(0, 0, -10));
        EngineHost.MakePrefab(level);
        return level.transform;
    }

    static GameObject Child(string name, GameObject parent, float x = 0, float y = 0, string tag = "Untagged")
    {
        var child = new GameObject(name) { tag = tag };
        // The position is set after parenting, so x and y are relative to the parent.
        child.transform.SetParent(parent.transform, false);
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    // The two message texts are transparent until their script fades them in.
    static void Message(Text text, string message)
    {
        text.text = message;
        // White with alpha 0.
        text.color = new Color(1, 1, 1, 0);
    }

    // An inspector field set by name, for the numbered and the private serialized ones.
    static void Set(object script, string field, object value)
        => script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
            | System.Reflection.BindingFlags.NonPublic).SetValue(script, value);
}
