// Stand-in for Unity, its UI and TextMeshPro.
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class SpaceAttribute : System.Attribute { }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;
        public void SetActive(bool value) => activeSelf = value;
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; } = new();

        /// <summary>
        /// Finds only non-public instance methods, whereas Unity's SendMessage also calls public
        /// ones.
        /// </summary>
        public void SendMessage(string methodName) => GetType()
            .GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
    }

    public enum KeyCode { M, R }

    public static class Input
    {
        public static KeyCode? keyPressedThisFrame;
        /// <summary>
        /// Stays true until keyPressedThisFrame changes, whereas Unity's GetKeyDown is true only in
        /// the frame of the press.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => keyPressedThisFrame == key;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible;
        public static CursorLockMode lockState;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Keys are files named 'PlayerPrefs.' plus the key in the working directory, not Unity's
        /// store, so values outlast the process and are shared by tests run there; a missing key
        /// gives an empty string, as in Unity.
        /// </summary>
        public static string GetString(string key) => File.Exists("PlayerPrefs." + key) ? File.ReadAllText("PlayerPrefs." + key) : "";
        public static void SetString(string key, string value) => File.WriteAllText("PlayerPrefs." + key, value);
    }
}

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.UI { public class Button { public bool interactable = true; } }

namespace TMPro { public class TMP_InputField { public string text = ""; } }
