/*
 * Spawns an extra ball from the prefab, hands it to the ball controller as the ball to control,
 * parents it under the main ball, and then calls the controller's position reset.
 */
using UnityEngine;

public class RapidFireBall : MonoBehaviour
{
    [SerializeField]
    private BallController      ballController;
    [SerializeField]
    private GameObject          BallPrefab;
    [SerializeField]
    private GameObject          mainBall;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public  void    SetRapidFire()
    {
        GameObject          ball = Instantiate( BallPrefab );

        ballController.SetControllBallObj( ball );

        ball.GetComponent<Transform>().parent = mainBall.transform;

        ballController.RocateInit();
    }
}
