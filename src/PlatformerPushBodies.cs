using System;
using UnityEngine;

[System.Serializable]
public class PlatformerPushBodies : MonoBehaviour {

	public float pushPower = 0.5f;
	
	public LayerMask pushLayers = -1;
	private PlatformerController controller;
	
	public void Start () {
		controller = (PlatformerController)GetComponent(typeof(PlatformerController));
	}
	
	public void OnControllerColliderHit (ControllerColliderHit hit) {
		Rigidbody body = hit.collider.attachedRigidbody;
		// no rigidbody
		if (body == null || body.isKinematic)
			return;

		// Only push rigidbodies in the right layers
		int bodyLayerMask = 1 << body.gameObject.layer;
		// Only bodies whose layer bit is set in pushLayers are pushed.
		if ((bodyLayerMask & pushLayers.value) == 0)
			return;

		// We dont want to push objects below us
		if(hit.moveDirection.y < -0.3f)
			return;

		// Calculate push direction from move direction,
		// we only push objects to the sides never up and down
		var pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);

		// If you know how fast your character is trying to move,
		// then you can also multiply the push velocity by that.
		
		// Apply the push
		body.velocity = pushDir * pushPower * Mathf.Min(controller.GetSpeed(), controller.movement.walkSpeed);
	}
}
