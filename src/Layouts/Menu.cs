/*
 * Builds the mini-game menu from bare GameObjects: a MiniGameView whose list node holds one
 * MiniGameItem template with a Button, a RawImage, a name text and hidden imgFree and imgTime
 * badges.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Layouts
{
    /// <summary>
    /// The hall's mini-game menu, built inactive: the hall places it and activates it.
    /// </summary>
    public static GameObject MiniGameMenu()
    {
        GameObject root = Window("MiniGameMenu");
        MiniGameView view = root.AddComponent<MiniGameView>();
        view.objListGame = Node("listMiniGame", root);

        MiniGameItem item = Node<MiniGameItem>("MiniGameItem", view.objListGame);
        item.gameObject.AddComponent<Button>();
        item.image = item.gameObject.AddComponent<RawImage>();
        item.txtGameName = Node<Text>("txtGameName", item.gameObject);
        item.imgFree = Node<Image>("imgFree", item.gameObject);
        item.imgFree.gameObject.SetActive(false);
        item.txtFree = Node<Text>("txtFree", item.imgFree.gameObject);
        item.txtFree.text = "Free";
        item.imgTime = Node<Image>("imgTime", item.gameObject);
        item.imgTime.gameObject.SetActive(false);
        item.txtTime = Node<Text>("txtTime", item.imgTime.gameObject);
        // The template stays inactive, so GetComponentsInChildren calls, such as the one in
        // Program's Click, never return it.
        item.gameObject.SetActive(false);
        view.itemMiniGame = item;
        return root;
    }
}
