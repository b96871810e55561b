// Stand-in for NGUI's UIFont: the type that Resources.Load asks for; no members are used.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
