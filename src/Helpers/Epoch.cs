/*
 * Counts whole seconds from a fixed UTC start point and gives the absolute gap between such
 * counts, so argument order does not matter.
 */
using UnityEngine;
using System;
public static class Epoch {

	public static int Current() {
		DateTime epochStart = new System.DateTime(2010, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		return (int)(DateTime.UtcNow - epochStart).TotalSeconds;
	}
    public static int SecondsElapsed(int t1)
    {
        return Mathf.Abs(Current() - t1);
    }

    public static int SecondsElapsed(int t1, int t2)
    {
        return Mathf.Abs(t1 - t2);
    }
}
