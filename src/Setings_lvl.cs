using UnityEngine;

/// <summary>
/// The level's values on the object "Setings_lvl": rings on the level and rings needed to finish,
/// set per level, and the rings collected so far.
/// </summary>
public class Setings_lvl : MonoBehaviour
{
	public int totalring;
	public int ringfin;
	public int dropring;
	public bool end_lvl;
	public bool loading;
}
