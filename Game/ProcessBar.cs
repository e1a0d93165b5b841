/*
 * Moves the object forward at 0.5 units per second and plays its default animation each physics
 * tick, until it collides with an object named "End".
 */
using UnityEngine;

public class ProcessBar : MonoBehaviour {
	private float speedMen;
	private bool isPlay;
	// Use this for initialization
	void Start () {

		speedMen=0.5f;
		isPlay=true;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(isPlay)
		{
			gameObject.transform.Translate(Vector3.forward*Time.deltaTime*speedMen);
			gameObject.animation[gameObject.animation.clip.name].speed = 1;
			gameObject.animation.Play();
		}
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name == "End")
		{
			isPlay=false;
		}
	}

}
