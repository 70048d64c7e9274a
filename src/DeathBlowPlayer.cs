using UnityEngine;

/// <summary>
/// Has no behaviour; holds a ball's skill effects (bachibachi, Spred, WildFire).
/// </summary>
public class DeathBlowPlayer : MonoBehaviour
{
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
