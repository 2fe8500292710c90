/*
 * Every 0.1 s spawns a stick as its child at local x in [-0.035, 0], y 0 and z in [-0.002, 0.033].
 * The timer resets to 0.1 rather than carrying the overshoot, so there is at most one spawn per
 * frame.
 */
using UnityEngine;

public class stickinstant : MonoBehaviour
{
    
    public GameObject stick;
    public float timerinst=0.1f;


    void Update()
    {

        timerinst -= Time.deltaTime;

        if (timerinst <= 0)
        { 
            timerinst = 0.1f;
            Vector3 pos = transform.position;
            pos.x = Random.Range(-0.035f, 0.0f);
            pos.y = 0;
            pos.z = Random.Range(-0.002f, 0.033f);
            Instantiate(stick, transform.position, stick.transform.rotation, transform).transform.localPosition = pos;
        }
    }
}
