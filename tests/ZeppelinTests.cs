/*
 * Checks buying, flying, trading, upgrading and selling zeppelins. Buy opens the New Zeppelin
 * window, clicks each stop into the route queue in order, reads the price and the name from the
 * window before buying, then finds the new zeppelin's ResourceStorage by that name. NewGame resets
 * the statics these tests depend on: 20000 skybucks and a shared speed of 40.
 */
using UnityEngine;
using Xunit;

public class ZeppelinTests {
    static ResourceStorage Buy(out float price, params string[] stops) {
        Play.Do("New Zeppelin Button OnClick");
        foreach (string stop in stops) {
            Play.Do(stop + " OnMouseDown");
        }
        price = Play.Number(Play.Look(), "Buy for: / ");
        // The name must be read before buying, since the zeppelin is found by it afterwards.
        string name = Play.Get<UIInput>("Zeppelin Name").value;
        Play.Do("New Zeppelin Window BuyButton");
        return Play.Get<ResourceStorage>(name);
    }

    [Fact]
    public void NewZeppelinQueuesClickedSkydocksAndBuysOnThatRoute() {
        Play.NewGame();
        Play.Do("New Zeppelin Button OnClick");
        string look = Play.Look();
        // The suggested name is "HMS " followed by a capital letter.
        Assert.Matches("Zeppelin Name: HMS [A-Z]", look);
        Assert.Contains("City1: Click a building to add to the queue!", look);

        Play.Do("Farm OnMouseDown");
        Play.Do("Skyville OnMouseDown");
        look = Play.Look();
        Assert.Contains("City1: Route: Farm -> Skyville", look);
        // While the window is open, clicking a skydock adds it to the queue instead of opening its
        // info window.
        Assert.DoesNotContain("Skydock Info Window", look);
        float price = Play.Number(look, "Buy for: / "), money = MoneyManager.skybucks;
        string name = Play.Get<UIInput>("Zeppelin Name").value;
        Play.Do("New Zeppelin Window BuyButton");
        // The money may fall by up to 5 less than the price.
        Assert.InRange(money - MoneyManager.skybucks, price - 5, price);
        Assert.Equal("Farm -> Skyville", Play.Get<Route>(name).ToString());
        // A new zeppelin starts at its first stop.
        Assert.InRange((GameObject.Find(name).transform.position - GameObject.Find("Farm").transform.position).magnitude, 0, 1);
        Assert.DoesNotContain("New Zeppelin Window", Play.Look());

        Play.Do("New Zeppelin Button OnClick");
        // Each further zeppelin costs 5000 more.
        Assert.Equal(price + 5000, Play.Number(Play.Look(), "Buy for: / "));
    }

    [Fact]
    public void BuyingNeedsAStopAndTheMoneyAndCancellingHandsClicksBack() {
        Play.NewGame();
        Play.Do("New Zeppelin Button OnClick");
        // Buying with an empty queue does nothing; after Farm is queued, 100 skybucks is below the
        // price, so still no Route exists and the window stays.
        Play.Do("New Zeppelin Window BuyButton");
        Play.Do("Farm OnMouseDown");
        MoneyManager.skybucks = 100;
        Play.Do("New Zeppelin Window BuyButton");
        Assert.Null(Object.FindObjectOfType<Route>());
        Assert.Contains("New Zeppelin Window", Play.Look());

        Play.Do("New Zeppelin Window CancelButton");
        Assert.DoesNotContain("New Zeppelin Window", Play.Look());
        // After cancelling, a skydock click opens its info window again.
        Play.Do("Farm OnMouseDown");
        Assert.Contains("Skydock: Farm", Play.Look());
    }

    [Fact]
    public void ZeppelinsFlyAtTheSharedSpeedAndCarrySuppliesToWhereTheyAreDemanded() {
        Play.NewGame();
        ResourceStorage skyville = Play.Get<ResourceStorage>("Skyville");
        Play.Get<ResourceStorage>("Farm").ChangeResource("Food", 9);
        float price;
        ResourceStorage zeppelin = Buy(out price, "Farm", "Skyville");
        // The zeppelin loads 10 Food at Farm when it is bought.
        Assert.Equal(10, zeppelin.GetResource("Food"));

        float food = skyville.GetResource("Food");
        Play.Do("wait 1");
        // After one second it is 40 to 41 units from Farm, matching the speed of 40.
        Assert.InRange((zeppelin.transform.position - GameObject.Find("Farm").transform.position).magnitude, 40, 41);
        Play.Do("wait 5");
        Assert.Equal(0, zeppelin.GetResource("Food"));
        // By six seconds it has unloaded at Skyville, which gains between 9.7 and 10.
        Assert.InRange(skyville.GetResource("Food"), food + 9.7f, food + 10);
        Play.Do("wait 6");
        // At twelve seconds it is back loading Food.
        Assert.True(zeppelin.GetResource("Food") > 0);
    }

    [Fact]
    public void AStopTakesOnlyTheGoodsItDemands() {
        Play.NewGame();
        // With the ore connection off, ore can only move by zeppelin.
        GameObject.Find("Ore Connection").SetActive(false);
        Play.Get<ResourceStorage>("Mine").ChangeResource("Ore", 2);
        float price;
        ResourceStorage zeppelin = Buy(out price, "Mine", "Skyville");
        Play.Do("wait 7");
        Assert.Equal(3, zeppelin.GetResource("Ore"));
        // Skyville does not demand ore, so the 3 Ore stay on board.
        Assert.Equal(0, Play.Get<ResourceStorage>("Skyville").GetResource("Ore"));
    }

    [Fact]
    public void ZeppelinWindowShowsItAndSellsItOrSpeedsUpAllZeppelins() {
        Play.NewGame();
        float price;
        ResourceStorage zeppelin = Buy(out price, "Farm", "Skyville");
        string name = zeppelin.name;
        Play.Do(name + " OnMouseDown");
        string look = Play.Look();
        Assert.Contains("Zeppelin Info Window/Name: " + name, look);
        Assert.Contains("Route: Route: Farm -> Skyville", look);
        Assert.Contains("Cargo: Cargo: Food: 1", look);
        // A zeppelin sells for half its price.
        Assert.Equal(price / 2, Play.Number(look, "Sell for: / "));
        Assert.Contains("Upgrade ALL Zeppelin Speeds: / 20000", look);

        MoneyManager.skybucks = 100;
        // With only 100 skybucks the 20000 upgrade does nothing.
        Play.Do("Zeppelin Info Window UpgradeZeppelins");
        Assert.Equal(40, SeeksPosition.speed);
        MoneyManager.skybucks = 50000;
        Play.Do("Zeppelin Info Window UpgradeZeppelins");
        Assert.InRange(MoneyManager.skybucks, 30000, 30010);
        Vector3 position = zeppelin.transform.position;
        Play.Do("wait 1");
        // After the upgrade every zeppelin flies 50 units a second.
        Assert.Equal(50, (zeppelin.transform.position - position).magnitude, 1);

        Play.Do("Zeppelin Info Window CloseButton");
        Assert.DoesNotContain("Zeppelin Info Window", Play.Look());
        Play.Do(name + " OnMouseDown");
        float money = MoneyManager.skybucks;
        Play.Do("Zeppelin Info Window SellButton");
        // Selling pays back half the price, removes the zeppelin and closes the window.
        Assert.InRange(MoneyManager.skybucks, money + price / 2, money + price / 2 + 5);
        Assert.Null(GameObject.Find(name));
        Assert.DoesNotContain("Zeppelin Info Window", Play.Look());
    }
}
