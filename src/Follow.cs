/*
 * Copies the target's position onto this object every frame, on all three axes.
 */
using UnityEngine;
using UnityEngine.UI;
public class Follow : MonoBehaviour
{
    public GameObject target;
    void Update()
    {
        gameObject.transform.position = target.transform.position;
    }
}
