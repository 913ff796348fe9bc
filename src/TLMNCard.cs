using UnityEngine;

/// <summary>
/// A card with its object on the table, made from the card template.
/// </summary>
public class TLMNCard : ICard
{
    public int cardId { get; set; }
    public GameObject gameObj { get; set; }
    public int sortingOrder;

    public int getRank()
    {
        return cardId % 52 / 4;
    }

    public int getSuit()
    {
        return cardId % 52 % 4;
    }

    public void OnInstanceCard(GameObject template, Transform parent, Vector3 position, Vector3 scale, Quaternion rotation)
    {
        gameObj = Object.Instantiate(template, position, rotation) as GameObject;
        gameObj.transform.SetParent(parent);
        gameObj.transform.localPosition = position;
        gameObj.transform.localScale = scale;
        gameObj.SetActive(true);
    }

    /// <summary>
    /// Turns the card to cardId, named after it, and moves it to position over time (at once for
    /// 0).
    /// </summary>
    public void OnShowCard(Vector3 position, Vector3 rotation, float time, int sortingOrder, int cardId)
    {
        this.cardId = cardId;
        this.sortingOrder = sortingOrder;
        gameObj.name = cardId.ToString();
        gameObj.transform.localEulerAngles = rotation;
        if (time > 0)
        {
            iTween.MoveTo(gameObj, iTween.Hash("x", position.x, "y", position.y, "z", position.z, "time", time, "islocal", true));
        }
        else
        {
            gameObj.transform.localPosition = position;
        }
    }
}

/// <summary>
/// A Phom card; isOpposite marks a card shown face up to the other players.
/// </summary>
public class PhomCard : TLMNCard
{
    public bool isOpposite;
}
