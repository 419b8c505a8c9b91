/*
 * Applies the player's curvature amount to an environment object's material and destroys the
 * object when it meets the platform destroy point.
 */
using UnityEngine;

public class EnvObj_Destroy_AT : MonoBehaviour {

    public GameObject PlatformDestroyPoint;

	void Awake()
    {
        // Done in Awake so curvature is set before the first frame; objects without a Renderer
        // keep their material untouched.
        if (GetComponent<Renderer>())
            gameObject.GetComponent<Renderer>().material.SetFloat("_Curvature", PlayerMove_TORRILIN.CurvaeAmmount);
    }

	// Use this for initialization
	void Start ()
    {
        PlatformDestroyPoint = GameObject.Find("PlatformDestroyPoint");

	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Removal is decided by the other collider's tag alone.
        if (other.gameObject.tag == "PlatformDestroyPoint")
        {
            Destroy(gameObject);
            
        }
    }
}
