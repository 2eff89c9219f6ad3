// The engine's part: builds the scene, calls Start, then runs a frame per input line.
using System;
using UnityEngine;

public static class Host
{
    public static GameManager Scene()
    {
        var manager = new GameManager
        {
            tileSet = new(), mainMenuPanel = new(), gamePlayPanel = new(), menuCamera = new(), gameCamera = new(),
            startBtn = new(), tokenInputField = new(), cesiumMain = new()
        };
        manager.tileSet.gameObject.SetActive(false);
        manager.gameCamera.SetActive(false);
        return manager;
    }

    public static void Main(string[] args)
    {
        var manager = Scene();
        // Acts as typing into the token field: sets its text, then runs checkLength and
        // setCurrentWrittenURL with the same value.
        void TypeKey(string text)
        {
            manager.tokenInputField.text = text;
            manager.checkLength(text);
            manager.setCurrentWrittenURL(text);
        }
        // Any argument turns on devTesting and the first becomes testKey, both set before Start is
        // sent.
        manager.devTesting = args.Length > 0;
        if (manager.devTesting) manager.testKey = args[0];
        manager.SendMessage("Start");
        // Passes the text Start left in the field, such as a saved token, through the same
        // handlers.
        TypeKey(manager.tokenInputField.text);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // 'lat 48.5' gives command 'lat' and value '48.5'; a line without a space gives an
            // empty value.
            var command = line.Split(' ')[0];
            var value = line[command.Length..].Trim();
            // Other commands clear the key to null, so a press lasts only this line's Update.
            Input.keyPressedThisFrame = command == "key" ? Enum.Parse<KeyCode>(value) : null;
            try
            {
                if (command == "type") TypeKey(value);
                // Start is ignored while the button is not interactable.
                if (command == "start" && manager.startBtn.interactable) manager.spawnWorld();
                if (command == "lat") manager.setLatitude(value);
                if (command == "lon") manager.setLongitude(value);
                if (command == "go") manager.setNewPosition();
            }
            catch (FormatException e)
            {
                // A bad number is printed and the loop goes on, still running Update and the
                // status line.
                Console.WriteLine(e.Message);
            }
            manager.SendMessage("Update");
            Console.WriteLine($"menu {manager.mainMenuPanel.activeSelf} start {manager.startBtn.interactable} url {manager.tileSet.url} " +
                $"rebuilds {manager.tileSet.rebuilds} cursor {Cursor.lockState} origin {manager.cesiumMain.latitude} {manager.cesiumMain.longitude}");
        }
    }
}
