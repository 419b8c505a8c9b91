/*
 * Rotates the globe about its local Z axis while the left button drags horizontally, once the
 * button has accumulated over 0.1 seconds of hold time over one of the named colliders. The timer
 * and the rotation flag persist across frames and are both cleared when the button is released.
 */
using UnityEngine;

public class UI_WorldMove_AT : MonoBehaviour {

	public GameObject globe;
	private float NewRot;

	private bool canRot;
	public float timer;
	public float speed = 5f;

	void Start () {
	
	}


	void Update () {

		if( Input.GetMouseButton (0) )
		{

			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit, 100) ) {
			
				if( hit.transform.name == "ForestCollider" ||  hit.transform.name == "BeachCollider" || hit.transform.name == "SnowCollider"
					|| hit.transform.name == "MountainCollider" || hit.transform.name == "Planet2" ){
					
					timer += 1*Time.deltaTime;
					
					if( timer > 0.10f ){
						canRot = true;
					}
					
					
				}

			}

		}


		// Once enabled, rotation keeps working even after the cursor leaves the colliders, until
		// release.
		if( canRot == true ){
	
			if( Input.GetAxis( "Mouse X") > 0.1f ){
				
				globe.transform.Rotate (new Vector3 ( 0, 0, -1.5f) * Time.deltaTime * speed);
				
			}else if( Input.GetAxis( "Mouse X") < -0.1f ){
				
				globe.transform.Rotate (new Vector3 ( 0, 0, 1.5f) * Time.deltaTime * speed);
				
				
			}
			
			if( Input.GetMouseButtonUp (0) )
			{
				
				canRot = false;
				timer = 0;
				
			}

		
		}else if( Input.GetMouseButtonUp (0) ){
			
			timer = 0;
			
		}

		
	}

}
