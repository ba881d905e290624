/*
 * Drives the player ball. FixedUpdate turns tilt, on-screen button or keyboard input into h and
 * pushes the rigidbody sideways. Collision callbacks let the ball jump off tagged surfaces when a
 * downward ray finds ground. Start reads the tilt setting from GUIMenu's toggleBool, clears
 * lvl_fin and places the three GUITexture buttons, each a fifth of the screen height wide. Each
 * new collision plays a jump or water sound chosen by isWater.
 */
using UnityEngine;

public class PlayerControl2 : MonoBehaviour 
{
	public float h;
	
	public float hdopspeed;
	
	public float moveSpeed;
	public float jumpForce;	
	public float grrad;
	
	private GameObject btnleft;
	private GameObject btnright;
	private GameObject btnjump;
	
	public bool aces;
	
	private bool grounded;
	
	private bool left;
	private bool right;
	
	private SphereCollider sphereCollider;
	
	private Collision collision2;
	
	public bool isWater;
	
	public void Start()
	{
		GameObject par = GameObject.Find("mainmenu");
		
		aces = par.GetComponent<GUIMenu>().toggleBool;		
		par.GetComponent<GUIMenu>().lvl_fin = false;
		
		
		int widthbtn = (int)(Screen.height*0.2);
		
		
		btnleft = GameObject.Find("btnleft");
		btnright = GameObject.Find("btnright");
		btnjump = GameObject.Find("btnjump");
				
		btnleft.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2 - widthbtn*2 - widthbtn/2, -Screen.height/2 + widthbtn/5, widthbtn, widthbtn) ;
		btnright.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2 - widthbtn - widthbtn/5, -Screen.height/2 + widthbtn/5, widthbtn, widthbtn) ;
		btnjump.GetComponent<GUITexture>().pixelInset =  new Rect(-(Screen.width/2) + widthbtn/5 , -Screen.height/2 + widthbtn/5 , widthbtn, widthbtn) ;
	}
	
	void Awake()
	{
		// Cached in Awake, so it is set before Start runs and before any collision callback reads
		// its radius.
		sphereCollider = GetComponent<SphereCollider>();
	}
	
	void jumpplayer(Collision collision)
	{
		{
			// Only contacts with these tags can trigger a jump.
			if ((collision.gameObject.tag == "Nasos_small") || (collision.gameObject.tag == "Nasos_big") || (collision.gameObject.tag == "Bullet") || (collision.gameObject.tag == "Bullet2") || (collision.gameObject.tag == "Plane") || (collision.gameObject.tag == "ring"))
			{
				//Упрощает проверку столкновений дорогих вычислений нет можно чекать часто, отданых callback тоже нет 
				grounded = Physics.Raycast(transform.position , -Vector3.up, sphereCollider.radius + grrad);
			
				if (aces) 
				{
					// Tilt mode jumps on exactly one touch and adds a stronger sideways push,
					// h*moveSpeed*3 against *2 for buttons. Both set the whole velocity rather
					// than adding to it.
					if((Input.touchCount == 1) && (grounded))
					{					
						rigidbody.velocity = new Vector3(h*moveSpeed*3, jumpForce, 0);
					}
				} 
				else
				{
					if ( ((btnjump.GetComponent<btn>().move) || (Input.GetKey (KeyCode.W))) && (grounded))
					{
						{
							rigidbody.velocity = new Vector3(h*moveSpeed*2, jumpForce, 0);
						}
					}
				}
			}
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (!isWater) 
		{	
			
			GameObject.Find("JumpSound").GetComponent<AudioSource>().Play();

			jumpplayer(collision);
		} 
		else
		{
			GameObject.Find("JumpWater").GetComponent<AudioSource>().Play();

			jumpplayer(collision);			
		}
	}
	
	void OnCollisionStay(Collision collision)
	{	
		// Runs on every physics step while in contact, so holding jump on the ground keeps
		// triggering jumps.
		jumpplayer(collision);		
	}
	
    void FixedUpdate()
	{
		transform.rotation = Quaternion.identity; //Волшебная строчка. Убивает попытки перевернуть бобра ударами, а так же удерживает бублик стоячком
        if (aces) 
		{
			h = -Input.acceleration.y;
			
			// Clamped to the same ±0.5 range that the buttons produce.
			if (h < -0.5) h = -0.5f;
			if (h > 0.5) h = 0.5f;
		}
        else
		{
			left = btnleft.GetComponent<btn>().move;
			right = btnright.GetComponent<btn>().move;
			
			if ((left) || (Input.GetKey(KeyCode.A)))
			{
				h = -0.5f;
			}
			
			if ((right) || (Input.GetKey(KeyCode.D)))
			{
				h = 0.5f;
			}
            
			// Pressing both directions, or neither, leaves h at 0.
			if (((left) || (Input.GetKey(KeyCode.A))) && ((right) || (Input.GetKey(KeyCode.D))))
			{
				h = 0f;
			}
			
			if (!((left) || (Input.GetKey(KeyCode.A))) && !((right) || (Input.GetKey(KeyCode.D))))
			{
				h = 0f;
			}
		}
		
        Vector3 force = new Vector3(h + hdopspeed, 0, 0).normalized * moveSpeed * Mathf.Abs((h + hdopspeed) * 3); //нормализация силы, чтобы ускорение при нажатии кнопки соответствовало ускорению движения бобра с акселерометром
        // Example: h 0.5 with hdopspeed 0 gives direction (1,0,0) times moveSpeed*1.5. When
        // h+hdopspeed is 0, the normalized zero vector applies no force.
        rigidbody.AddForce(force);

        Debug.Log(moveSpeed * Mathf.Abs(h + hdopspeed) * 3);
	}
}
