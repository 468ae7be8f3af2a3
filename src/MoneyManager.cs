using UnityEngine;

public class MoneyManager : MonoBehaviour {
    public static float skybucks = 20000;

    public SkyCity[] cities;

    void Update() {
        int population = 0;
        foreach (SkyCity city in cities) {
            // Each city pays population x (taxRate - 1) a second.
            skybucks += city.GetPopulation() * (city.taxRate - 1) * Time.deltaTime;
            population += city.GetPopulation();
        }

        GetComponent<UILabel>().text = "$" + string.Format("{0:n0}", skybucks);

        // Asked every frame, as another dialog may be open; the one-shot shows it only once.
        if (population >= 1000000) {
            DialogBox.ShowScript("Victory!", true);
        }
    }
}
