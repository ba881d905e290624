/*
 * Moves the object back and forth in a straight line between two marker objects, which Start hides
 * after reading their positions. Start takes the axis with the larger distance as the leg length
 * and scales the other axis's speed so both axes arrive together; FixedUpdate repeats that scaling
 * on every step. Speed eases down toward half in the last sixth of each leg and climbs back
 * elsewhere, and travelled resets at each reversal.
 */
using UnityEngine;

public class MovieBlock : MonoBehaviour {
	private Vector3 startCoords;
	private Vector3 finCoords;
	
	private float rasstoyanie;
	
	private float currentMovie;
	public float speedMovie;
	
	private bool napravlenie = true;
	
	public GameObject blockStart;
	public GameObject blockFin;
	
	private float travelled;
	
	private bool isBigX = false;
	
	private float speedX;
	private float speedY;
	
	private int upDownX = 1;
	private int upDownY = 1;
	
	// Use this for initialization
	void Start () {
		// Speed becomes distance per physics step using the fixed step time.
		speedMovie = speedMovie * Time.fixedDeltaTime;
		currentMovie = speedMovie;
		
		blockStart.renderer.enabled = false;
		blockFin.renderer.enabled = false;
		
		startCoords = blockStart.transform.position;
		finCoords = blockFin.transform.position;
		
		transform.position = startCoords;
		
		speedX = speedMovie;
		speedY = speedMovie;
		
		// The upDown signs make each step head from start toward finish on each axis.
		if (startCoords.x > finCoords.x) 
		{
		    upDownX = -1;
		}
			
		if (startCoords.y > finCoords.y) 
		{
		    upDownY = -1;
		}
		
		if (Mathf.Abs(startCoords.x - finCoords.x) > Mathf.Abs(startCoords.y - finCoords.y)) 
		{
		    // The leg length is the larger single-axis distance, not the straight-line distance.
		    rasstoyanie = Mathf.Abs(startCoords.x - finCoords.x);
			
			if ((Mathf.Abs(startCoords.y - finCoords.y)) != 0)
			{
				// Example: dx 6, dy 3 and speedX 0.1 give 6/0.1 = 60 steps, so speedY = 3/60 =
				// 0.05.
				speedY = Mathf.Abs((startCoords.y - finCoords.y))/(rasstoyanie/speedX);
				isBigX = true;
			}
			else
			{
				speedY = 0;
				isBigX = true;
			}
				
		}
		else
		{
			rasstoyanie = Mathf.Abs(startCoords.y - finCoords.y);
			
			if ((Mathf.Abs(startCoords.x - finCoords.x)) != 0)
			{
				speedX = Mathf.Abs((startCoords.x - finCoords.x))/(rasstoyanie/speedY);
				isBigX = false;	
			}
			else
			{
				speedX = 0;
			}
				
		}
	}
	
	void FixedUpdate () {
		// For a leg of 6, the slowdown zone is travelled between 5 and 6.
		if ((travelled > rasstoyanie - rasstoyanie/6) && (travelled < rasstoyanie)) 
		{
			// Each step changes speed by a tenth of full speed, down to about half inside the zone
			// and up to full outside it.
			if(currentMovie > speedMovie/2)
		    	currentMovie -= speedMovie/10;			    
		} 
		else
		{
			if(currentMovie < speedMovie)
		    	currentMovie += speedMovie/10;
		}
		
		if (isBigX)
		{
			speedX = currentMovie;
			speedY = Mathf.Abs((startCoords.y - finCoords.y))/(rasstoyanie/speedX);
		}
		else
		{
			speedY = currentMovie;
			speedX = Mathf.Abs((startCoords.x - finCoords.x))/(rasstoyanie/speedY);	
		}
		
		if(napravlenie) 		
			if (travelled < rasstoyanie) 
			{
				travelled += currentMovie;
				// The leg ends once travelled reaches the distance, so the last step can overshoot
				// by up to one step.
				transform.position = new Vector3(transform.position.x + speedX*upDownX, transform.position.y + speedY*upDownY, transform.position.z);
			} 
			else
			{
				napravlenie = false;			
		    	travelled = 0;
			}
		else 
			if (travelled < rasstoyanie) 
		    {
		        travelled += currentMovie;
				transform.position = new Vector3(transform.position.x - speedX*upDownX, transform.position.y - speedY*upDownY, transform.position.z);
		    }
			else 
			{
		        napravlenie = true;			
		        travelled = 0;
		   	}
	}
}
