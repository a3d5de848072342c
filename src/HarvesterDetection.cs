/*
 * Drives a harvesting sequence from what lies directly below this object. Each frame a downward
 * raycast checks the hit collider's tag: a TruckHarvest collider snaps the vehicle to
 * StartPostion, shows the harvest button, dumper and parking marker, and freezes its physics for 2
 * seconds. A TruckOver collider finishes the level only once every child of FieldsToCrop is
 * inactive, snapping to EndPostion and reporting a win to the GameController on the object tagged
 * Uicamera 3 seconds later.
 */
using UnityEngine;
using System.Collections;

public class HarvesterDetection : MonoBehaviour
{
    public GameObject FieldsToCrop;
    public GameObject PointArrow;
    public GameObject OverParking;
    public GameObject Dumper;
    public GameObject StartPostion;
    public GameObject EndPostion;
    public GameObject CropParticles;
    public GameObject InsideHump;
    public GameObject BtnHarvest;
    RaycastHit hit;
    private bool done=true;
    // Use this for initialization
    void Start()
    {
    }
	
    // Update is called once per frame
    void Update()
    {
        if (Physics.Raycast(transform.position, Vector3.down, out hit))
        {


            if (hit.collider.tag == "TruckHarvest")
            {
                // The trigger collider is deactivated so this branch runs once.
                hit.collider.gameObject.SetActive(false);
                PointArrow.SetActive(false);
                OverParking.SetActive(true);
                Dumper.SetActive(true);
                BtnHarvest.SetActive(true);
                transform.position = StartPostion.transform.position;
                transform.rotation = StartPostion.transform.rotation;
                StartCoroutine(isKinematicForTime());


            }
            if (hit.collider.tag == "TruckOver")
            {
                // Reset before each check because CheckTask can only clear it; while any field
                // child is still active, the TruckOver collider stays and is rechecked every
                // frame.
                done = true;
                CheckTask();
                if (done)
                {
                hit.collider.gameObject.SetActive(false);
                transform.position = EndPostion.transform.position;
                transform.rotation = EndPostion.transform.rotation;
                CropParticles.SetActive(true);
                InsideHump.SetActive(true);
                // Stays kinematic to the end so the vehicle holds its end pose.
                rigidbody.isKinematic = true;
                StartCoroutine(GameOverAfterTime());
                } 
            }
        }
    }
    private void CheckTask()
    {
        foreach (Transform  child in FieldsToCrop.transform)
        {
            if (child.gameObject.activeSelf)
            {
                done = false;
            }
        }
                Debug.Log(done);
    }
    private IEnumerator isKinematicForTime()
    {
        rigidbody.isKinematic = true;
        yield return new WaitForSeconds(2f);
        rigidbody.isKinematic = false;
    }
    private IEnumerator GameOverAfterTime()
    {
        yield return new WaitForSeconds(3f);
        CropParticles.SetActive(false);
        GameObject.FindWithTag("Uicamera").GetComponent<GameController>().GameOverMessage(2);
    }
}
