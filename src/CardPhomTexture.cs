using UnityEngine;

/// <summary>
/// A Phom card's object on the table. isActive is off while the card is being moved.
/// </summary>
public class CardPhomTexture : MonoBehaviour
{
    public bool isActive = true;

    /// <summary>
    /// The two cards trade places.
    /// </summary>
    public void SwapPosOtherObject(GameObject other)
    {
        Vector3 position = transform.localPosition;
        transform.localPosition = other.transform.localPosition;
        other.transform.localPosition = position;
    }

    /// <summary>
    /// iTween calls this when the card arrives.
    /// </summary>
    public void OnCompleteMove(bool active)
    {
        isActive = active;
    }
}
