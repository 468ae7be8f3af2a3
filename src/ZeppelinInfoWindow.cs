/*
 * Shows the zeppelin held in the static ZeppelinClickHandler.selectedZeppelin and runs its close,
 * sell and speed-upgrade buttons. Update rewrites the labels each frame and deactivates the window
 * once the selection is null, so clearing it anywhere, as selling does, closes the window.
 */
using UnityEngine;

public class ZeppelinInfoWindow : MonoBehaviour {
	void Update () {
		if (ZeppelinClickHandler.selectedZeppelin != null) {
			Transform zepp = ZeppelinClickHandler.selectedZeppelin.transform;

			transform.Find("Name").GetComponent<UILabel>().text = zepp.name;
			transform.Find("Route").GetComponent<UILabel>().text = "Route: " + zepp.GetComponent<Route>().ToString();
			transform.Find("Cargo").GetComponent<UILabel>().text = "Cargo: " + zepp.GetComponent<ResourceStorage>().ToString();

			Transform sellButton = transform.Find("Sell Button");
			sellButton.Find("Label").GetComponent<UILabel>().text = "Sell for:\n" + NewZeppelinWindow.SellZeppAmt();

			transform.Find("Upgrade Button").Find("Label").GetComponent<UILabel>().text =
				"Upgrade ALL Zeppelin Speeds:\n" + ZeppSpeedUpgradeCost();

		} else {
            gameObject.SetActive(false);
		}
	}

	public void CloseButton() {
        ZeppelinClickHandler.selectedZeppelin = null;
        gameObject.SetActive(false);
	}

	public void SellButton() {
		if (ZeppelinClickHandler.selectedZeppelin != null) {
			NewZeppelinWindow.SellZepp(ZeppelinClickHandler.selectedZeppelin.gameObject);
			ZeppelinClickHandler.selectedZeppelin = null;
		}
	}

	public int ZeppSpeedUpgradeCost() {
		// Cost doubles for every 40 units of speed: at speed 40 it is floor(10000 * 2) = 20000.
		return Mathf.FloorToInt(10000f * Mathf.Pow(2f,SeeksPosition.speed/40f));
	}

	public void UpgradeZeppelins() {
		if (MoneyManager.skybucks >= ZeppSpeedUpgradeCost()) {
			MoneyManager.skybucks -= ZeppSpeedUpgradeCost();
			// Speed is a shared static, so every zeppelin speeds up; 40 becomes 50, raising the
			// next cost to 23784.
			SeeksPosition.speed *= 1.25f;
		}
	}
}
