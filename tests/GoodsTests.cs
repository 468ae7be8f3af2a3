/*
 * xUnit tests that start each game with Play.NewGame and drive it with host commands, such as a
 * click ("Farm OnMouseDown"), a wait or a window button's message. They check the screen text from
 * Play.Look or fields of the game's components. Together they cover the info windows, industry
 * upgrades and output, connections, city food and housing, taxes, income and the one-time victory
 * dialog.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GoodsTests {
    [Fact]
    public void ClickingASkydockShowsItsInfoWindow() {
        Play.NewGame();
        Play.Do("Farm OnMouseDown");
        Play.Do("wait 12");
        string look = Play.Look();
        Assert.Contains("Windows/Skydock Info Window/Name: Skydock: Farm", look);
        // The farm gives Food, so its demand for Food is -1.
        Assert.Contains("Supply0: Food: -1.00", look);
        // The farm makes Food in the build frame, then at 5 and 10 seconds: three by 12.02
        // seconds.
        Assert.Contains("Cargo: Cargo: Food: 3", look);
        // Rate 5 means 60 / 5 = 12 a minute, 18 once divided by 1.5, and the cost is 1000 × 12 =
        // $12,000.
        Assert.Contains("Upgrade Button/Label: Upgrade from / 12/min to 18/min / $12,000", look);
        Assert.DoesNotContain("Population", look);

        Play.Do("Skyville OnMouseDown");
        look = Play.Look();
        Assert.Matches("Population: Pop: [0-9],[0-9]{3}", look);
        Assert.Contains("Tax: Tax: 1%", look);
        Assert.Contains("Demand4: ", look);
        Assert.DoesNotContain("Upgrade", look);

        Play.Do("Skydock Info Window CloseButton");
        Assert.DoesNotContain("Skydock Info Window", Play.Look());
    }

    [Fact]
    public void UpgradingAnIndustryPaysItsPriceAndMakesIt1Point5TimesFaster() {
        Play.NewGame();
        Play.Do("Farm OnMouseDown");
        Play.Do("Skydock Info Window UpgradeButton");
        // 20,000 - 12,000 = 8,000; the rest of the range allows for tax paid during the frames.
        Assert.InRange(MoneyManager.skybucks, 8000, 8010);
        Assert.Equal(5 / 1.5f, Play.Get<ResourceConsumer>("Farm").rate);
    }

    [Fact]
    public void UpgradingWithTooLittleMoneyChangesNothing() {
        Play.NewGame();
        // Less than the $12,000 the farm's upgrade costs.
        MoneyManager.skybucks = 11000;
        Play.Do("Farm OnMouseDown");
        Play.Do("Skydock Info Window UpgradeButton");
        Assert.InRange(MoneyManager.skybucks, 11000, 11010);
        Assert.Equal(5, Play.Get<ResourceConsumer>("Farm").rate);
    }

    [Fact]
    public void IndustriesTurnOneInputIntoOneOutputEveryRateSeconds() {
        Play.NewGame();
        // Turned off so that only the mill itself uses its ore.
        GameObject.Find("Ore Connection").SetActive(false);
        ResourceStorage mill = Play.Get<ResourceStorage>("Steel Mill");
        mill.ChangeResource("Ore", 2.5f);
        Play.Do("wait 7");
        // The first frame turns 2.5 Ore into 1.5 and makes Steel, and 6 seconds later 0.5 Ore and
        // 2 Steel are left; under 1 Ore, nothing more is made.
        Assert.Equal(0.5f, mill.GetResource("Ore"));
        Assert.Equal(2, mill.GetResource("Steel"));

        Play.Do("wait 7");
        Assert.Equal(2, mill.GetResource("Steel"));
        // Farm Food made at 0, 5 and 10 seconds.
        Assert.Equal(3, Play.Get<ResourceStorage>("Farm").GetResource("Food"));
    }

    [Fact]
    public void AConnectionMovesOneUnitEveryRateSeconds() {
        Play.NewGame();
        ResourceStorage mine = Play.Get<ResourceStorage>("Mine"), mill = Play.Get<ResourceStorage>("Steel Mill");
        mine.ChangeResource("Ore", 4);
        Play.Do("wait 2.5");
        // The mine already held 1 Ore from the build frame, so 5 in all; 3 leave in 2.5 seconds,
        // and all of them reach the mill as ore or steel.
        Assert.Equal(2, mine.GetResource("Ore"));
        Assert.Equal(3, mill.GetResource("Ore") + mill.GetResource("Steel"));
    }

    [Fact]
    public void CitiesEatFoodAndLoseAHouseShipWithout() {
        Play.NewGame();
        SkyCity city = Play.Get<SkyCity>("Skyville");
        ResourceStorage storage = Play.Get<ResourceStorage>("Skyville");
        Play.Do("wait 9");
        Assert.Equal(9.7f, storage.GetResource("Food"), 1);

        storage.ChangeResource("Food", -storage.GetResource("Food"));
        Play.Do("wait 5.1");
        Assert.Contains("Title: Lost a house!", Play.Look());
        // One of the three houses each city starts with is gone.
        Assert.Equal(2, city.flockers.Count);
    }

    [Fact]
    public void SteelAndPlanksBuildAHouseShipThatGrowsThePopulation() {
        Play.NewGame();
        SkyCity city = Play.Get<SkyCity>("Skyville");
        ResourceStorage storage = Play.Get<ResourceStorage>("Skyville");
        int population = city.GetPopulation();
        storage.ChangeResource("Steel", 5);
        storage.ChangeResource("Planks", 5);
        Play.Do("wait 10.1");
        Assert.Contains("Title: New Housing!", Play.Look());
        Assert.Equal(0, storage.GetResource("Steel") + storage.GetResource("Planks"));
        // The three houses plus the new one.
        Assert.Equal(4, city.flockers.Count);
        Assert.InRange(city.GetPopulation() / (float)population, 1.49f, 1.51f);
    }

    [Fact]
    public void LuxuryGoodsRaiseTheTaxWhichDecays() {
        Play.NewGame();
        SkyCity city = Play.Get<SkyCity>("Skyville");
        ResourceStorage storage = Play.Get<ResourceStorage>("Skyville");
        storage.ChangeResource("Fancy Hats", 1);
        Play.Do("wait 1");
        Assert.Contains("Title: Tax Increase!", Play.Look());
        Assert.Equal(0, storage.GetResource("Fancy Hats"));
        Assert.Equal(1 + Mathf.Log(2) / 10, city.taxRate, 4);

        Play.Do("DialogBox OnOk");
        Play.Do("wait 30");
        Assert.Equal(1.01f, city.taxRate, 4);
    }

    [Fact]
    public void CitiesPayTaxesIntoTheMoneyTheLabelShows() {
        Play.NewGame();
        var cities = new[] { "Skyville", "Cloudburg" }.Select(Play.Get<SkyCity>).ToList();
        // Follows MoneyManager's rule for 10 seconds; ±1 allows for float drift and for the label
        // rounding to whole dollars.
        float expected = MoneyManager.skybucks + 10 * cities.Sum(city => city.GetPopulation() * (city.taxRate - 1));
        Play.Do("wait 10");
        Assert.InRange(MoneyManager.skybucks, expected - 1, expected + 1);
        Assert.InRange(Play.Number(Play.Look(), "Money: "), MoneyManager.skybucks - 1, MoneyManager.skybucks + 1);
    }

    [Fact]
    public void AMillionPeopleShowVictoryOnce() {
        Play.NewGame();
        SkyCity city = Play.Get<SkyCity>("Skyville");
        GameObject houseShip = GameObject.Find("House Ship");
        for (int i = 0; i < 15; i++) {
            ((GameObject)Object.Instantiate(houseShip, city.transform.position, Quaternion.identity)).GetComponent<AirportFlocker>().airport = city;
        }
        Play.Do("wait 0.1");
        Assert.Contains("Title: Victory!", Play.Look());

        Play.Do("DialogBox OnOk");
        Play.Do("wait 1");
        // MoneyManager asks for the dialog every frame, but after OK it stays closed.
        Assert.DoesNotContain("Victory!", Play.Look());
    }
}
