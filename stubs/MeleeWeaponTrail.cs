// Stand-in for the MeleeWeaponTrail script (a sword's trail effect): only its type is used.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
}
