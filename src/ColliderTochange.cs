/*
 * While any collider stays inside this trigger, looks up the object with the same name and resets
 * its rotation to zero each physics step.
 */
using UnityEngine;

public class ColliderTochange : MonoBehaviour
{

    public GameObject changeMe;
    void OnTriggerStay(Collider col)
    {
        changeMe = GameObject.Find(col.name);
        changeMe.transform.rotation = Quaternion.Euler(0, 0, 0);
        Debug.Log("hello3" + col.name);
    }

}
