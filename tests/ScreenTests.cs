/*
 * Checks whole-screen behaviour of a freshly built game: the introduction dialog, the ships
 * circling Skyville, camera controls, the music playlist and the moving scenery. Each test starts
 * with Play.NewGame, drives the game through text commands such as "wait", "axis" and "mouse", and
 * reads results either from the printed scene in Play.Look or straight from the found objects'
 * components.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests {
    [Fact]
    public void IntroductionPagesThroughPausesTheGameAndReopensWithHelp() {
        // The introduction is left open here so its pages can be checked.
        Play.NewGame(closeIntro: false);
        string look = Play.Look();
        Assert.Contains("DialogBox/Window/Title: Introduction", look);
        Assert.Contains("DialogBox/Window/Content: Ah, hullo", look);
        Assert.Contains("DialogBox/Window/Next/Label: Next", look);
        // The first page has no Back button.
        Assert.DoesNotContain("Back", look);
        // An open dialog pauses the game by setting the time scale to 0.
        Assert.Equal(0, Time.timeScale);

        Play.Do("DialogBox OnNext", 2);
        // Two pages forward and one back lands on the second page.
        Play.Do("DialogBox OnBack");
        Assert.Contains("Content: As traders", Play.Look());

        // Six more pages from the second reach the last one, which has no Next button.
        Play.Do("DialogBox OnNext", 6);
        look = Play.Look();
        Assert.Contains("Content: TL;DR", look);
        Assert.DoesNotContain("Next", look);
        Play.Do("DialogBox OnOk");
        Assert.DoesNotContain("DialogBox", Play.Look());
        Assert.Equal(1, Time.timeScale);

        // Help reopens the introduction at its first page and pauses again.
        Play.Do("DialogBox OnHelp");
        Assert.Contains("Content: Ah, hullo", Play.Look());
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void HouseShipsCircleTheirCityApartFromEachOther() {
        Play.NewGame();
        Play.Do("wait 30");
        Vector3 city = GameObject.Find("Skyville").transform.position;
        var houses = new[] { 1, 2, 3 }.Select(i => GameObject.Find("Skyville House " + i).transform.position).ToList();
        foreach (Vector3 house in houses) {
            // Thirty seconds lets each ship settle on its circle, 45 to 55 units from the city.
            Assert.InRange((house - city).magnitude, 45, 55);
            // Ships are told apart by their x coordinate, so a ship is not compared with itself.
            Assert.All(houses.Where(other => other.x != house.x), other => Assert.True((other - house).magnitude > 40));
        }
    }

    [Fact]
    public void CameraPansWithKeysAndDragsAndZoomsWithTheWheel() {
        Play.NewGame();
        Transform camera = GameObject.Find("Main Camera").transform;
        Play.Do("axis Horizontal 1");
        Play.Do("wait 1");
        Play.Do("axis Horizontal 0");
        Assert.Equal(750, camera.position.x, 0);

        Play.Do("mouse 1 400 300");
        Play.Do("wait 0.1");
        Play.Do("mouse 1 500 300");
        Play.Do("wait 0.1");
        Play.Do("mouse up");
        // Dragging the mouse right moves the camera back left of 750.
        Assert.InRange(camera.position.x, 600, 740);

        float height = camera.position.y;
        Play.Do("axis Mouse ScrollWheel 0.1");
        Play.Do("wait 0.02");
        // A positive wheel value lowers the camera.
        Assert.True(camera.position.y < height);
    }

    [Fact]
    public void MusicPlaysTheNextSongWrappingAroundAndTheButtonMutes() {
        Play.NewGame();
        AudioSource music = Play.Get<AudioSource>("Music");
        Assert.Equal("Song 1", music.clip.name);
        Play.Do("wait 61");
        Assert.Equal("Song 2", music.clip.name);
        // At 231 seconds in all, the playlist has wrapped back to the first song.
        Play.Do("wait 170");
        Assert.Equal("Song 1", music.clip.name);

        Play.Do("Music ToggleSound");
        Assert.Equal(0, music.volume);
        Play.Do("Music ToggleSound");
        Assert.Equal(0.1f, music.volume);
    }

    [Fact]
    public void LightningFlashesAndTheSceneryMoves() {
        Play.NewGame();
        Transform[] bolts = Play.Get<Lightning>("Lightning").bolts;
        bool flashed = false;
        // 250 steps of 0.02 seconds make five seconds, sampling the bolts every step.
        for (int frame = 0; frame < 250; frame++) {
            Play.Do("wait 0.02");
            flashed |= bolts.Any(bolt => bolt.gameObject.activeSelf);
        }
        Assert.True(flashed);
        Assert.InRange(GameObject.Find("Rotor").transform.rotation.eulerAngles.z, 175, 185);
        Assert.InRange(GameObject.Find("Spotlight").transform.rotation.eulerAngles.y, 38, 42);
        Assert.InRange(Play.Get<Renderer>("Clouds").material.mainTextureOffset.x, 0.045f, 0.055f);
    }
}
