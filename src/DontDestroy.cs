/*
 * Keeps the first instance alive across scene loads and destroys the game object of any later
 * duplicate.
 */
using UnityEngine;

public class DontDestroy :MonoBehaviour {
	private static DontDestroy _instance;
	void Awake(){
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else
		if(this != _instance)
		{
			Destroy(this.gameObject);
		}
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
}
