/*
 * Splits the currently selected ball into two new balls made from a prefab. They are placed one
 * unit to either side along x, each pushed by the force the ball controller reports, and parented
 * under the main ball. The selected ball is re-read every frame, so SetSprit uses whichever ball
 * was selected at the last Update.
 */
using UnityEngine;

public class SpritBall : MonoBehaviour {

    [SerializeField]
    private BallController ballController;
    GameObject controllBallObj;

    [SerializeField]
    private GameObject mainBall;

    [SerializeField]
    private GameObject BallPrefab;

    // Start is called before the first frame update
    void Start() {
        controllBallObj = ballController.selectedBallObj;

    }

    // Update is called once per frame
    void Update() {
        controllBallObj = ballController.selectedBallObj;
    }


    public void SetSprit () {

        Vector3 addForce = ballController.GetForce();


        Vector3 ballPos = controllBallObj.transform.position;

        float ballDistance = 1.0f;
        ballPos.x += ballDistance;
        GameObject obj1 = Instantiate(BallPrefab);
        Transform tr1 = obj1.GetComponent<Transform>();
        tr1.position = ballPos;

        // Subtracting twice the distance moves from +1 to -1 relative to the original x, so a ball
        // at x = 3 gives clones at 4 and 2.
        ballPos.x -= ballDistance * 2;
        GameObject obj2 = Instantiate(BallPrefab);
        Transform tr2 = obj2.GetComponent<Transform>();
        tr2.position = ballPos;

        obj1.GetComponent<Rigidbody>().AddForce(addForce);
        obj2.GetComponent<Rigidbody>().AddForce(addForce);

        tr1.parent = mainBall.transform;
        tr2.parent = mainBall.transform;
    }
}
