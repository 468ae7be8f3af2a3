/*
 * Holds a place's goods as amounts by name, with missing names reading as 0. It also holds the
 * demands that Route.Trade uses to decide what to unload and load there.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceStorage : MonoBehaviour {
    public static string[] LUX_GOODS = { "Fruit Cakes", "Fancy Hats", "Vests", "Goggles" };

    /// <summary>
    /// Above 0 where this place takes a good, below 0 where it gives it.
    /// </summary>
    public Dictionary<string, float> demands = new Dictionary<string, float>();

    Dictionary<string, float> resources = new Dictionary<string, float>();

    public float GetResource(string name) {
        float amount;
        resources.TryGetValue(name, out amount);
        return amount;
    }

    public void ChangeResource(string name, float amount) {
        resources[name] = GetResource(name) + amount;
    }

    public override string ToString() {
        var held = new List<string>();
        foreach (var resource in resources) {
            // Only goods held above zero are listed, with at most one decimal: 2.5 prints as
            // "2.5", 3 as "3".
            if (resource.Value > 0) {
                held.Add(resource.Key + ": " + resource.Value.ToString("0.#"));
            }
        }
        return string.Join(", ", held);
    }
}
