using UnityEngine;

/// <summary>
/// A card by its byte id: id % 52 gives the card, its % 4 the suit (0 spades, 1 clubs, 2
/// diamonds, 3 hearts) and its / 4 the 0-based rank.
/// </summary>
public interface ICard
{
    int cardId { get; set; }
    GameObject gameObj { get; set; }
    int getRank();
    int getSuit();
    void OnShowCard(Vector3 position, Vector3 rotation, float time, int sortingOrder, int cardId);
}
