/*
 * Builds the main menu scene in code the way Unity would load it: the previous scene is unloaded,
 * each object is created with its components, the fields and button listeners the scene would hold
 * are assigned, and one 1/30 s frame runs so every new behaviour gets Start and Update.
 * AddComponent runs Awake immediately, so each component's Awake still sees its fields unset; only
 * Start, in that frame, sees them filled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// The main menu as its scene holds it: objects, the fields the scene sets, and the buttons' OnClick lists.
/// </summary>
public static class MainMenuScene
{
    /// <summary>
    /// As Unity loads a scene: unloads the one before, builds this one and runs its first frame.
    /// </summary>
    public static void Load()
    {
        // Passing false keeps objects marked with DontDestroyOnLoad, so a second Load rebuilds the
        // rest around them.
        Host.Unload(false);
        // Created ahead of the other new objects, so in the first frame its Start runs before
        // theirs, since the frame visits behaviours in creation order.
        new GameObject("AdMander").AddComponent<AdMander>();

        var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        sound.mainMenuMusic = new GameObject("MainMenuMusic").AddComponent<AudioSource>();
        sound.selectionScreenMusic = new GameObject("SelectionScreenMusic").AddComponent<AudioSource>();
        sound.buttonClickSound = new GameObject("ButtonClickSound").AddComponent<AudioSource>();

        var menu = new GameObject("MainMenu").AddComponent<MainMenuHandler>();
        menu.aboutUsDialogue = Object("AboutUsDialogue", false);
        menu.settingsDialogue = Object("SettingsDialogue", false);
        menu.levelSelection1 = Object("LevelSelection1", false);
        menu.levelSelection2 = Object("LevelSelection2", false);
        menu.dummyEnvironment = Object("DummyEnvironment", true);
        Button("Play", menu.PlayButtonClicked);
        Button("Mission1", menu.mission1Clicked);
        Button("Mission2", menu.mission2Clicked);
        Button("AboutUs", menu.AboutUsClicked);
        Button("Settings", menu.SettingsClicked);
        Button("Quit", menu.Quit);

        var channels = new GameObject("Channels").AddComponent<Channels>();
        channels.btn_Mor = Button("MoreGames", null);
        channels.btn_Privacy = Button("Privacy", null);
        channels.btn_Contact = Button("Contact", null);
        channels.btn_vivoAge = Button("AgeButton", null);
        channels.btn_AgeClose = Button("AgeClose", null);
        channels.AgePanel = Object("AgePanel", false).transform;
        channels.txt_AgeText = new GameObject("AgeText").AddComponent<Text>();

        var live = new GameObject("MainMenuLive").AddComponent<MainMenuLive>();
        live.groundcar = Object("GroundCar", true);
        live.groundcam = Object("GroundCam", true);
        live.converter = Object("Converter", false);
        live.flyingcar = Object("FlyingCar", false);
        live.flyingcar.transform.localRotation = Quaternion.Euler(10, 30, 20);
        live.flyingcarcam = Object("FlyingCarCam", false);
        live.enemyspawner = Object("EnemySpawner", false);

        new GameObject("AutoRotate").AddComponent<MC_AutoRotate>().rotation = new Vector3(0, 90, 0);
        Host.Frame(1f / 30);
    }

    /// <summary>
    /// A new GameObject starts active, so passing false writes a line such as "AboutUsDialogue off"
    /// to the console, while true writes nothing.
    /// </summary>
    static GameObject Object(string name, bool active)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A null action adds no listener here, so clicking one of the channel buttons invokes nothing
    /// that this helper registered.
    /// </summary>
    static Button Button(string name, UnityAction onClick)
    {
        var button = new GameObject(name).AddComponent<Button>();
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }
}
