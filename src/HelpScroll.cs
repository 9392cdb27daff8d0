using UnityEngine;

/// <summary>
/// The help screen: helpHere is true while it or the credits cover the buttons, so the menu
/// buttons ignore touches meanwhile.
/// </summary>
[System.Serializable]
public class HelpScroll : MonoBehaviour
{
	public static bool helpHere;
	
	void Start()
	{
		helpHere = true;
	}
	
	void OnDestroy()
	{
		helpHere = false;
	}
}
