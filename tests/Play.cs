using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The game's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the start's own scene and plays it with the start's commands.
/// </summary>
static class Play {
    public static void NewGame(bool closeIntro = true) {
        // Statics outlive a scene, as in the engine: close the last game's dialog and start anew.
        Object.FindObjectOfType<DialogBox>()?.OnOk();
        Engine.Clear();
        MoneyManager.skybucks = 20000;
        SeeksPosition.speed = 40;
        AirportClickHandler.clickAction = null;
        ZeppelinClickHandler.selectedZeppelin = null;
        Host.Build();
        if (closeIntro) {
            Do("DialogBox OnNext", 7);
            Do("DialogBox OnOk");
        }
    }

    public static string Do(string command, int times = 1) {
        string printed = "";
        for (int i = 0; i < times; i++) {
            printed = Host.Do(command);
        }
        return printed;
    }

    public static string Look() {
        return Host.Do("look");
    }

    public static T Get<T>(string name) {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// The number a label shows after its text, such as the price in "Buy for: / $5,000".
    /// </summary>
    public static float Number(string look, string labelText) {
        string shown = Regex.Match(look, Regex.Escape(labelText) + @"\$?([\d,.]+)").Groups[1].Value;
        return float.Parse(shown, NumberStyles.Number, CultureInfo.InvariantCulture);
    }
}
