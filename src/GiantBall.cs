/*
 * Doubles the scale of whatever ball BallController controls at the moment, so repeated calls
 * compound.
 */
using UnityEngine;

public class GiantBall : MonoBehaviour
{
    [SerializeField]
    private BallController  ballController;

    //操作中のボールを2倍の大きさにする
    public void SetGiant()
    {
        ballController.selectedBallObj.transform.localScale *= 2.0f;
    }
}
