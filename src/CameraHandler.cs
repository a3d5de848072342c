/*
 * Each SwitchCam call toggles between the main camera and an inside view. It flips Switched,
 * disables or enables the camera on the object named Main Camera, and shows the inside camera,
 * side cameras and dashboard while hiding the life image, or the reverse.
 */
using UnityEngine;

public class CameraHandler : MonoBehaviour {
    public GameObject InsiderCam;
    public GameObject SideViewCams;
    public GameObject Dashboard;
    public GameObject LifeImage;
    bool Switched;
    private void Start()
    {
        
    }
	void Update () {
       
	
	}
    public void SwitchCam()
    {
        if (Switched == false)
        {
            Switched = true;
            // The camera is found by name on every call. If no active object is named Main Camera,
            // Find returns null and this line throws.
            GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
            InsiderCam.SetActive(true);
            SideViewCams.SetActive(true);
            Dashboard.SetActive(true);
            LifeImage.SetActive(false);
        }
        else
        {
            Switched = false;
            GameObject.Find("Main Camera").GetComponent<Camera>().enabled = true;
            InsiderCam.SetActive(false);
            SideViewCams.SetActive(false);
            Dashboard.SetActive(false);
            LifeImage.SetActive(true);
        }
    }
}
