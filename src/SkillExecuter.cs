using UnityEngine;

public class SkillExecuter : MonoBehaviour
{
    [SerializeField]
    private HealthController    mpBar;
    /// <summary>
    /// Serialized references only; this class does nothing yet.
    /// </summary>
    [SerializeField]
    private DeathBlowPlayer     skill;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {

    }
}
