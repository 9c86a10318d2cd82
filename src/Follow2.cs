/*
 * Each frame, keeps this object's own x and z and sets its height to the target's height plus five
 * units.
 */
using UnityEngine;
using UnityEngine.UI;
public class Follow2 : MonoBehaviour
{
    public GameObject target;
    void Update()
    {
        Vector3 vector=this.transform.position;
        vector=new Vector3(vector.x,target.transform.position.y+5f,this.transform.position.z);
        gameObject.transform.position = vector;
    }


}
