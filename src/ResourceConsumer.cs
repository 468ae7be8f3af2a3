using UnityEngine;

/// <summary>
/// An industry: one unit of input becomes one unit of output every rate seconds. With no input
/// the output is made from nothing.
/// </summary>
public class ResourceConsumer : MonoBehaviour {
    public string input = "";
    public string output;
    public float rate = 1;

    ResourceStorage storage;
    float cooldown;

    void Start() {
        storage = GetComponent<ResourceStorage>();
        if (input != "") {
            AddDemand(input, 1);
        }
        AddDemand(output, -1);
    }

    void AddDemand(string good, float amount) {
        float demand;
        storage.demands.TryGetValue(good, out demand);
        storage.demands[good] = demand + amount;
    }

    void Update() {
        cooldown -= Time.deltaTime;

        if (cooldown <= 0 && (input == "" || storage.GetResource(input) >= 1)) {
            cooldown = rate;
            if (input != "") {
                storage.ChangeResource(input, -1);
            }
            storage.ChangeResource(output, 1);
        }
    }

    public float UpgradeCost() {
        return 1000 * (60 / rate);
    }

    public void DoUpgrade() {
        rate /= 1.5f;
    }
}
