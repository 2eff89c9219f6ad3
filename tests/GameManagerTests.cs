/*
 * xUnit makes a new instance per test, so each test gets a fresh manager from Host.Scene and sends
 * Start and Update itself. Input, Cursor and PlayerPrefs are static or file-backed and are not
 * reset between tests.
 */
using UnityEngine;
using Xunit;

public class GameManagerTests
{
    GameManager manager = Host.Scene();

    void Press(KeyCode key)
    {
        Input.keyPressedThisFrame = key;
        manager.SendMessage("Update");
    }

    [Fact]
    public void MenuStart()
    {
        // Saved before Start so that Start can load it into the field.
        PlayerPrefs.SetString("token", "SAVEDKEY12");
        manager.SendMessage("Start");
        Assert.Equal("SAVEDKEY12", manager.tokenInputField.text);
        Assert.False(manager.gamePlayPanel.activeSelf);
    }

    [Fact]
    public void KeyCheck()
    {
        manager.checkLength("123456789");
        Assert.False(manager.startBtn.interactable);
        manager.checkLength("1234567890");
        Assert.True(manager.startBtn.interactable);
    }

    [Fact]
    public void Fly()
    {
        manager.tokenInputField.text = "TYPEDKEY12";
        manager.setCurrentWrittenURL("TYPEDKEY12");
        manager.spawnWorld();
        Assert.Equal("https://tile.googleapis.com/v1/3dtiles/root.json?key=TYPEDKEY12", manager.tileSet.url);
        Assert.True(manager.tileSet.gameObject.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal("TYPEDKEY12", PlayerPrefs.GetString("token"));
        manager.devTesting = true;
        manager.SendMessage("Start");
        // With devTesting set before Start, the URL ends in the placeholder key, not the typed
        // one.
        manager.spawnWorld();
        Assert.EndsWith("key=YOUR_API_KEY", manager.tileSet.url);
    }

    [Fact]
    public void RefreshAndBack()
    {
        manager.spawnWorld();
        Press(KeyCode.R);
        Assert.Equal(1, manager.tileSet.rebuilds);
        Press(KeyCode.M);
        Assert.True(manager.mainMenuPanel.activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // After M the menu is back and R no longer rebuilds, so the count stays 1.
        Press(KeyCode.R);
        Assert.Equal(1, manager.tileSet.rebuilds);
    }

    [Fact]
    public void Relocate()
    {
        // German culture uses a decimal comma, yet '48.5' and '2,5' both give the expected values.
        System.Globalization.CultureInfo.CurrentCulture = new("de-DE");
        manager.setLatitude("48.5");
        manager.setLongitude("2,5");
        manager.setNewPosition();
        Assert.Equal(48.5, manager.cesiumMain.latitude);
        // An empty value throws and leaves the longitude at 2.5 for the next setNewPosition.
        Assert.Throws<System.FormatException>(() => manager.setLongitude(""));
        manager.setNewPosition();
        Assert.Equal(2.5, manager.cesiumMain.longitude);
    }
}
