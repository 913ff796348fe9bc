using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the Unity prefabs of the windows hold: each window's objects, its view's wired fields, its
/// templates and the button wiring that the scripts leave to the prefab. A window is built inactive,
/// so its scripts wake up when UIManager shows it. Art is blank.
/// </summary>
public partial class Layouts
{
    private static readonly Dictionary<string, Func<GameObject>> windows = new Dictionary<string, Func<GameObject>>
    {
        { "ui_wifi", () => Window("ui_wifi") },
        { "ui_MiniGame_XoSo", () => Window("ui_MiniGame_XoSo") },
        { UIManager.MESSAGE_WINDOW, MessageWindow },
        { "ui_MiniGame_TaiXiu", TaiXiuWindow },
        { "ui_history_taixiu", TaiXiuHistory },
        { "ui_MiniGame_MiniPoker", MiniPokerWindow },
        { "ui_history_minipoker", () => HistoryPopup<LSMiniPokerView>("ui_history_minipoker") },
        { "ui_top_minipoker", () => TopPopup<BXHMiniPokerView>("ui_top_minipoker") },
        { "ui_MiniGame_TayDuKy", TayDuKyWindow },
        { "ui_MiniGame_TamQuoc", TamQuocWindow },
        { "ui_top_slot", () => TopPopup<BXHSlotView>("ui_top_slot") },
        { "ui_history_slot", () => HistoryPopup<LSSlotView>("ui_history_slot") },
        { "ui_MiniGame_VongQuay", VongQuayWindow },
    };

    public static GameObject Build(string name)
    {
        Func<GameObject> build;
        return windows.TryGetValue(name, out build) ? build() : null;
    }

    /// <summary>
    /// An inactive root named after the window.
    /// </summary>
    static GameObject Window(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        return root;
    }

    static GameObject Node(string name, GameObject parent)
    {
        GameObject node = new GameObject(name);
        node.transform.SetParent(parent.transform, false);
        return node;
    }

    static T Node<T>(string name, GameObject parent) where T : Component
    {
        return Node(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// A button with its label as a child Text.
    /// </summary>
    static Button ButtonNode(string name, GameObject parent, string label)
    {
        Button button = Node<Button>(name, parent);
        Node<Text>("Text", button.gameObject).text = label;
        return button;
    }

    /// <summary>
    /// A row template with count texts and the shade that alternate rows hide. Like a prefab it is
    /// active, so its copies are, but it sits in a hidden holder.
    /// </summary>
    static BXHItem Row(GameObject parent, int count)
    {
        GameObject templates = Node("templates", parent);
        templates.SetActive(false);
        BXHItem row = Node<BXHItem>("Row", templates);
        row.bg_transparent = Node("bg_transparent", row.gameObject);
        row.lstText = new Text[count];
        for (int i = 0; i < count; i++)
        {
            row.lstText[i] = Node<Text>("Text" + i, row.gameObject);
        }
        return row;
    }

    /// <summary>
    /// An inactive page-button template; each copy shows its own page when clicked.
    /// </summary>
    static Button PageButton(GameObject parent, Action<Button> show)
    {
        Button button = ButtonNode("btnPage", parent, "1");
        button.gameObject.SetActive(false);
        button.onClick.AddListener(() => show(button));
        return button;
    }

    static GameObject MessageWindow()
    {
        GameObject root = Window(UIManager.MESSAGE_WINDOW);
        Node<Text>("Text", root);
        ButtonNode("btnClose", root, "OK").onClick.AddListener(() => UIManager.Instance.closeWindow(UIManager.MESSAGE_WINDOW, true));
        return root;
    }
}
