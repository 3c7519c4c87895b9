using UnityEngine;

public class GuiManager : MonoBehaviour {
	// Set by the menu: Mode 1 dinosaurs, 2 soldiers, 3 wild animals; level 1 to 14; Dinono the
	// dinosaur model, 0 to 3.
	public static int Mode;
	public static int level;
	public static int Dinono;
}
