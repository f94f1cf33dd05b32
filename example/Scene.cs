/*
 * Builds the example's objects and wires each script's fields, registering every object by name so
 * that the command loop's second word can find it. Make creates, parents, places and registers an
 * object. Add does the same and attaches one component, and Off deactivates an object. A behaviour
 * gets Awake as it is added, so GameManager, added first, is awake before any script after it.
 */
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// The scene, as the engine would load it: one object for each script, its fields set and wired.
/// </summary>
public class Scene
{
    /// <summary>
    /// Names are the keys, so a later Make with the same name replaces the entry here, though both
    /// objects stay in the engine's list.
    /// </summary>
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    public Collider playerCollider;

    /// <summary>
    /// Gives null for an unknown name, which Program's commands treat as a line they can't read.
    /// </summary>
    public GameObject this[string name] => objects.TryGetValue(name, out GameObject found) ? found : null;

    GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject made = new GameObject();
        made.name = name;
        // Parenting comes first so that x, y, z below are an offset from the parent. NoiseBehind
        // at (0, 0, -3) under Noise, which sits on the player at (0, 1, 0), ends up at world (0,
        // 1, -3).
        made.transform.SetParent(parent?.transform);
        made.transform.localPosition = new Vector3(x, y, z);
        objects[name] = made;
        return made;
    }

    /// <summary>
    /// The component goes on a fresh object named after it, so the name looks up the object, not
    /// the component.
    /// </summary>
    T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    GameObject Off(GameObject made)
    {
        made.SetActive(false);
        return made;
    }

    public Scene()
    {
        Add<GameManager>("GameManager");

        // The player starts inactive, and with it every script under it, because activeInHierarchy
        // follows the parent. Those scripts first Start on a frame after the player is activated.
        GameObject player = Off(Make("Player", null, 0, 1, 0));
        player.tag = "Player";
        // Kept so that the enter and exit commands can pass it to a zone as the other collider.
        playerCollider = player.AddComponent<Collider>();
        player.AddComponent<ModifiedFirstPersonController>().m_WalkSpeed = 5;

        // The world phone; its messages and text message screen are one object, the message box.
        WorldPhoneScript phone = Add<WorldPhoneScript>("WorldPhone", player);
        phone.gameObject.tag = "Phone";
        // Set after the parenting, so this is an offset from the player: world (0.3, 0.8, 0.5).
        phone.transform.localPosition = new Vector3(.3f, -.2f, .5f);
        GameObject messageBox = Make("MessageBox", phone.gameObject);
        GameObject notification = Make("Notification", phone.gameObject);
        phone.phoneApps = Make("Apps", phone.gameObject);
        phone.messages = messageBox;
        phone.textMessageScreen = messageBox;
        phone.notification = notification;
        phone.flashLight = Off(Make("Flashlight", phone.gameObject));
        phone.batteryDead = Off(Make("BatteryDead", phone.gameObject));
        phone.battery = Add<Image>("Battery", phone.gameObject);
        phone.batteryText = Add<Text>("BatteryText", phone.gameObject);
        phone.batteryLife = 100;
        phone.lowBattery = 20;

        GameObject message = Make("Message");
        // RectTransform must replace the Transform before MessageText becomes its child, since
        // AddComponent swaps the Transform without moving the children.
        message.AddComponent<RectTransform>();
        Add<Text>("MessageText", message);
        TextMessageController texts = Add<TextMessageController>("TextMessages", player);
        texts.textMessages = new List<string> { "Are you home yet?", "Why are your lights off?", "Don't turn around." };
        texts.textTiming = new List<float> { 3, 8, 8 };
        texts.notification = notification;
        texts.textMessagePrefab = message;
        texts.messageBox = messageBox;

        PhoneInteraction hand = Add<PhoneInteraction>("HandPhone", player);
        hand.phoneSprite = Make("PhoneSprite", hand.gameObject);
        hand.app1 = Add<Image>("App1", hand.gameObject).gameObject;
        hand.app2 = Add<Image>("App2", hand.gameObject).gameObject;
        hand.app3 = Add<Image>("App3", hand.gameObject).gameObject;
        hand.phoneApps = new List<GameObject> { hand.app1, hand.app2, hand.app3 };
        hand.battery = Add<Image>("HandBattery", hand.gameObject);
        hand.batteryText = Add<Text>("HandBatteryText", hand.gameObject);
        hand.flashLight = Off(Make("HandFlashlight", hand.gameObject));
        hand.notification = Make("HandNotification", hand.gameObject);
        hand.textMessageScreen = Make("HandMessages", hand.gameObject);
        hand.phoneToggle = KeyCode.P;
        hand.phoneNavLeft = KeyCode.LeftArrow;
        hand.phoneNavRight = KeyCode.RightArrow;
        hand.select = KeyCode.E;
        hand.batteryLife = 100;
        hand.NavBattery = 10;
        hand.flashlightUsageMod = .5f;

        GameObject noise = Add<PlayerNoise>("Noise", player).gameObject;
        Make("NoiseBehind", noise, 0, 0, -3);
        Make("NoiseLeft", noise, -3, 0, 0);
        Make("NoiseRight", noise, 3, 0, 0);

        TitleScreenManager title = Add<TitleScreenManager>("TitleScreen");
        title.titleCam = Add<CinemachineClearShot>("TitleCam");
        title.mainCam = Add<CinemachineClearShot>("MainCam");
        title.controlCam = Add<CinemachineClearShot>("ControlCam");
        title.optionsCam = Add<CinemachineClearShot>("OptionsCam");
        title.playerCam = Add<CinemachineClearShot>("PlayerCam", player);
        title.TitleItems = Make("TitleItems", title.gameObject);
        title.mainMenuItems = new List<GameObject>();
        // Each menu entry is a Text named and labelled after itself, so show prints its label
        // under the same name that looks it up.
        foreach (string item in new[] { "Play", "Options", "Controls", "Quit" })
        {
            Text text = Add<Text>(item, title.TitleItems);
            text.text = item;
            title.mainMenuItems.Add(text.gameObject);
        }
        title.lightSlide = Add<Slider>("LightSlider", title.TitleItems);
        // Only a changed value calls AdjustLight. Setting the slider to its current value, 0 at
        // start, calls nothing.
        title.lightSlide.onValueChanged.AddListener(title.AdjustLight);
        title.checkmark = Add<Image>("Checkmark", title.TitleItems);
        title.darkest = new Color(.02f, .02f, .05f);
        title.lightest = new Color(.5f, .5f, .6f);
        title.Player = player;
        TextAdjustUI hint = Add<TextAdjustUI>("Hint", title.TitleItems);
        hint.gameObject.AddComponent<Text>();
        hint.controllerText = "Press A";
        hint.keyboardText = "Press Enter";

        // The trigger zones.
        Add<PositionalAudioEvent>("CreakZone").AudioEvent = "FloorCreak";
        Add<RunTriggerScript>("RunZone");

        SequentialLightsOffScript lights = Add<SequentialLightsOffScript>("LightsZone");
        lights.lightsOffDelay = 1;
        lights.audio = "PowerDown";
        lights.lights = new List<GameObject>();
        for (int i = 1; i <= 3; i++)
        {
            // Lamp1 to Lamp3 stand at x 4, 8 and 12, 3 up and 10 ahead, each with a Bulb and a
            // Glow child.
            GameObject lamp = Make("Lamp" + i, null, i * 4, 3, 10);
            Make("Lamp" + i + "Bulb", lamp);
            Make("Lamp" + i + "Glow", lamp);
            lights.lights.Add(lamp);
        }

        ShadyLight shady = Add<ShadyLight>("ShadyZone");
        shady.Light1 = Make("ShadyLight1");
        shady.Light2 = Make("ShadyLight2");
        shady.offDuration = 3;

        StressLevel calm = Add<StressLevel>("CalmZone");
        calm.onTriggerEnter = true;
        calm.stressAmount = 10;
        StressLevel fear = Add<StressLevel>("FearZone");
        fear.onTriggerExit = true;
        fear.stressAmount = 10;

        TextMessageTrigger textZone = Add<TextMessageTrigger>("TextZone");
        textZone.message = "I can see you.";
        textZone.notification = notification;
        textZone.textMessagePrefab = message;
        textZone.messageBox = messageBox;

        TriggerStarts animZone = Add<TriggerStarts>("AnimZone");
        animZone.startAnim = true;
        animZone.anim = Add<Animator>("Door");
        animZone.anim.enabled = false;
        TriggerStarts startZone = Add<TriggerStarts>("StartZone");
        startZone.start = Off(Make("Ghost"));

        Stalker stalker = Add<Stalker>("Stalker");
        // Set after Add, so the stalker stands at world (0, 0.5, 35), 35 ahead of the player's
        // start.
        stalker.transform.position = new Vector3(0, .5f, 35);
        stalker.player = player;
        stalker.animController = stalker.gameObject.AddComponent<Animator>();
    }
}
