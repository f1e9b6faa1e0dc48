/*
 * Keeps a rigidbody bouncing, freezing it and hiding its children's renderers when the world scale
 * drops below a limit and resuming when the scale rises above it. Scale changes arrive as OnScale
 * messages; the limit is computed once in Awake from the starting speed and size.
 */
using System;
using UnityEngine;

[Serializable]
public class FlyBounce : MonoBehaviour
{
	public float xVel;

	public float yVel;

	public float worldScaleLimitConstant = 0.03f;

	[NonSerialized]
	public float scaleLimit;

    public bool alive = true;

    public virtual void Awake()
    {
        Go();
        // scaleLimit is still 0 here, so a scale of 1 never stops the object.
        CheckScale(1);
        // scaleLimit = constant × speed / size; e.g. speed 2 and size 1 give ratio 0.5 and limit
        // 0.03 / 0.5 = 0.06.
        float velMag = rigidbody.velocity.magnitude;
		float scaleMag = transform.localScale.magnitude;
		float ratio = scaleMag / velMag;
		scaleLimit = worldScaleLimitConstant / ratio;
		print("scaleLimit is " + scaleLimit);
    }
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		// Takes x and y from the collision's relative velocity and keeps z.
		rigidbody.velocity = new Vector3(collision.relativeVelocity.x, rigidbody.velocity.y, rigidbody.velocity.z);
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, collision.relativeVelocity.y, rigidbody.velocity.z);
	}

	public virtual void OnScale(float[] args)
	{
		CheckScale(args[0]);
	}

    public virtual void CheckScale(float worldScale)
    {
        if (alive && worldScale < scaleLimit) { Stop(); return; }
        if (!alive && worldScale > scaleLimit) { Go(); return; }
    }

    public virtual void Stop()
    {
        // Saved so that Go can restore the x and y velocity later.
        xVel = rigidbody.velocity.x;
	    yVel = rigidbody.velocity.y;
        rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, rigidbody.velocity.z);
        rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z);
        alive = false;
        foreach (Transform child in transform) { child.renderer.enabled = false; }
    }

    public virtual void Go()
    {
        rigidbody.velocity = new Vector3(xVel, rigidbody.velocity.y, rigidbody.velocity.z);
        rigidbody.velocity = new Vector3(rigidbody.velocity.x, yVel, rigidbody.velocity.z);
        alive = true;
        foreach (Transform child in transform) { child.renderer.enabled = true; }
    }

	public virtual void Main()
	{
	}
}
