using UnityEngine;

public class DriveFlak37 : MonoBehaviour {
	public bool isShot;

	/// <summary>
	/// The gun fires while it is held; Shot reads isShot each tick.
	/// </summary>
	void OnMouseDown()
	{
		isShot=true;
	}
	void OnMouseUp()
	{
		isShot=false;
	}
}
