/*
 * Shows a rolling list of text lines on screen and draws Bounds outlines for debugging. Log stores
 * text in a static list and, during play, creates one persistent object whose OnGUI prints that
 * list. Outside play mode, Log sends text to the console instead.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class used to draw persistent labels for debugging purposes.
/// </summary>

[AddComponentMenu("NGUI/Internal/Debug")]
public class NGUIDebug : MonoBehaviour
{
	/// <summary>
	/// Static, so lines survive scene loads and are shared by every caller.
	/// </summary>
	static List<string> mLines = new List<string>();

    static NGUIDebug mInstance = null;

    public NGUIDebug() { }// constructor

	/// <summary>
	/// Draw a list of persistent on-screen debug values.
	/// </summary>

	static public void Log (string text)
	{
        if (Application.isPlaying)
        {
            // Caps the list at 21 lines: with 21 entries the oldest is removed, then the new line
            // brings the count back to 21.
            if (mLines.Count > 20) mLines.RemoveAt(0);
            mLines.Add(text);

            // The display object is created only on the first logged line during play.
            if (mInstance == null)
            {
                GameObject go = new GameObject("_NGUI Debug");
                mInstance = go.AddComponent<NGUIDebug>();
                DontDestroyOnLoad(go);
            }
        }
        else Debug.Log(text);
	}// Log

    /// <summary>
    /// Bounds debugging functionality.
    /// </summary>

    static public void DrawBounds (Bounds b)
    {
        Vector3 center = b.center;
        // Extents are half-sizes, so these are the box corners.
        Vector3 min = b.center - b.extents;
        Vector3 max = b.center + b.extents;

        // Draws only the rectangle at the centre depth, ignoring the z extent.
        Debug.DrawLine(new Vector3(min.x, min.y, center.z), new Vector3(max.x, min.y, center.z), Color.red);
        Debug.DrawLine(new Vector3(min.x, min.y, center.z), new Vector3(min.x, max.y, center.z), Color.red);
        Debug.DrawLine(new Vector3(max.x, min.y, center.z), new Vector3(max.x, max.y, center.z), Color.red);
        Debug.DrawLine(new Vector3(min.x, max.y, center.z), new Vector3(max.x, max.y, center.z), Color.red);
    }// DrawBounds

    void OnGUI ()
    {
        // OnGUI can run more than once per frame, so every stored line is redrawn on each call.
        for (int i = 0, imax = mLines.Count; i < imax; ++i)
            GUILayout.Label(mLines[i]);
    }// OnGUI
}
