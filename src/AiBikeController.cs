/*
 * Moves the object around a loop of waypoint transforms: each frame it turns to face the current
 * target and moves forward, and touching a tagged trigger either advances the target or resets it
 * to zero.
 */
using UnityEngine;

public class AiBikeController : MonoBehaviour {

    public Transform[] waypoints; 
    int target;
    // Use this for initialization
    void Start () {
        
        target = 0;
        
    }
    
    // Update is called once per frame
    void Update () {

        transform.LookAt(waypoints[target]);

        // Moves one unit per second along the object's own forward axis.
        transform.Translate(Vector3.forward * Time.deltaTime * 1f);
    }

    void OnTriggerEnter(Collider other){
        
        if (other.gameObject.tag == "waypoint")
        {
            
            
            target += 1;
        }
        if (other.gameObject.tag == "LastWaypoint")
        {
            
            
            // Going back to index zero makes the route repeat from the first waypoint.
            target =0;
        }
    }

}
