/*
 * Gives a coin a material chosen from the generator's static coin worth once at startup, then
 * spins it about the vertical axis every frame.
 */
using UnityEngine;

public class Coins_Rotation_TORRILIN : MonoBehaviour {

    public Material[] difTex;

	// Use this for initialization
	void Start ()
    {
        // Worth 1, 2 or 3 picks difTex index 0, 1 or 2; any other worth leaves the existing
        // material.
        switch(FloorGenerator_TORRILIN.coinWorth)
        {
            case 1:
                gameObject.GetComponent<Renderer>().material = difTex[0];
                break;
            case 2:
                gameObject.GetComponent<Renderer>().material = difTex[1];
                break;
            case 3:
                gameObject.GetComponent<Renderer>().material = difTex[2];
                break;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Scaling by deltaTime gives 200 degrees per second at any frame rate.
        transform.Rotate(Vector3.up * Time.deltaTime * 200);
	}
}
