/*
 * Handles buying a zeppelin. Each city click adds a stop to a route queue, and the window shows
 * that route and the current price. Buying takes the money, clones the prefab at the first stop,
 * names it from the input and gives it the route. The window then closes. The owned count and last
 * price are static, so all windows share them, and selling refunds half the last price paid.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewZeppelinWindow : MonoBehaviour {
    public GameObject zeppelinPrefab;

    static int zeppelinsOwned;
    static int lastPrice;

    List<GameObject> queue = new List<GameObject>();

    /// <summary>
    /// Each zeppelin owned adds 5,000: with two owned, the next costs 15,000.
    /// </summary>
    int Price() {
        return 5000 * (zeppelinsOwned + 1);
    }

    public void CityClicked(GameObject city) {
        queue.Add(city);
        UpdateTexts();
    }

    public void UpdateTexts() {
        if (queue.Count > 0) {
            transform.Find("City1").GetComponent<UILabel>().text = "Route: " + string.Join(" -> ", queue.ConvertAll(stop => stop.name));
        }
        transform.Find("Buy Button").Find("Label").GetComponent<UILabel>().text = "Buy for:\n$" + string.Format("{0:n0}", Price());
    }

    public void BuyButton() {
        if (queue.Count == 0 || MoneyManager.skybucks < Price()) {
            return;
        }

        MoneyManager.skybucks -= Price();
        // Read before the count goes up, so lastPrice equals the amount just taken.
        lastPrice = Price();
        zeppelinsOwned++;

        GameObject zeppelin = Instantiate(zeppelinPrefab, queue[0].transform.position, Quaternion.identity) as GameObject;
        zeppelin.name = transform.Find("Zeppelin Name").GetComponent<UIInput>().value;
        // The clone's Route keeps this very list; CancelButton then gives the window a new list
        // instead of clearing this one, so the zeppelin's stops survive.
        zeppelin.GetComponent<Route>().stops = queue;

        CancelButton();
    }

    public void CancelButton() {
        queue = new List<GameObject>();
        // Building clicks open the info windows again.
        AirportClickHandler.clickAction = null;
        gameObject.SetActive(false);
    }

    public static int SellZeppAmt() {
        return lastPrice / 2;
    }

    public static void SellZepp(GameObject zeppelin) {
        MoneyManager.skybucks += SellZeppAmt();
        zeppelinsOwned--;
        Destroy(zeppelin);
    }
}
