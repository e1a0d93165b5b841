using UnityEngine;

public class TrucThangQuay : MonoBehaviour {
	private Vector3 canhQuatQuay = new Vector3(0, 1, 0);
	public float speed = 100.0f;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(GameObject.Find("Menu").GetComponent<Control>().GetIsPlay() && !GameObject.Find("Menu").GetComponent<Control>().GetIsPause())
		{
			CanhQuatQuay();
		}
	}
	private void CanhQuatQuay()
	{
		// speed is degrees per second about Y; 100 gives a full turn in 3.6 s.
		gameObject.transform.Rotate( new Vector3(0,speed*Time.deltaTime, 0));
	}
}
