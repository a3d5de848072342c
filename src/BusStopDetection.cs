/*
 * Casts a ray straight down from this object every frame. When the ray lands on a collider tagged
 * parking through parking9 while isLoaded is false, it turns on the drop point with the matching
 * number, starts the hit object's CharacterForward movement, and hides that stop's first child and
 * BoxCollider. Parking then freezes this object's Rigidbody for two seconds before GoAhead
 * releases it. The static isLoaded flag blocks any further stop until it is cleared. Any passenger
 * that enters this object's trigger is hidden.
 */
using UnityEngine;

public class BusStopDetection : MonoBehaviour
{
 
    RaycastHit hit;
    /// <summary>
    /// Static, so it is shared by every instance. Start clears it and Parking sets it, and while it
    /// is true every parking tag is ignored. Nothing in this file sets it back to false after
    /// Start, so the next stop is served only once other code clears it.
    /// </summary>
    public static bool isLoaded;
    public GameObject DropPlace;
    public GameObject MapPointer;
    /// <summary>
    /// Refilled from the hit stop each time one is served, so it holds the CharacterForward of the
    /// last stop served.
    /// </summary>
    CharacterForward forward_script;
   
 
    void Start()
    {
        // Each instance clears the shared flag as it starts, so an instance that starts late also
        // resets a load made by another instance.
        isLoaded = false;
    }
    void Update()
    {
        // The ray follows this object's local down axis and has no length limit, so it reports the
        // first collider below at any distance. If nothing is hit, the frame does nothing.
        if (Physics.Raycast(transform.position, -transform.up, out hit))
        {
            // Every numbered block repeats these steps for its own parking tag and the drop tag
            // with the same suffix, for example parking3 with drop3. Once one block runs, Parking
            // sets isLoaded, so no later block can fire in the same frame.
            if (hit.collider.tag == "parking" && (BusStopDetection.isLoaded == false))
            {
                    // The drop object is looked up by tag twice. FindGameObjectWithTag returns
                    // null when no active object has the tag, so a missing drop point throws here,
                    // before the stop is marked as served.
                    GameObject.FindGameObjectWithTag("drop").transform.GetChild(0).gameObject.SetActive(true);
                    GameObject.FindGameObjectWithTag("drop").GetComponent<BoxCollider>().enabled = true;
                // The hit object must carry CharacterForward. Without it, Move_forward throws and
                // the rest of the block is skipped for this frame.
                forward_script = hit.transform.GetComponent<CharacterForward>();
                forward_script.Move_forward();
                    // Hiding the stop's first child and disabling its BoxCollider lets later rays
                    // pass through this stop.
                    hit.transform.GetChild(0).gameObject.SetActive(false);
                 hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                Parking();
                    
            }

            // Same steps as the parking block, for parking1 and drop1.
            if (hit.collider.tag == "parking1" && (BusStopDetection.isLoaded == false))
            {
                
                GameObject.FindGameObjectWithTag("drop1").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("drop1").GetComponent<BoxCollider>().enabled = true;
                forward_script = hit.transform.GetComponent<CharacterForward>();
                forward_script.Move_forward();
                hit.transform.GetChild(0).gameObject.SetActive(false);
                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                Parking();

            }

            if (hit.collider.tag == "parking2" && (BusStopDetection.isLoaded == false))
            {
                GameObject.FindGameObjectWithTag("drop2").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("drop2").GetComponent<BoxCollider>().enabled = true;
                forward_script = hit.transform.GetComponent<CharacterForward>();
                forward_script.Move_forward();
                hit.transform.GetChild(0).gameObject.SetActive(false);
                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                Parking();

            }

            if (hit.collider.tag == "parking3" && (BusStopDetection.isLoaded == false))
            {

                GameObject.FindGameObjectWithTag("drop3").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("drop3").GetComponent<BoxCollider>().enabled = true;
                forward_script = hit.transform.GetComponent<CharacterForward>();
                forward_script.Move_forward();
                hit.transform.GetChild(0).gameObject.SetActive(false);
                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                Parking();
              
            }

            if (hit.collider.tag == "parking4" && (BusStopDetection.isLoaded == false))
            {
                GameObject.FindGameObjectWithTag("drop4").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("drop4").GetComponent<BoxCollider>().enabled = true;
                forward_script = hit.transform.GetComponent<CharacterForward>();
                forward_script.Move_forward();
                hit.transform.GetChild(0).gameObject.SetActive(false);
                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                Parking();
                
            }

            if (hit.collider.tag==  "parking5" && (BusStopDetection.isLoaded == false))
            {
                GameObject.FindGameObjectWithTag("drop5").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("drop5").GetComponent<BoxCollider>().enabled = true;
                forward_script = hit.transform.GetComponent<CharacterForward>();
                forward_script.Move_forward();
                hit.transform.GetChild(0).gameObject.SetActive(false);
                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                Parking();

            }

            if (hit.collider.tag == "parking6" && (BusStopDetection.isLoaded == false))
            {
                GameObject.FindGameObjectWithTag("drop6").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("drop6").GetComponent<BoxCollider>().enabled = true;
                forward_script = hit.transform.GetComponent<CharacterForward>();
                forward_script.Move_forward();
                hit.transform.GetChild(0).gameObject.SetActive(false);
                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                Parking();

            }

            if (hit.collider.tag == "parking7" && (BusStopDetection.isLoaded == false))
            {
                GameObject.FindGameObjectWithTag("drop7").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("drop7").GetComponent<BoxCollider>().enabled = true;
                forward_script = hit.transform.GetComponent<CharacterForward>();
                forward_script.Move_forward();
                hit.transform.GetChild(0).gameObject.SetActive(false);
                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                Parking();

            }

            if (hit.collider.tag == "parking8" && (BusStopDetection.isLoaded == false))
            {
                GameObject.FindGameObjectWithTag("drop8").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("drop8").GetComponent<BoxCollider>().enabled = true;
                forward_script = hit.transform.GetComponent<CharacterForward>();
                forward_script.Move_forward();
                hit.transform.GetChild(0).gameObject.SetActive(false);
                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                Parking();

            }

            if (hit.collider.tag == "parking9" && (BusStopDetection.isLoaded == false))
            {
                GameObject.FindGameObjectWithTag("drop9").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("drop9").GetComponent<BoxCollider>().enabled = true;
                forward_script = hit.transform.GetComponent<CharacterForward>();
                forward_script.Move_forward();
                hit.transform.GetChild(0).gameObject.SetActive(false);
                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                Parking();

            }
        }
      
    }

    /// <summary>
    /// Any collider tagged passenger that enters is deactivated rather than destroyed, so it stays
    /// in the scene but stops being drawn or colliding.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
       
        
        if (other.tag == "passenger")
        {
            other.gameObject.SetActive(false);
            
        }
    }
    /// <summary>
    /// Hands the Rigidbody back to physics. It is reached through the Invoke in Parking.
    /// </summary>
    void GoAhead()
    {
        GetComponent<Rigidbody>().isKinematic = false;
    }
    /// <summary>
    /// Making the Rigidbody kinematic stops physics from moving this object, so it holds still at
    /// the stop. Invoke calls GoAhead by its string name after 2 seconds, so renaming GoAhead would
    /// silently stop the release.
    /// </summary>
    void Parking(){
        GetComponent<Rigidbody>().isKinematic = true;
        isLoaded = true;
        Invoke("GoAhead", 2f);
    }

}
