using UnityEngine;

public class Player : MonoBehaviour
{
}
