/*
 * Sets the shared assist force to 100 along z when the scene starts.
 */
using UnityEngine;

public class UserHelper : MonoBehaviour {

    [SerializeField]
    private GameParameter gameParameter;
    void Start() {
        gameParameter.UserHelperPower = new Vector3( 0.0f, 0.0f, 100.0f);

    }

    void Update() {
        
    }
}
