using UnityEngine;

/// <summary>
/// The base of every panel that GameNavigationController shows.
/// </summary>
public class BasePanel : MonoBehaviour
{
}
