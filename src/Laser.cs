using UnityEngine;

public class Laser : MonoBehaviour
{ 
    /// <summary>
    /// Reset on every shot but never read here.
    /// </summary>
    private float timer;                                    // Time since the last shot.
	private Ray shootRay;                                   // A ray from the gun end forwards.
	private RaycastHit shootHit;                            // A raycast hit to get information about what was hit.
	private LineRenderer gunLine;                           // Reference to the line renderer.
	public float range = 100f;
	void Awake ()
	{
		// Set up the references.
		gunLine = GetComponent <LineRenderer> ();
	}

	
	void Update ()
	{
		// Add the time since Update was last called to the timer.
		timer += Time.deltaTime;

		// If the mouse button is pressed...
		if(Input.GetMouseButtonDown(0))
		{
			// ... shoot the gun.
			Shoot ();
		}
	}

	
	public void DisableEffects ()
	{
		// Disable the line renderer.
		gunLine.enabled = false;
	}


	void Shoot ()
	{
		// Reset the timer.
		timer = 0f;

		// Enable the line renderer and set the started position.
		gunLine.enabled = true;
		// Both ends are set on every shot, so the beam is redrawn from the current gun position
		// each time.
		gunLine.SetPosition (0, transform.position);

		// Set the shootRay so that it starts at the end of the gun and points forward from the barrel.
		shootRay.origin = transform.position;
		// The gun fires along its local right axis, so rotating the object turns the beam.
		shootRay.direction = transform.right;

		// If the ray hits...
		if(Physics.Raycast (shootRay, out shootHit, range))
		{
            // Set the second position of the line renderer to the point the raycast hit.
            gunLine.SetPosition(1, shootHit.point);
		}
		else
		{
			// If the raycast didn't hit set the second position of the line renderer to the fullest extent of the gun's range.
			gunLine.SetPosition (1, shootRay.origin + shootRay.direction * range);
		}
	}

}
