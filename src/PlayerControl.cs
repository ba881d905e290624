/*
 * Rotates this object each frame by how far bounce moved along x since the last frame, less a
 * share of its PlayerControl2 hdopspeed, divided by zamedlenie.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour 
{
	public float h;
	
	public float lastPosition; 
	public float lastPosition2; 
	
	public float moveSpeed = 6;
	public float jumpForce = 7;
	
	public float zamedlenie = 1;
	
    void Update()
	{
		GameObject bounce = GameObject.Find("bounce");
		
		lastPosition = bounce.transform.position.x; 
		h = (lastPosition - lastPosition2);
		lastPosition2 = bounce.transform.position.x; 
		
		transform.Rotate(Vector3.back * Time.deltaTime * 5000 * (h - bounce.GetComponent<PlayerControl2>().hdopspeed*2/bounce.GetComponent<PlayerControl2>().moveSpeed) / zamedlenie);
	}	
}
