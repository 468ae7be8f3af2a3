// The start: it does the host's part. It puts the scene's objects together as the game's scene
// holds them, then runs the commands on standard input, one a line, and prints what the screen
// shows. It holds no rule of the game.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host {
    /// <summary>
    /// Builds the scene once, then runs one command per input line until input ends; Do's results
    /// carry their own line ends, so Write adds none.
    /// </summary>
    static void Main() {
        Build();
        string line;
        while ((line = Console.ReadLine()) != null) {
            Console.Write(Do(line));
        }
    }

    public static void Build() {
        // Makes float.Parse read "2.5" and makes {0:n0} give "12,000" whatever the machine's
        // culture; the tests match that text.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        GameObject camera = Make("Main Camera", null, new Vector3(0, 300, -300));
        // Tilted 45 degrees down about x, the camera at (0, 300, -300) faces along (0, -0.71,
        // 0.71), so its view line passes through the origin.
        camera.transform.rotation = Quaternion.Euler(45, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMover>();

        GameObject dialog = Make("DialogBox");
        GameObject dialogWindow = Make("Window", dialog);
        Label("Title", dialogWindow);
        Label("Content", dialogWindow);
        // Each button is an object of that name holding a child "Label" whose text is the name
        // itself.
        foreach (string button in new[] { "Back", "Next", "Ok" }) {
            Button(button, dialogWindow, button);
        }
        dialog.AddComponent<DialogBox>().dialogBoxWindow = dialogWindow.transform;

        GameObject windows = Make("Windows");
        GameObject skydockWindow = Make("Skydock Info Window", windows);
        foreach (string label in new[] { "Name", "Population", "Tax", "Cargo" }) {
            Label(label, skydockWindow);
        }
        for (int i = 0; i < 5; i++) {
            Label("Demand" + i, skydockWindow);
            Label("Supply" + i, skydockWindow);
        }
        Button("Upgrade Button", skydockWindow, "");
        Button("Close Button", skydockWindow, "Close");
        skydockWindow.AddComponent<SkydockInfoWindow>();
        GameObject zeppelinWindow = Make("Zeppelin Info Window", windows);
        foreach (string label in new[] { "Name", "Route", "Cargo" }) {
            Label(label, zeppelinWindow);
        }
        Button("Sell Button", zeppelinWindow, "");
        Button("Upgrade Button", zeppelinWindow, "");
        Button("Close Button", zeppelinWindow, "Close");
        zeppelinWindow.AddComponent<ZeppelinInfoWindow>();
        WindowManager windowManager = windows.AddComponent<WindowManager>();
        windowManager.skydockInfoWindow = skydockWindow.transform;
        windowManager.zeppelinInfoWindow = zeppelinWindow.transform;
        // The windows are hidden only after they are wired, and behaviours of hidden objects get
        // no Start in the first frame, so each window's script starts when it is first shown.
        skydockWindow.SetActive(false);
        zeppelinWindow.SetActive(false);

        GameObject zeppelin = Make("Zeppelin");
        zeppelin.AddComponent<ZeppelinClickHandler>();
        zeppelin.AddComponent<ResourceStorage>();
        zeppelin.AddComponent<Route>();
        zeppelin.AddComponent<SeeksPosition>();
        // Kept inactive as a prefab, it never runs itself; NewZeppelinWindow clones it, with its
        // Route and storage, for each zeppelin bought.
        zeppelin.SetActive(false);

        GameObject newZeppelinWindow = Make("New Zeppelin Window");
        // The value of this input becomes the bought zeppelin's name.
        Make("Zeppelin Name", newZeppelinWindow).AddComponent<UIInput>();
        Label("City1", newZeppelinWindow);
        Button("Buy Button", newZeppelinWindow, "Buy");
        Button("Cancel Button", newZeppelinWindow, "Cancel");
        newZeppelinWindow.AddComponent<NewZeppelinWindow>().zeppelinPrefab = zeppelin;
        GameObject newZeppelinButton = Make("New Zeppelin Button");
        Label("Label", newZeppelinButton, "NEW ZEPPELIN");
        gNewZeppelinButton buttonScript = newZeppelinButton.AddComponent<gNewZeppelinButton>();
        buttonScript.newZeppelinWindow = newZeppelinWindow.transform;
        // names.txt must sit beside the program; File.ReadAllText throws if it is missing, and
        // Build stops there.
        buttonScript.name_list = new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "names.txt")) };

        GameObject houseShip = Make("House Ship");
        houseShip.AddComponent<AirportFlocker>();
        // Also an inactive prefab, given to each city as its flockerPrefab.
        houseShip.SetActive(false);

        SkyCity[] cities = { City("Skyville", 0, 0, houseShip), City("Cloudburg", 250, 150, houseShip) };
        // An empty input makes the output from nothing; rate is seconds per unit, so the farm
        // makes one Food every 5 seconds.
        Industry("Farm", -200, 100, "", "Food", 5);
        GameObject mine = Industry("Mine", 150, -200, "", "Ore", 6);
        GameObject steelMill = Industry("Steel Mill", -150, -150, "Ore", "Steel", 6);
        Industry("Lumber Yard", 300, -50, "", "Planks", 6);
        Industry("Hat Factory", -300, -250, "", "Fancy Hats", 10);
        // Wired from the mine's storage to the steel mill's, the mill being the only industry that
        // takes Ore.
        Connection connection = Make("Ore Connection").AddComponent<Connection>();
        connection.input = mine.GetComponent<ResourceStorage>();
        connection.output = steelMill.GetComponent<ResourceStorage>();

        GameObject money = Make("Money");
        money.AddComponent<UILabel>();
        // MoneyManager writes its total into the UILabel on its own object, so the label must sit
        // on this same object.
        money.AddComponent<MoneyManager>().cities = cities;

        GameObject music = Make("Music");
        SoundManager soundManager = music.AddComponent<SoundManager>();
        // Three clips of 60, 75 and 90 seconds named Song 1 to Song 3; a clip counts as playing
        // until its length has passed.
        soundManager.music = new[] { 60f, 75f, 90f }.Select((length, i) => new AudioClip { name = "Song " + (i + 1), length = length }).ToArray();
        AudioSource source = music.AddComponent<AudioSource>();
        source.clip = soundManager.music[0];
        source.volume = 0.1f;
        source.Play();

        GameObject lightning = Make("Lightning");
        // The bolts are children of Lightning, so hiding Lightning hides them too.
        lightning.AddComponent<Lightning>().bolts = Enumerable.Range(1, 3).Select(i => Make("Bolt " + i, lightning).transform).ToArray();
        Make("Rotor", null, new Vector3(0, 40, 0)).AddComponent<Rotates>().speed = new Vector3(0, 0, 180);
        Make("Spotlight", null, new Vector3(0, 20, 0)).AddComponent<SpotlightWave>();
        GameObject clouds = Make("Clouds", null, new Vector3(0, -100, 0));
        // Gives the clouds a material whose texture offset show prints.
        clouds.AddComponent<Renderer>();
        clouds.AddComponent<UVShifter>();

        // The first frame, in which every object starts.
        Engine.Step(0);
    }

    /// <summary>
    /// Positions are world positions; with no parent the object is a root, and the default position
    /// is the origin.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, Vector3 position = default(Vector3)) {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.position = position;
        return made;
    }

    static void Label(string name, GameObject parent, string text = "") {
        Make(name, parent).AddComponent<UILabel>().text = text;
    }

    /// <summary>
    /// Code reaches a button's text as Find(name).Find("Label"), as NewZeppelinWindow does for its
    /// buy button.
    /// </summary>
    static void Button(string name, GameObject parent, string text) {
        Label("Label", Make(name, parent), text);
    }

    static GameObject Skydock(string name, float x, float z) {
        GameObject skydock = Make(name, null, new Vector3(x, 0, z));
        skydock.AddComponent<ResourceStorage>();
        skydock.AddComponent<AirportClickHandler>();
        return skydock;
    }

    static SkyCity City(string name, float x, float z, GameObject houseShip) {
        SkyCity city = Skydock(name, x, z).AddComponent<SkyCity>();
        city.initialFood = 10;
        city.flockerPrefab = houseShip;
        for (int i = 1; i <= 3; i++) {
            // Three houses per city, not parented to it, at x - 30, x and x + 30 and 20 further in
            // z; Skyville's stand at (-30, 0, 20), (0, 0, 20) and (30, 0, 20).
            Make(name + " House " + i, null, new Vector3(x + 30 * i - 60, 0, z + 20)).AddComponent<AirportFlocker>().airport = city;
        }
        return city;
    }

    static GameObject Industry(string name, float x, float z, string input, string output, float rate) {
        GameObject industry = Skydock(name, x, z);
        ResourceConsumer consumer = industry.AddComponent<ResourceConsumer>();
        consumer.input = input;
        consumer.output = output;
        consumer.rate = rate;
        return industry;
    }

    /// <summary>
    /// Runs one command of the start and returns what it prints.
    /// </summary>
    public static string Do(string command) {
        // The first word is the command; a blank line leaves one empty word and prints nothing.
        string[] words = command.Trim().Split(' ');
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0]) {
            case "":
                return "";
            case "wait":
                // Seconds become 0.02-second frames, rounded: wait 2.5 runs 125 frames, wait 0.005
                // none.
                for (int frame = (int)Math.Round(float.Parse(rest) / 0.02f); frame > 0; frame--) {
                    Engine.Step(0.02f);
                }
                return "";
            case "look":
                var screen = new StringBuilder();
                // Active objects are listed in the order they were made, each by its path from the
                // root; a label wins over an input, and line breaks print as " / ".
                foreach (GameObject shown in Engine.objects.Where(o => o.activeInHierarchy)) {
                    UILabel label = shown.GetComponent<UILabel>();
                    UIInput input = shown.GetComponent<UIInput>();
                    if (label != null || input != null) {
                        screen.AppendLine(PathOf(shown.transform) + ": " + (label != null ? label.text : input.value).Replace("\n", " / "));
                    }
                }
                return screen.ToString();
            case "show":
                // Find matches names exactly and includes hidden objects, so show reports inactive
                // ones too.
                GameObject found = GameObject.Find(rest);
                if (found == null) {
                    return "Nothing is named " + rest + "\n";
                }
                string text = rest + ": position " + found.transform.position + ", rotation " + found.transform.rotation.eulerAngles + ", active " + found.activeInHierarchy;
                Renderer renderer = found.GetComponent<Renderer>();
                AudioSource audio = found.GetComponent<AudioSource>();
                if (renderer != null) {
                    text += ", texture offset " + renderer.material.mainTextureOffset;
                }
                if (audio != null) {
                    text += ", clip " + audio.clip.name + ", volume " + audio.volume;
                }
                return text + "\n";
            case "axis":
                // The words between the command and the last word name the axis: axis Vertical -1
                // sets Vertical to -1, held until set again.
                Input.axes[string.Join(" ", words.Skip(1).SkipLast(1))] = float.Parse(words.Last());
                return "";
            case "mouse":
                if (words[1] == "up") {
                    Input.Hold(-1);
                } else {
                    // mouse 0 400 300 moves the pointer to the screen's centre and holds button 0;
                    // a press begins only if that button was not already held.
                    Input.mousePosition = new Vector3(float.Parse(words[2]), float.Parse(words[3]), 0);
                    Input.Hold(int.Parse(words[1]));
                }
                return "";
            default:
                // The last word is the message and the rest names the object: Skydock Info Window
                // CloseButton sends CloseButton to Skydock Info Window.
                string name = string.Join(" ", words.SkipLast(1));
                GameObject receiver = GameObject.Find(name);
                if (receiver == null || !receiver.activeInHierarchy) {
                    return "Nothing named " + name + " is showing\n";
                }
                receiver.SendMessage(words.Last());
                // The frame in which the click or press happens.
                Engine.Step(0.02f);
                return "";
        }
    }

    static string PathOf(Transform transform) {
        // Builds the path by climbing parents, root first.
        return transform.parent == null ? transform.name : PathOf(transform.parent) + "/" + transform.name;
    }
}
