using UnityEngine;

/// <summary>
/// The scene object GameManager keeps for error handling; it holds no state of its own.
/// </summary>
public class ErrorEventHandler : MonoBehaviour
{
}
