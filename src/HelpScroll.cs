using UnityEngine;

/// <summary>
/// helpHere is true while a help or credits screen covers the buttons: the credits raise it, and
/// the menu buttons ignore touches meanwhile.
/// </summary>
[System.Serializable]
public class HelpScroll : MonoBehaviour
{
	public static bool helpHere;
}
