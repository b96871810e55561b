/*
 * Unity component that holds one Transform reference, viewCam.
 */
using UnityEngine;

public partial class GUI_Position : MonoBehaviour {
    /// <summary>
    /// Being public, Unity serializes it and shows it in the Inspector.
    /// </summary>
    public Transform viewCam;
}
