/*
 * Keeps the last 180 positions passed to SavePosition, newest first. It reports a direction as the
 * vector from the oldest stored sample to the newest. InitVectorList clears the history and also
 * runs at start.
 */
using UnityEngine;

public class VectorSaver : MonoBehaviour {

    private int saveFrame;
    private const int SAVE_MAX_FRAME = 180;

    private Vector3[] positionList = new Vector3[SAVE_MAX_FRAME];
    void Start() {

        InitVectorList();
    }

    public void SavePosition( Vector3 vector) {

        // Each entry is shifted one slot back, dropping the oldest, before the new position is
        // stored at index 0.
        for( int cnt = SAVE_MAX_FRAME-1; cnt > 0; cnt--) {
            positionList[ cnt] = positionList[ cnt -1];
        }
        positionList[0] = vector;

        saveFrame ++;

        // saveFrame counts valid samples and is capped at the array length.
        if( saveFrame > SAVE_MAX_FRAME) {
          saveFrame = SAVE_MAX_FRAME;
        }
    }

    public void InitVectorList() {
        for( int i = 0; i < SAVE_MAX_FRAME; i++) {
            positionList[i] = new Vector3(0f,0f,0f);
        }
        saveFrame = 0;
    }

    public Vector3[] GetVectorList() {
        return positionList;
    }

    public Vector3 GetDirection() {
        if( saveFrame <= 0) {
            return Vector3.zero;
        }
        // With samples a, b and c saved in that order, index 0 holds c and index 2 holds a, so the
        // result is c - a.
        return positionList[0] - positionList[ saveFrame-1];
    }
}
