using UnityEngine;

public class Dinohit : MonoBehaviour
{


  private Controller fpsplayer;
     // Use this for initialization
    void Start ()
    {
        fpsplayer = GetComponent<Controller>();
    }

    // Update is called once per frame
   void Update ()
    {
      
    }

    /// <summary>
    /// Each entry into a trigger tagged "Dinohit" costs the player 10 hit points.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Dinohit")
        {
            fpsplayer.ApplyDamage(10 ,null,true);
        }
    }
}
