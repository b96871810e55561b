/*
 * Forces a full garbage collection once every frameFreq frames, counted by Time.frameCount.
 */
using System;
using UnityEngine;

internal class GarbageCollectManager : MonoBehaviour
{
    public int frameFreq = 30;


	void Update()
	{
		if (Time.frameCount % frameFreq == 0)
			System.GC.Collect();
	}
}
