/*
 * Places a help overlay at fractions of the screen size. Without powerUp it is a texture sized by
 * all four values. With powerUp it is a text label that drifts upward each frame and is destroyed
 * after two seconds. Any instance is removed once pollen is ready to shake, the plant flies or the
 * character acts, unless jumpPlant is set.
 */
using UnityEngine;

public class AnieHelp : MonoBehaviour
{
	//GUI
	private GUITexture gui;
	private GUIText gui1;
   public float value1 = 0.4f;
   public float value2 = 0.68f;
   public float value3 = 0.6f;
   public float value4 = 0.22f;
   
   public bool powerUp;
   
   public Font font1;
   public Font fontHD;
   public bool jumpPlant = false;
   
   
   public void Start() 
   {

    transform.position = new Vector3(0, 0, 0);

	if (!powerUp)
	{
	gui = (GUITexture) GetComponent(typeof(GUITexture));
    // At 480x320 with the default values, the inset starts at (192, 217.6) and is 288 by 70.4
    // pixels.
    gui.pixelInset = new Rect(Screen.width * value1, Screen.height * value2, Screen.width * value3, Screen.height * value4);
	}
	if (powerUp)
	{
	gui1 = (GUIText) GetComponent(typeof(GUIText));
	gui1.pixelOffset = new Vector2(Screen.width * value1, Screen.height * value2);
    Destroy (gameObject, 2);
	
      	if (Screen.height <= 320)
      	gui1.guiText.font = font1;
      	else gui1.guiText.font = fontHD;
	}
   }
   
   public void Update()
   {    
    if (GoodPollen.readyToShake || FlyingPlant.fly || CharacterControler2D.action)
    {
      if (!jumpPlant)
      Destroy (gameObject);
    }
	
	if (powerUp)
	{
	gui1.pixelOffset = new Vector2(Screen.width * value1, Screen.height * value2);
	PowerUP();
	}
	
	
   }
   
   public void PowerUP()
   {
      transform.position = new Vector3(transform.position.x, transform.position.y +0.004f, transform.position.z);
   }
}
