using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of a top or history list: its texts, and the shade that alternate rows hide.
/// </summary>
public class BXHItem : MonoBehaviour
{
    public GameObject bg_transparent;
    public Text[] lstText;
}
