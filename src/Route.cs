using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Flies a zeppelin to its stops in order, looped, and trades at each.
/// </summary>
public class Route : MonoBehaviour {
    public List<GameObject> stops = new List<GameObject>();
    int nextStop;

    void Update() {
        GameObject stop = stops[nextStop];
        if ((stop.transform.position - transform.position).magnitude < 0.01f) {
            Trade(stop.GetComponent<ResourceStorage>());
            nextStop = (nextStop + 1) % stops.Count;
        }
        GetComponent<SeeksPosition>().target = stops[nextStop].transform.position;
    }

    /// <summary>
    /// Unloads all the cargo the stop demands and loads all it supplies.
    /// </summary>
    void Trade(ResourceStorage stop) {
        ResourceStorage cargo = GetComponent<ResourceStorage>();
        foreach (var demand in stop.demands) {
            float amount = 0;
            if (demand.Value > 0) {
                amount = cargo.GetResource(demand.Key);
            } else if (demand.Value < 0) {
                amount = -stop.GetResource(demand.Key);
            }
            cargo.ChangeResource(demand.Key, -amount);
            stop.ChangeResource(demand.Key, amount);
        }
    }

    public override string ToString() {
        return string.Join(" -> ", stops.ConvertAll(stop => stop.name));
    }
}
