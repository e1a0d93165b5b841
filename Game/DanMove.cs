using UnityEngine;

public class DanMove : MonoBehaviour {
	public float speed = 50.0f;
	private float timeDestroy;

	// Use this for initialization
	void Start () {
		// The bullet flies 2 s, then goes so that the next shot can come.
		timeDestroy = Time.time + 2.0f;
	}

	// Its Rigidbody is frozen, so the bullet moves itself along its forward axis.
	void FixedUpdate () {
		gameObject.transform.Translate(Vector3.forward*Time.deltaTime*speed);
		if(timeDestroy - Time.time < 0)
		{
			Destroy(gameObject);
		}
	}
}
