/*
 * Tracks whether one pin is still standing and can return it to its spawn pose. Start records the
 * spawn position and hides the hit effect. While the pin is marked standing, each frame checks its
 * tilt and clears the flag once it leans too far. Only SetStandPin can mark it standing again.
 */
using UnityEngine;

public class pinScript : MonoBehaviour
{
    private readonly float  PIN_LYING_DEGREE = 10;

    [SerializeField]
    private bool            bStand;

    [SerializeField]
    private GameObject      effect;

    private Vector3         fixPos;
    private Vector3         fixRotVel;

    [SerializeField]
    private float           fAngle;
    private Rigidbody       rigidbody;

    // Use this for initialization
    void Start ()
    {
        rigidbody = GetComponent<Rigidbody>();
        bStand = true;
        fixPos = this.transform.position;
        fixRotVel = Vector3.zero;
        effect.SetActive( false );
    }

	// Update is called once per frame
	void Update ()
    {
        if ( bStand )
        {
            bStand = !checkStand();
        }
    }

    private bool checkStand()
    {
        // Tilt is the angle between world up and the pin's own up axis. Above 10 degrees the pin
        // counts as down, so checkStand returns true for a fallen pin.
        fAngle = Vector3.Angle( Vector3.up, rigidbody.transform.rotation * Vector3.up );

        if ( fAngle > PIN_LYING_DEGREE )
        {
            return true;
        }
        return false;
    }

    public bool GetStandFlag()
    {
        return bStand;
    }

    public void FixedPosition()
    {
        this.transform.position = fixPos;
        this.transform.rotation = Quaternion.Euler(0,0,0);
        rigidbody.angularVelocity = fixRotVel;
        rigidbody.velocity = Vector3.zero;
    }

    public void SetStandPin( bool b )
    {
        bStand = b;
    }

    void OnCollisionEnter( Collision collision )
    {
        if ( collision.gameObject != GameObject.Find( "Lane_comp" ) )
        {
            Debug.Log( "エフェクトon" );
            effect.SetActive( true );
        }
    }
}
