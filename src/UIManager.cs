using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens and closes the windows by name. A window is built from its layout and its object is named
/// after it, so callers can GameObject.Find it. The manager lives across scene loads, as the
/// windows do.
/// </summary>
public class UIManager : Obj_Singleton<UIManager>
{
    public const string MESSAGE_WINDOW = "ui_message";

    private readonly Dictionary<string, GameObject> windows = new Dictionary<string, GameObject>();

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// An open window is returned as it is; a closed one is shown again, or built from its layout.
    /// Windows outlive scene loads, as their manager does, so a message shown before one stays.
    /// </summary>
    public GameObject openWindow(string name)
    {
        GameObject window;
        if (!windows.TryGetValue(name, out window) || window == null)
        {
            window = Layouts.Build(name);
            if (window == null)
            {
                Utility.ShowErrorLog("No layout for window " + name);
                return null;
            }
            windows[name] = window;
            DontDestroyOnLoad(window);
        }
        window.SetActive(true);
        return window;
    }

    public bool isWindowOpen(string name)
    {
        GameObject window;
        return windows.TryGetValue(name, out window) && window != null && window.activeSelf;
    }

    /// <summary>
    /// Hides the window, or destroys it when immediately is set, so that a window opened right
    /// after under the same name is a new one.
    /// </summary>
    public void closeWindow(string name, bool immediately = false)
    {
        GameObject window;
        if (!windows.TryGetValue(name, out window))
        {
            return;
        }
        if (immediately)
        {
            windows.Remove(name);
            if (window != null)
            {
                DestroyImmediate(window);
            }
        }
        else if (window != null)
        {
            window.SetActive(false);
        }
    }

    public void ShowMessage(string message)
    {
        openWindow(MESSAGE_WINDOW).GetComponentInChildren<Text>().text = message;
    }

    public void ShowWarning(string message)
    {
        ShowMessage(message);
    }
}
