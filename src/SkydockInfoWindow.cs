/*
 * Fills the skydock info panel every frame from AirportClickHandler.selectedAirport, and hides the
 * panel once that selection is cleared. It shows name, population and tax when the airport has a
 * SkyCity, an upgrade button when it has a ResourceConsumer, its stored cargo, and its demands
 * ranked both ways. CloseButton clears the shared selection. UpgradeButton charges the first
 * consumer's upgrade cost from MoneyManager.skybucks once and then upgrades every consumer on the
 * airport.
 */
using UnityEngine;
using System.Linq;

public class SkydockInfoWindow : MonoBehaviour {
    void Update() {
        if (AirportClickHandler.selectedAirport != null) {
            transform.Find("Name").GetComponent<UILabel>().text = "Skydock: " + AirportClickHandler.selectedAirport.name;

            var sc = AirportClickHandler.selectedAirport.GetComponent<SkyCity>();
            if (sc != null) {
                transform.Find("Population").gameObject.SetActive(true);
                transform.Find("Population").GetComponent<UILabel>().text = "Pop: " + string.Format("{0:n0}", sc.GetPopulation());

                transform.Find("Tax").gameObject.SetActive(true);
                // Tax is shown as the part above 1, so a taxRate of 1.25 reads 25%.
                transform.Find("Tax").GetComponent<UILabel>().text = "Tax: " + string.Format("{0:n0}%", (sc.taxRate - 1) * 100);
            } else {
                transform.Find("Population").gameObject.SetActive(false);
                transform.Find("Tax").gameObject.SetActive(false);
            }

            var upgrader = AirportClickHandler.selectedAirport.GetComponent<ResourceConsumer>();
            if (upgrader == null) {
                transform.Find("Upgrade Button").gameObject.SetActive(false);
            } else {
                // Treats rate as a period, so a rate of 2 shows 30/min and the label offers 1.5
                // times that, 45/min.
                var currRate = 60 / upgrader.rate;
                var nextRate = currRate * 1.5f;
                var cost = upgrader.UpgradeCost();
                transform.Find("Upgrade Button").gameObject.SetActive(true);
                transform.Find("Upgrade Button").Find("Label").GetComponent<UILabel>().text = "Upgrade from\n" + string.Format("{0:n0}", currRate) + "/min to " + string.Format("{0:n0}", nextRate) + "/min\n$" + string.Format("{0:n0}", cost);
            }

            transform.Find("Cargo").GetComponent<UILabel>().text = "Cargo: " + AirportClickHandler.selectedAirport.GetComponent<ResourceStorage>().ToString();

            var demands = AirportClickHandler.selectedAirport.GetComponent<ResourceStorage>().demands;
            // Sorted highest demand first, so Demand labels read from the front and Supply labels
            // from the back, and with 7 keys Supply0 shows index 6, the lowest.
            var relevantResources = demands.Keys.OrderByDescending(o => demands[o]).ToList();

            // Five label pairs exist, and slots beyond the number of demand keys are hidden.
            for (int i = 0; i < 5; ++i) {
                if (relevantResources.Count > i) {
                    transform.Find("Demand" + i).gameObject.SetActive(true);
                    transform.Find("Supply" + i).gameObject.SetActive(true);

                    transform.Find("Demand" + i).GetComponent<UILabel>().text = relevantResources[i] + ": " + demands[relevantResources[i]].ToString("F");
                    transform.Find("Supply" + i).GetComponent<UILabel>().text = relevantResources[relevantResources.Count - i - 1] + ": " + demands[relevantResources[relevantResources.Count - i - 1]].ToString("F");
                } else {
                    transform.Find("Demand" + i).gameObject.SetActive(false);
                    transform.Find("Supply" + i).gameObject.SetActive(false);
                }
            }
        } else {
            gameObject.SetActive(false);
        }
    }

    public void CloseButton() {
        AirportClickHandler.selectedAirport = null;
        gameObject.SetActive(false);
    }

    public void UpgradeButton() {
        var rcs = AirportClickHandler.selectedAirport.GetComponents<ResourceConsumer>();

        if (rcs == null || rcs.Length == 0) { return; }

        // Only the first consumer's cost is checked and paid, however many consumers are upgraded.
        if (rcs[0].UpgradeCost() > MoneyManager.skybucks) {
            return;
        }

        MoneyManager.skybucks -= rcs[0].UpgradeCost();

        foreach (var rc in rcs) {
            rc.DoUpgrade();
        }
    }
}
