/*
 * Aims and fires at tanks: each frame it scans a 65 unit sphere for a collider tagged armytank,
 * turns to face it and marks it in range. When in range and off cooldown it raycasts 65 units
 * forward, spawns a Bullet prefab at the muzzle 0.1 seconds later and sends ArmyHealthDamage to
 * whatever the ray hit, then waits 0.5 seconds before firing again.
 */
using System.Collections;
using UnityEngine;

public class HitInRange : MonoBehaviour {


    public float RangeDistance;
    private RaycastHit hit;
    private bool IsInRange;

    GameObject instantiatedBullet;
    public Transform muzzleTransform;
    GameObject bullet;
    
    private bool IsFire;
	// Use this for initialization
	void Start () {
        IsFire = true;
        bullet = (GameObject)Resources.Load("Bullet");
	}
	
	// Update is called once per frame
	void Update () {
        // Uses IsInRange from the previous frame's scan, since the scan runs below.
        if (IsInRange && IsFire)
        {
            if (Physics.Raycast(transform.position, transform.forward, out hit, 65))
            {

                Debug.DrawRay(transform.position, transform.forward * 60, Color.green);
                StartCoroutine(DelayedShot(0.1f));
                hit.collider.SendMessage("ArmyHealthDamage", SendMessageOptions.DontRequireReceiver);
            }
            // Cooldown starts even when the ray hits nothing.
            IsFire = false;
            Invoke("WaitandFire", 0.5f);
        }
        Collider[] colliders = Physics.OverlapSphere(transform.position, 65);
        // Ends true only when a tank is found, since the break skips the reset; with no colliders
        // at all the previous value is kept.
        foreach (Collider col in colliders)
        {
            if (col.gameObject.tag == "armytank")
            {
                transform.LookAt(col.gameObject.transform);
                IsInRange = true;
                break;
            }
            IsInRange = false;
        }
	}
    private void WaitandFire()
    {
        IsFire = true;
    }
    IEnumerator DelayedShot(float delay)
    {
        yield return new WaitForSeconds(delay);
        instantiatedBullet = (GameObject)Instantiate(bullet, muzzleTransform.position, muzzleTransform.rotation);
        // 150 units per second along the muzzle's forward axis.
        instantiatedBullet.rigidbody.velocity = muzzleTransform.TransformDirection(Vector3.forward * 150.0f);
        StopCoroutine("DelayedShot");
        
    }

}
