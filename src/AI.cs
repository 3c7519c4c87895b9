/*
 * Holds an animal's waypoint group; objects carrying one are counted as animals.
 */
using UnityEngine;

public class AI : MonoBehaviour {
	public WaypointGroup waypointGroup;
	public static int i;
}
