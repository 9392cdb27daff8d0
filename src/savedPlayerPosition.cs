using UnityEngine;

[System.Serializable]
public class savedPlayerPosition : MonoBehaviour {
	
	Transform myTransform;	
	
	float X;
	float Y;
	
	public static bool ImHere;	
	
	void Awake () {
	    // Make sure the player is not destroyed when we load another level
		DontDestroyOnLoad(transform.gameObject);
	    // Set up some references
		myTransform = transform;	
	}
	// Use this for initialization
	void Start () {
				
		// Read as a static flag by other scripts, so it stays true once any instance has started.
		ImHere = true;
		
	    // Load position from PlayerPrefs if already saved
		var x = PlayerPrefs.GetFloat("savedX");
	    var y = PlayerPrefs.GetFloat("savedY");		
		transform.position = new Vector3(x, y, transform.position.z);
	}	
}
