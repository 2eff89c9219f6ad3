/*
 * Switches a Unity scene between a start menu and a Cesium 3D tile view. Start fills the token
 * field from the saved "token" preference. spawnWorld builds the tileset URL from the stored text,
 * or from the test key when devTesting is on. It then swaps panels and cameras, locks the cursor
 * and saves the field text, and backToMenu reverses that swap. Coordinate strings are parsed and
 * held until setNewPosition moves the georeference.
 */
using System.Globalization;
using CesiumForUnity;
using TMPro;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public Cesium3DTileset tileSet;
    private string _currentWrittenURL;

    public bool devTesting;

    public string testKey = "YOUR_API_KEY";

    // MENU
    [Space] public GameObject mainMenuPanel;
    public GameObject gamePlayPanel;
    public GameObject menuCamera;
    public GameObject gameCamera;
    public Button startBtn;
    public TMP_InputField tokenInputField;

    // LOCATION
    public CesiumGeoreference cesiumMain;
    double _longitude, _latitude;

    private bool gameIsStarted = false;


    void Start()
    {
        if (devTesting)
        {
            // In dev mode the key is set only here, and spawnWorld leaves the URL untouched.
            setKey(testKey);
        }

        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("token")))
        {
            tokenInputField.text = PlayerPrefs.GetString("token");
        }

        gamePlayPanel.SetActive(false);
        menuCamera.SetActive(true);
    }

    private void setKey(string key)
    {
        // Each call replaces the whole URL, with the key appended exactly as given after key=.
        tileSet.url = "https://tile.googleapis.com/v1/3dtiles/root.json?key=" + key;
    }

    public void setCurrentWrittenURL(string written)
    {
        _currentWrittenURL = written;
    }

    private void Update()
    {
        // Keys are ignored while the menu shows, so R and M act only during play.
        if (!gameIsStarted) return;
        if (Input.GetKeyDown(KeyCode.R))
        {
            refreshTiles();
        }

        if (Input.GetKeyDown(KeyCode.M))
        {
            backToMenu();
        }
    }

    public void spawnWorld()
    {
        if (!devTesting)
        {
            setKey(_currentWrittenURL);
        }

        tileSet.gameObject.SetActive(true);
        mainMenuPanel.SetActive(false);
        gamePlayPanel.SetActive(true);
        menuCamera.SetActive(false);
        gameCamera.SetActive(true);
        gameIsStarted = true;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        // Saves the input field text rather than _currentWrittenURL, and Start restores it into
        // the field on the next run.
        PlayerPrefs.SetString("token", tokenInputField.text);
    }

    public void backToMenu()
    {
        tileSet.gameObject.SetActive(false);
        mainMenuPanel.SetActive(true);
        gamePlayPanel.SetActive(false);
        gameCamera.SetActive(false);
        menuCamera.SetActive(true);
        gameIsStarted = false;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    public void refreshTiles()
    {
        tileSet.RecreateTileset();
    }

    public void setNewPosition()
    {
        cesiumMain.latitude = _latitude;
        // Height is reset to zero on every move, whatever it was before.
        cesiumMain.height = 0;
        cesiumMain.longitude = _longitude;
    }

    public void setLongitude(string longitude)
    {
        // Commas become dots before invariant parsing, so "12,5" gives 12.5, while "1,234.5"
        // becomes "1.234.5" and throws a FormatException.
        _longitude = double.Parse(longitude.Replace(',', '.'), CultureInfo.InvariantCulture);
    }


    public void setLatitude(string latitude)
    {
        _latitude = double.Parse(latitude.Replace(',', '.'), CultureInfo.InvariantCulture);
    }

    public void checkLength(string text)
    {
        // Only the length is checked: ten or more characters enables the start button.
        if (text.Length >= 10)
        {
            startBtn.interactable = true;
        }
        else
        {
            startBtn.interactable = false;
        }
    }
}
