/*
 * Destroys any object tagged "unit" whose 2D collider enters this trigger.
 */
using UnityEngine;
public class Collector : MonoBehaviour
{
    private  void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "unit")
        {
            Destroy(other.gameObject);
        }
    }
}
