/*
 * Empty component; the game scene's single group is handed to spawned animals.
 */
using UnityEngine;

public class WaypointGroup : MonoBehaviour {
}
