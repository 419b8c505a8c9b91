using UnityEngine;

public class DuckDetection_CL : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if( other.gameObject.tag == "enemy")
        {
            Destroy(other.gameObject);
            Debug.Log("DuckDestroyed");
        }
    }
}
