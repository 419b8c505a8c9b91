/*
 * Removes floor pieces and enemies that enter this object's trigger.
 */
using UnityEngine;

public class DestroyPoint_AT : MonoBehaviour {

    FloorGenerator_TORRILIN floorGen;

	// Use this for initialization
	void Start ()
    {
        // Expects one object tagged FloorGenerator that carries the generator component.
        floorGen = GameObject.FindGameObjectWithTag("FloorGenerator").GetComponent<FloorGenerator_TORRILIN>();
	}
	
    void OnTriggerEnter(Collider other)
    {
        if ((other.gameObject.tag == "floor"))
        {
            // The tagged collider is a child, so its parent is destroyed to remove the whole floor
            // piece.
            Destroy(other.gameObject.transform.parent.gameObject);
        }

        if ((other.gameObject.tag == "enemy"))
        {
            Destroy(other.gameObject);
        }
    }
}
