using UnityEngine;

/// <summary>
/// Holds an int and a text asset set from the inspector; Start does nothing.
/// </summary>
public class Pex : MonoBehaviour
{
	public int a;
	public TextAsset cf;
	
	// Use this for initialization
	void Start ()
	{
	
	}
}
