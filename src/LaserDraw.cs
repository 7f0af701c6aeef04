/*
 * Places dots at five fixed points and joins each consecutive pair with a thin box collider.
 * MakeADot spawns the prefab and, if an earlier dot exists, builds an object at the midpoint,
 * turns it toward the new dot and sizes its box to the gap.
 */
using UnityEngine;

public class LaserDraw : MonoBehaviour
{
    public Transform DotPrefab;

    Vector3 lastDotPosition;
    bool lastPointExists;

    // Use this for initialization
    void Start()
    {
        lastPointExists = false;
        MakeADot(new Vector3(10f, 0f, 0f));
        MakeADot(new Vector3(5f, 10f, 0f));
        MakeADot(new Vector3(7f, 7f, 7f));
        MakeADot(new Vector3(0f, 0f, 0f));
        MakeADot(new Vector3(0f, 10f, 10f));
    }

    void MakeADot(Vector3 newDotPosition)
    {
        Transform newDot = Instantiate(DotPrefab, newDotPosition, Quaternion.identity);
        if (lastPointExists)
        {
            GameObject newCube = new GameObject("Cube");
            BoxCollider newCubeCollider = newCube.AddComponent<BoxCollider>();
            newCube.transform.position = Vector3.Lerp(newDotPosition, lastDotPosition, 0.5f);
            newCube.transform.LookAt(newDotPosition);
            // After LookAt the local z axis runs along the segment, so depth equals the gap; from
            // (10,0,0) to (5,10,0) that is about 11.18.
            newCubeCollider.size = new Vector3(.1f, .1f, Vector3.Distance(newDotPosition, lastDotPosition));

        }
        lastDotPosition = newDotPosition;
        lastPointExists = true;

    }
}
