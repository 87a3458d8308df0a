// The game's scene, built in code as Unity would load it, and the input that the engine passes on:
// taps on buttons, drags of the spa's tools, keys. Not a Unity scene: its art is blank sprites and
// clips that have only a name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds every object of the game's scene under root and keeps the taps table, then turns text
/// commands from Run into button presses, drags, key presses and frames. The constructor must
/// finish wiring before the scene goes active, since only then do the scripts get OnEnable and, on
/// the first frame, Start.
/// </summary>
public class Game
{
    /// <summary>
    /// Every object the constructor makes sits below this root, and Find searches only here, so an
    /// object made elsewhere can never be found by a command path.
    /// </summary>
    public readonly GameObject root = new GameObject("Scene");
    public readonly PanelManege panels;
    /// <summary>
    /// Keyed by the name typed after "tap". Run presses the action only while its screen is active
    /// in the hierarchy. A second Tap with the same name replaces the first entry.
    /// </summary>
    readonly Dictionary<string, (GameObject screen, Action press)> taps = new Dictionary<string, (GameObject, Action)>();

    /// <summary>
    /// Holds the parts of one of faces 1 to 3 that the drag handlers of that face, and of the face
    /// before it, are wired to.
    /// </summary>
    class Face
    {
        public Image mask, dust;
        public Image[] drops, tools;
        public ParticleSystem shower, waterdrops;
    }

    /// <summary>Builds the scene under an inactive root, activates it and runs its first frame.</summary>
    public Game()
    {
        // Kept inactive while building: AddComponent on an inactive object sends no OnEnable. So
        // no script is enabled before its fields are set; the SetActive(true) at the end enables
        // them all at once.
        root.SetActive(false);
        var canvas = root.AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        var manager = Add(root, "Panels");
        panels = manager.AddComponent<PanelManege>();
        panels.bg = manager.AddComponent<AudioSource>();
        panels.other = manager.AddComponent<AudioSource>();
        panels.other1 = manager.AddComponent<AudioSource>();
        panels.other2 = manager.AddComponent<AudioSource>();
        panels.bgMusic = Clip("bgMusic");
        panels.spark = Clip("spark");
        // The five screens are reached below only by index, 0 main to 4 dressup, so this order
        // must match screens[0] to screens[4].
        var screens = new[] { "main", "levels", "makeup", "spa", "dressup" }.Select(name => Add(manager, name)).ToArray();
        // Run refuses a tap whose screen is inactive. So each screen's buttons work only after
        // something shows that screen.
        foreach (var screen in screens) screen.SetActive(false);
        // Added straight under root with a particle system each; this constructor keeps no
        // reference to them.
        foreach (var effect in new[] { "Final", "SpaEffect", "StarBgParticle" }) Add(root, effect).AddComponent<ParticleSystem>();
        var zoom = Img(root, "SpaZoom");
        var zoomer = zoom.gameObject.AddComponent<ObjectZoom2>();
        zoomer.COBJ = zoom;
        // Left disabled; setting enabled to true later, while active, is what sends its OnEnable.
        zoomer.enabled = false;
        // These taps belong to root, not to a screen, so they pass Run's active check on every
        // screen.
        foreach (var (name, press) in new (string, Action)[] { ("MainView", panels.MainView), ("LevelView", panels.LevelView),
            ("LevelDirect", panels.LevelDirect), ("MackUpScreen", panels.MackUpScreen), ("SpaScreen", panels.SpaScreen),
            ("DressupView", panels.DressupView), ("RateUs", panels.RateUs), ("moreApps", panels.moreApps) })
            Tap(name, root, press);

        var main = screens[0];
        var music = main.AddComponent<MusicMan>();
        music.soundon = new Sprite { name = "soundon" };
        music.soundoff = new Sprite { name = "soundoff" };
        music.soundimage = Img(main, "Sound");
        // The button starts with the sound-on sprite.
        music.soundimage.sprite = music.soundon;
        main.AddComponent<mainscreenanimation>();
        Tap("sound", main, () => music.soundproces(music.soundimage));

        var levels = screens[1];
        panels.LevelParent = Add(levels, "LevelParent");
        levels.AddComponent<NewBehaviourScript>().obj = panels.LevelParent;
        var pages = Add(levels, "Pages");
        var picker = pages.AddComponent<LevelPanel>();
        picker.PanelParent = pages;
        picker.rectTransform = (RectTransform)pages.transform;
        picker.Colorfull = new Sprite { name = "Colorfull" };
        picker.black = new Sprite { name = "black" };
        picker.Dot = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var dot = Img(levels, "Dot" + i);
            // Only the first of the three dots starts with the Colorfull sprite; the other two
            // start black.
            dot.sprite = i == 0 ? picker.Colorfull : picker.black;
            picker.Dot[i] = dot.gameObject;
        }
        Tap("pageRight", levels, picker.RightProcess);
        Tap("pageLeft", levels, picker.LeftProcess);
        // Steps and step0 to step4 are placed at the given local x values under levels. The values
        // are used exactly as written here.
        var steps = Add(levels, "Steps", 1500);
        var mover = steps.AddComponent<movement>();
        mover.parent = steps;
        mover.rectTransform = (RectTransform)steps.transform;
        mover.step0 = Add(levels, "step0", 1500);
        mover.step1 = Add(levels, "step1", 668);
        mover.step2 = Add(levels, "step2", -17);
        mover.step3 = Add(levels, "step3", -812);
        mover.step4 = Add(levels, "step4", -1650);
        Tap("stepRight", levels, mover.Right_Side);
        Tap("stepLeft", levels, mover.Left_Side);

        var makeup = screens[2];
        var makeover = makeup.AddComponent<PANELACTIVE>();
        makeup.AddComponent<NewBehaviourScript>().obj = makeup;
        makeover.spark = Add(makeup, "Spark").AddComponent<ParticleSystem>();
        // Makes tabs tab0 to tab2 with only tab0 active, and the taps makeup.tab0 to makeup.tab2.
        // Each of these taps calls PanelActtive with its index.
        makeover.Panels = Tabs("makeup", makeup, makeover.PanelActtive);
        // With no shared script, every public Sprite[] field of makeover gets three new sprites
        // named 1 to 3. Fill must come before the next line, which reads the Image it puts in
        // Hijab. It must also come before Items, which reads these arrays.
        Fill(makeover, makeup, null);
        makeover.Hijab.gameObject.SetActive(false);
        // Each slot gets one tap for each of its sprites, e.g. makeup.eyeball.2 calls
        // SetSpriteToeyeball with the sprite named 2. The arrays are read now, so replacing one
        // later adds no taps.
        Items("makeup", makeup,
            ("Hijab", makeover.SetSpriteToHijab, makeover.HijabSprite),
            ("eyeball", makeover.SetSpriteToeyeball, makeover.eyeballSprite),
            ("eyeliner", makeover.SetSpriteToeyeliner, makeover.eyelinerSprite),
            ("eyeshadow", makeover.SetSpriteToeyeshadow, makeover.eyeshadowSprite),
            ("blush", makeover.SetSpriteToblush, makeover.blushSprite),
            ("Lips", makeover.SetSpriteToLips, makeover.lipsSprite),
            ("eyelash", makeover.SetSpriteToeyelash, makeover.eyelashSprite),
            ("eyebrow", makeover.SetSpriteToeyebrow, makeover.eyebrowSprite),
            ("eyeNeckless", makeover.SetSpriteToeyeNeckless, makeover.necklessv),
            ("ereings", makeover.SetSpriteToereings, makeover.earings));

        var spa = screens[3];
        var spaPanel = panels.SpaPanel = Add(spa, "SpaPanel");
        spa.AddComponent<NewBehaviourScript>().obj = spaPanel;
        var drag = Add(spaPanel, "Drag");
        var parent = Add(spaPanel, "Parent");
        // The face parent's Animator starts disabled.
        parent.AddComponent<Animator>().enabled = false;
        var scrub = Clip("scrub");
        var rinse = Clip("shower");
        var wipe = Clip("towel");
        // Three faces, each with its three tools under Tools at y -400, at x 0, 150 and 300.
        var face1 = MakeFace(parent, "face1", "PinkBrush", "PinkShower", "Towel");
        var face2 = MakeFace(parent, "face2", "Mask_Brush_2", "Shower", "Towel");
        var face3 = MakeFace(parent, "face3", "Mask_Brush_3", "Shower", "Towel");
        // Tool makes every tool unable to take raycasts, and Drag refuses such a tool. So face1's
        // brush is the only tool a drag can begin on at the start.
        face1.tools[0].raycastTarget = true;
        // Each of face1's three tools gets a handler with the same fields. These also point at
        // face2's brush, not only at face1's own parts.
        foreach (var tool in face1.tools)
        {
            var h = tool.gameObject.AddComponent<DragHandler>();
            h.CDraggedObjectParent = drag; h.canvas1 = canvas; h.Parent = parent;
            h.pinkbrush = face1.tools[0]; h.shower1 = face1.tools[1]; h.PinkTowel = face1.tools[2];
            h.brush2 = face2.tools[0]; h.obrush2 = face2.tools[0].gameObject;
            h.Mask1 = face1.mask; h.Dus1 = face1.dust; h.Shower1 = face1.shower; h.waterdrops = face1.waterdrops;
            h.Drop1 = face1.drops[0]; h.Drop2 = face1.drops[1]; h.Drop3 = face1.drops[2];
            h.Scrubclip = scrub; h.shwerVolume = rinse; h.towelwipe = wipe;
        }
        foreach (var tool in face2.tools)
        {
            var h = tool.gameObject.AddComponent<DragHandlerforsecondtool>();
            h.CDraggedObjectParent = drag; h.canvas1 = canvas; h.Parent = parent;
            h.pinkbrush = face2.tools[0]; h.shower1 = face2.tools[1]; h.PinkTowel = face2.tools[2];
            h.brush2 = face3.tools[0]; h.obrush2 = face3.tools[0].gameObject;
            // Unlike face1's handler, this one takes the dust as a GameObject (dust2), not as an
            // Image.
            h.Mask1 = face2.mask; h.dust2 = face2.dust.gameObject; h.Shower1 = face2.shower; h.waterdrops = face2.waterdrops;
            h.Drop1 = face2.drops[0]; h.Drop2 = face2.drops[1]; h.Drop3 = face2.drops[2];
            h.Scrubclip = scrub; h.shwerVolume = rinse; h.towelwipe = wipe;
        }

        // Face 4 is built here, not by MakeFace. It has six pimples named 0 to 5, four brow parts,
        // and a hair object for each brow part.
        var face4 = Add(parent, "face4");
        Img(face4, "Face");
        var pimples = Enumerable.Range(0, 6).Select(i => Img(face4, i.ToString()).gameObject).ToArray();
        var brows = new[] { "ReyePart1", "ReyePart2", "LeyePart1", "LeyePart2" }.Select(name => Img(face4, name).gameObject).ToArray();
        // For each brow part, a kinematic Rigidbody2D object named after it plus Hair, wrapped in
        // a one-element array. hairs keeps the brows' order, so hairs[0] belongs to ReyePart1 and
        // hairs[3] to LeyePart2.
        var hairs = brows.Select(brow =>
        {
            var hair = Add(face4, brow.name + "Hair").AddComponent<Rigidbody2D>();
            hair.bodyType = RigidbodyType2D.Kinematic;
            return new[] { hair.gameObject };
        }).ToArray();
        foreach (var name in new[] { "Left", "Right", "pouch_mask_L", "pouch_mask_R" }) Img(face4, name);
        var used = new[] { "useCucumberPlate1", "useCucumberPlate2" }.Select(name => Img(face4, name).gameObject).ToArray();
        // The cucumber plates in use start inactive.
        foreach (var plate in used) plate.SetActive(false);
        var rot = Img(face4, "Rot");
        var steam = Add(face4, "StreamParticales").AddComponent<ParticleSystem>();
        var home = Add(face4, "Tools", 0, -400);
        // Alpha 1 and x 450 under Tools. The two plate tools made next are its children, so their
        // world x is 450 and 550.
        var plates = Img(home, "CucumberPlate", 1, 450);
        // Handlers below reach the tools by index: 0 Stream, 1 Pimple_Remover, 2 SV_tweezers, 3
        // and 4 the cucumber plates. This order must not change.
        var tools4 = new[] { Tool(home, "Stream", 0), Tool(home, "Pimple_Remover", 150), Tool(home, "SV_tweezers", 300),
            Tool(plates.gameObject, "CucumberPlate1", 0), Tool(plates.gameObject, "CucumberPlate2", 100) };
        foreach (var tool in tools4)
        {
            var h = tool.gameObject.AddComponent<DragHandlerForStream>();
            h.CDraggedObjectParent = drag; h.canvas1 = canvas; h.Parent = parent; h.Rot = rot;
            h.StreamParticales = steam; h.PimpleRemover = tools4[1]; h.tweezers = tools4[2].gameObject;
            h.CucumberPlate = plates.gameObject; h.CucumberPlate1 = tools4[3].gameObject; h.CucumberPlate2 = tools4[4].gameObject;
            h.useCucumberPlate1 = used[0]; h.useCucumberPlate2 = used[1];
            h.pimple = pimples; h.eybro = brows;
            h.R_ebroPart1 = hairs[0]; h.R_ebroPart2 = hairs[1]; h.L_ebroPart1 = hairs[2]; h.L_ebroPart2 = hairs[3];
            // Clip makes a new clip on each call, so each handler of face 4 gets its own clips,
            // while scrub, rinse and wipe are shared by faces 1 to 3.
            h.streamclip = Clip("steam"); h.pimpleclip = Clip("pimple"); h.eybroclip = Clip("tweezers");
            h.cucumberclip = Clip("cucumber"); h.WowPimpleGone = Clip("wow");
        }
        // Face 3's handlers are wired after face 4's tools because they need the Stream tool,
        // tools4[0].
        foreach (var tool in face3.tools)
        {
            var h = tool.gameObject.AddComponent<DragHandlerfortheardtool>();
            h.CDraggedObjectParent = drag; h.canvas1 = canvas; h.Parent = parent; h.Stream = tools4[0].gameObject;
            h.pinkbrush = face3.tools[0]; h.shower1 = face3.tools[1]; h.PinkTowel = face3.tools[2];
            h.Mask1 = face3.mask; h.Shower1 = face3.shower; h.waterdrops = face3.waterdrops;
            h.Drop1 = face3.drops[0]; h.Drop2 = face3.drops[1]; h.Drop3 = face3.drops[2];
            h.Scrubclip = scrub; h.shwerVolume = rinse; h.towelwipe = wipe;
        }

        var dressup = screens[4];
        var dresser = dressup.AddComponent<scene1>();
        dressup.AddComponent<NewBehaviourScript>().obj = dressup;
        dresser.spark = Add(dressup, "Spark").AddComponent<ParticleSystem>();
        dresser.Panels = Tabs("dressup", dressup, dresser.PanelActtive);
        // Passing makeover shares sprites: each Sprite[] field with a name that makeover also has
        // gets makeover's own array. Fields it lacks get new sprites 1 to 3.
        Fill(dresser, dressup, makeover);
        // Replaces what Fill put in necSprite, so the dressup nec taps pick makeover's necklace
        // sprites. This must run before Items reads the array.
        dresser.necSprite = makeover.necklessv;
        dresser.Hijab.gameObject.SetActive(false);
        Items("dressup", dressup,
            ("Hijab", dresser.SetSpriteToHijab, dresser.HijabSprite),
            ("dress", dresser.SetSpriteTodress, dresser.dressSprite),
            ("bag", dresser.SetSpriteTobag, dresser.bagSprite),
            ("nec", dresser.SetSpriteTonec, dresser.necSprite),
            ("shoes", dresser.SetSpritshoes, dresser.shoesSprite));

        // Activating root sends OnEnable to each enabled script below it. The frame after that
        // then calls Start and the first Update.
        root.SetActive(true);
        Engine.Frame();
    }

    static GameObject Add(GameObject parent, string name, float x = 0, float y = 0)
    {
        var gameObject = new GameObject(name);
        // The parent is set before localPosition, so x and y end up relative to the parent. E.g.
        // step1 is 668 right of levels.
        gameObject.transform.parent = parent.transform;
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    static Image Img(GameObject parent, string name, float alpha = 1, float x = 0)
    {
        // x goes to Add and y stays 0. alpha becomes the colour's alpha, e.g. 0 for a face's mask
        // and drops, which start clear.
        var image = Add(parent, name, x).AddComponent<Image>();
        image.color = new Color(1, 1, 1, alpha);
        return image;
    }

    /// <summary>A spa tool, locked: its Image takes no raycasts until a step unlocks it.</summary>
    static Image Tool(GameObject home, string name, float x)
    {
        var tool = Img(home, name, 1, x);
        tool.raycastTarget = false;
        tool.gameObject.AddComponent<CanvasGroup>();
        return tool;
    }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// Faces 1 to 3: "Face" to work on, the mask (clear), the dust, three drops (clear), the shower's
    /// water and the drops' particles, and the three tools at home.
    /// </summary>
    static Face MakeFace(GameObject parent, string name, params string[] tools)
    {
        var face = new Face();
        var gameObject = Add(parent, name);
        Img(gameObject, "Face");
        face.mask = Img(gameObject, "Mask", 0);
        face.dust = Img(gameObject, "Dust");
        face.drops = new[] { Img(gameObject, "Drop1", 0), Img(gameObject, "Drop2", 0), Img(gameObject, "Drop3", 0) };
        face.shower = Add(gameObject, "ShowerWater").AddComponent<ParticleSystem>();
        face.waterdrops = Add(gameObject, "waterdrops").AddComponent<ParticleSystem>();
        var home = Add(gameObject, "Tools", 0, -400);
        // Tool i goes 150 * i to the right, so the third tool is at x 300.
        face.tools = tools.Select((tool, i) => Tool(home, tool, 150 * i)).ToArray();
        return face;
    }

    /// <summary>
    /// Sets a screen script's fields as the scene would: each Image field gets an Image of its name,
    /// and each sprite array the shared one of that name, else the sprites "1" to "3".
    /// </summary>
    static void Fill(MonoBehaviour script, GameObject screen, MonoBehaviour shared)
    {
        // Only public fields of type Image or Sprite[] are set; all others keep their values.
        foreach (var field in script.GetType().GetFields())
        {
            if (field.FieldType == typeof(Image)) field.SetValue(script, Img(screen, field.Name));
            if (field.FieldType != typeof(Sprite[])) continue;
            // The shared script's field is looked up by the same name; if it has none, three new
            // sprites 1 to 3 are made.
            var same = shared == null ? null : shared.GetType().GetField(field.Name);
            field.SetValue(script, same != null ? same.GetValue(shared) : new[] { "1", "2", "3" }.Select(n => new Sprite { name = n }).ToArray());
        }
    }

    /// <summary>Three tab panels, the first shown, and their buttons PREFIX.tab0 to PREFIX.tab2.</summary>
    GameObject[] Tabs(string prefix, GameObject screen, Action<int> open)
    {
        var tabs = new GameObject[3];
        for (int i = 0; i < tabs.Length; i++)
        {
            // A copy of i for each loop pass: a lambda that captured i itself would see 3 after
            // the loop and open the same missing tab for every button.
            int no = i;
            tabs[i] = Add(screen, "tab" + i);
            tabs[i].SetActive(i == 0);
            Tap(prefix + ".tab" + i, screen, () => open(no));
        }
        return tabs;
    }

    /// <summary>An item button a sprite: PREFIX.SLOT.NAME picks that sprite.</summary>
    void Items(string prefix, GameObject screen, params (string slot, Action<Sprite> pick, Sprite[] sprites)[] items)
    {
        foreach (var item in items)
            foreach (var sprite in item.sprites)
                Tap(prefix + "." + item.slot + "." + sprite.name, screen, () => item.pick(sprite));
    }

    void Tap(string name, GameObject screen, Action press) { taps[name] = (screen, press); }

    /// <summary>Runs one command, then at least one frame. An exception is logged, as Unity does.</summary>
    public void Run(string line)
    {
        // A blank line returns before any frame runs.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "tap":
                    // A missing name, or none at all, is not pressed: an unknown name lists every
                    // tap, and no name throws and is logged below.
                    if (!taps.ContainsKey(words[1])) Console.WriteLine("taps: " + string.Join(" ", taps.Keys));
                    else if (!taps[words[1]].screen.activeInHierarchy) Console.WriteLine(words[1] + " is not on the screen");
                    else taps[words[1]].press();
                    break;
                case "drag":
                    // N defaults to 1; a tool or target path that is not found throws
                    // ArgumentException from Find, and it is logged.
                    Drag(Find(words[1]), Find(words[2]), words.Length > 3 ? int.Parse(words[3]) : 1);
                    break;
                case "key":
                    // The name must match a KeyCode member exactly, e.g. Escape. The key is held
                    // only through the frame at the end of Run, which clears it.
                    Input.Press(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "wait":
                    // Starts at 1 because the frame at the end of Run adds one more. So the frames
                    // come to the seconds divided by deltaTime, rounded up, e.g. about 30 for wait
                    // 0.5.
                    for (int i = 1; i < Math.Ceiling(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime); i++) Engine.Frame();
                    break;
                case "show":
                    Show(Find(words[1]));
                    break;
                case "quit":
                    Application.Quit();
                    // Quit and unknown commands return at once and run no frame.
                    return;
                default:
                    Console.WriteLine("commands: tap NAME, drag TOOL TARGET [N], key Escape, wait SECONDS, show NAME, quit");
                    return;
            }
        }
        catch (Exception e) { Debug.LogException(e); }
        // Runs after every command that reaches it, including one whose exception was just logged.
        Engine.Frame();
    }

    /// <summary>The object at that path: its name, after any of its parents' names, as in face2/Towel.</summary>
    public GameObject Find(string path)
    {
        var names = path.Split('/');
        foreach (var transform in Below(root.transform))
        {
            // The last name must be the object's own. Its ancestors are then walked upward, and
            // each match with the next name to the left is counted. Ancestors in between may be
            // skipped: for face2/Towel, Towel's parent Tools does not match, face2 does, and i
            // reaches 0.
            int i = names.Length - 1;
            if (transform.name != names[i]) continue;
            for (var up = transform.parent; up != null && i > 0; up = up.parent)
                if (up.name == names[i - 1]) i--;
            // The first match in depth-first order from root wins, and inactive objects are found
            // too.
            if (i == 0) return transform.gameObject;
        }
        throw new ArgumentException("no object " + path);
    }

    static IEnumerable<Transform> Below(Transform transform)
    {
        // Pre-order: root itself first, then each child with all of its descendants, in child
        // order.
        yield return transform;
        for (int i = 0; i < transform.childCount; i++)
            foreach (var child in Below(transform.GetChild(i))) yield return child;
    }

    /// <summary>
    /// Pointer down and begin drag on the tool, then a frame a drag event with the pointer over the
    /// target, then end drag. As in Unity, a drag begins only on a tool whose Image takes raycasts,
    /// the target is hit only while it is active and takes raycasts, and only enabled handlers of an
    /// active object are called.
    /// </summary>
    void Drag(GameObject tool, GameObject target, int frames)
    {
        // A tool with no Image throws a NullReferenceException here, which Run logs.
        if (!tool.activeInHierarchy || !tool.GetComponent<Image>().raycastTarget)
        {
            Console.WriteLine(tool.name + " takes no drag");
            return;
        }
        var data = new PointerEventData();
        // Pointer down and begin drag see the tool as the object under the pointer; each drag
        // frame below then replaces it with the target or null.
        data.pointerCurrentRaycast.gameObject = tool;
        Send<IPointerDownHandler>(tool, handler => handler.OnPointerDown(data));
        Send<IBeginDragHandler>(tool, handler => handler.OnBeginDrag(data));
        for (int i = 0; i < frames; i++)
        {
            var image = target.GetComponent<Image>();
            // A target without an Image counts as hit whenever it is active.
            bool hit = target.activeInHierarchy && (image == null || image.raycastTarget);
            data.pointerCurrentRaycast.gameObject = hit ? target : null;
            Input.mousePosition = target.transform.position;
            Send<IDragHandler>(tool, handler => handler.OnDrag(data));
            // No frame follows the last drag event, so OnEndDrag comes in the same frame. With N =
            // 3 the handlers see three drags across three frames, the last one ended by Run's own
            // frame.
            if (i < frames - 1) Engine.Frame();
        }
        // Sees the raycast of the last drag event, the target or null.
        Send<IEndDragHandler>(tool, handler => handler.OnEndDrag(data));
    }

    static void Send<T>(GameObject gameObject, Action<T> call)
    {
        foreach (var handler in gameObject.GetComponents<T>())
        {
            // A handler that is disabled, or whose object is inactive, is skipped. An exception in
            // one handler is logged, and the rest still run.
            if (!((Behaviour)(object)handler).isActiveAndEnabled) continue;
            try { call(handler); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    static void Show(GameObject gameObject)
    {
        Console.WriteLine(gameObject.name + ": " + (gameObject.activeInHierarchy ? "active" : "inactive") +
            ", position " + gameObject.transform.position + ", scale " + gameObject.transform.localScale);
        foreach (var component in gameObject.GetComponents<Component>())
        {
            // The first matching type wins, so an Image prints its sprite, not its enabled flag.
            // Components of no listed type, such as the transform, print nothing.
            string state =
                component is Image image ? "sprite " + (image.sprite == null ? "-" : image.sprite.name) + ", alpha " + Math.Round(image.color.a, 2) + ", raycastTarget " + image.raycastTarget :
                component is ParticleSystem particles ? "playing " + particles.isPlaying + ", emissionRate " + particles.emissionRate :
                component is AudioSource audio ? "clip " + (audio.clip == null ? "-" : audio.clip.name) + ", playing " + audio.isPlaying :
                component is Animator animator ? "enabled " + animator.enabled + ", trigger " + (animator.trigger ?? "-") :
                component is Rigidbody2D body ? "bodyType " + body.bodyType :
                component is Behaviour behaviour ? "enabled " + behaviour.enabled : null;
            if (state != null) Console.WriteLine("  " + component.GetType().Name + ": " + state);
        }
    }
}
