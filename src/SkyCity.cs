/*
 * Simulates a city that eats food for each registered AirportFlocker, builds new ones from steel
 * and planks, and turns stocked luxury goods into a tax level. AirportFlocker objects are added
 * and removed through RegisterFlocker and UnregisterFlocker, which create the list on first use,
 * and Update does nothing until that list exists. Each frame Update drains food and may remove a
 * house when food runs short. It may also spend 5 steel and 5 planks on a new house. Once a second
 * it converts luxury goods into tax, and every 30 seconds tax decays. Population grows 1.5 times
 * per house.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkyCity : MonoBehaviour {
    [System.NonSerialized]
    public List<AirportFlocker> flockers;

    private ResourceStorage rs;
    public float initialFood;

    public GameObject flockerPrefab;
    float flockerConstructionTimer = 10.0f;
    float houseLossCooldown = 5.0f;

    /// <summary>
    /// Example: taxX 1 gives 1 + ln(1)/10 = 1, clamped up to 1.01, while taxX 100 gives about 1.46.
    /// </summary>
    public float taxRate { get { return Mathf.Clamp(1 + Mathf.Log(taxX) / 10, 1.01f, 1.5f); } }
    int basePopulation = 1000;

    [System.NonSerialized]
    float taxX = 1;
    float taxDecayCooldown = 30.0f;

    float luxCooldown = 1.0f;

    void Start() {
        rs = GetComponent<ResourceStorage>();
        rs.ChangeResource("Food", initialFood);
        // The initializer appends food, steel and planks after a copy of LUX_GOODS, giving each a
        // starting demand of 1.
        foreach (string good in new List<string>(ResourceStorage.LUX_GOODS) { "Food", "Steel", "Planks" }) { rs.demands[good] = 1; }

        basePopulation = Random.Range(900, 1100);
    }

    public void RegisterFlocker(AirportFlocker af) {
        if (flockers == null) {
            flockers = new List<AirportFlocker>();
        }

        flockers.Add(af);
    }

    public void UnregisterFlocker(AirportFlocker af) {
        if (flockers == null) {
            flockers = new List<AirportFlocker>();
        }

        flockers.Remove(af);
    }

    void Update() {
        if (flockers == null) { return; }

        // -1 food every 90 seconds per flocker
        var foodDecay = flockers.Count / 90.0f * Time.deltaTime;

        // When stored food can't cover this frame's drain none is taken, and after 5 seconds of
        // shortage the first listed house is destroyed and the wait restarts.
        if (rs.GetResource("Food") < foodDecay) {
            houseLossCooldown -= Time.deltaTime;
            if (houseLossCooldown <= 0.0f) {
                AirportFlocker toRemove = flockers[0];
                flockers.Remove(toRemove);
                Object.Destroy(toRemove.gameObject);
                DialogBox.ShowScript("Lost a house!", true);

                houseLossCooldown = 5.0f;
            }
        } else {
            rs.ChangeResource("Food", -foodDecay);
        }

        if (rs.GetResource("Steel") >= 4.99f && rs.GetResource("Planks") >= 4.99f) {
            flockerConstructionTimer -= Time.deltaTime;
            if (flockerConstructionTimer <= 0.0f) {
                // The next build waits 5 seconds per existing house, so with 4 houses the timer
                // restarts at 20.
                flockerConstructionTimer = flockers.Count * 5;

                // Picks a random point within 20 units, flattened and then moved to the city's
                // position.
                Vector3 pos = Random.insideUnitSphere * 20.0f;
                pos.y = 0.0f;
                pos = pos + transform.position;

                GameObject newFlocker = Instantiate(flockerPrefab, pos, Quaternion.identity) as GameObject;
                AirportFlocker af = newFlocker.GetComponent<AirportFlocker>();
                af.airport = this;

                rs.ChangeResource("Steel", -5.0f);
                rs.ChangeResource("Planks", -5.0f);

                DialogBox.ShowScript("New Housing!", true);
            }
        }

        luxCooldown -= Time.deltaTime;
        if (luxCooldown <= 0.0f) {
            luxCooldown = 1.0f;
            foreach (string luxItem in ResourceStorage.LUX_GOODS) {
                if (rs.GetResource(luxItem) >= 1.0f) {
                    rs.ChangeResource(luxItem, -1);
                    // Each luxury good holding at least one unit spends one and raises taxX by
                    // one.
                    taxX++;
                    DialogBox.ShowScript("Tax Increase!", true);
                }
            }
        }

        taxDecayCooldown -= Time.deltaTime;
        if (taxDecayCooldown <= 0.0f) {
            // Decay stops at 1, so taxX never drops below its start and the logarithm in taxRate
            // stays at or above zero.
            if (taxX >= 2) {
                taxX--;
            }
            taxDecayCooldown = 30.0f;
        }
    }

    public int GetPopulation() {
        // Example: base 1000 with 2 houses gives floor(1000 * 2.25) = 2250.
        return Mathf.FloorToInt(basePopulation * Mathf.Pow(1.5f, flockers.Count));
    }
}
