/*
 * Fires the gun while the game is playing. Each physics tick first clears old effects. Then, if
 * the gun reports a shot, it spawns a muzzle flash, a bullet and a gunshot sound by cloning
 * template objects found by name. The clones are renamed fire_head, weapon_dan and _tiengsung so
 * later lookups can find them. The flash is removed every tick, while sound clones and
 * fire_shoot_men objects are removed on a three-second timer.
 */
using UnityEngine;

public class Shot : MonoBehaviour {
	private GameObject dan;
	private bool isUpdate;
	private float timeSpace;
	private GameObject fire_gun;

	public int numberShoot;

	private float timeFire;
	// Use this for initialization
	void Start () {
		numberShoot = 0;
		timeSpace = Time.time + 0.5f;
		timeFire = Time.time + 3.0f;
	}

	// Update is called once per frame
	void FixedUpdate () {
		if(GameObject.Find("Menu").GetComponent<Control>().GetIsPlay())
		{
			// ClearEffects runs first so a flash made in this tick survives until the next one.
			ClearEffects();
			HandleShoot();


			// Keeps the current flash at the bullet template's position.
			if(GameObject.Find("fire_head"))
			{
				GameObject.Find("fire_head").transform.position = GameObject.Find ("weapon_dan_mau").transform.position;
			}
		}
	}

	private void HandleShoot()
	{
		// Fires only when DriveFlak37 on "sung" reports isShot, at least 0.5 s have passed since
		// the last shot, and no object named weapon_dan exists. At most one bullet is alive at a
		// time.
		if(GameObject.Find("sung").GetComponent<DriveFlak37>().isShot && timeSpace - Time.time < 0 &&  GameObject.Find ("weapon_dan")==null)
		{
			Vector3 pos = GameObject.Find ("weapon_dan_mau").transform.position;
			fire_gun =(GameObject) Instantiate (GameObject.Find ("lua_dau_sung"), pos, GameObject.Find ("weapon_dan_mau").transform.rotation);
			fire_gun.name = "fire_head";

			dan = (GameObject)Instantiate(GameObject.Find("weapon_dan_mau"), pos, GameObject.Find("weapon_dan_mau").transform.rotation);
			dan.particleSystem.enableEmission = true;
			dan.name = "weapon_dan";
			dan.transform.localScale = GameObject.Find ("weapon_dan_mau").transform.localScale;
			dan.AddComponent<SphereCollider>();
			dan.AddComponent<DanMove>();
			// Gravity is off and all constraints are frozen, so physics neither drops nor pushes
			// the bullet; the collider and rigidbody still let it take part in collisions.
			Rigidbody rb = dan.AddComponent<Rigidbody>();
			rb.useGravity = false;
			rb.constraints = RigidbodyConstraints.FreezeAll;

			UpdatePosition (GameObject.Find ("weapon_dan"));
			UpdateScale(GameObject.Find("weapon_dan"));

			timeSpace = Time.time + 0.5f;

			GameObject gun_sound = (GameObject)Instantiate(GameObject.Find("tiengsung"), 
			                                               GameObject.Find("tiengsung").transform.position, 	
			                                               GameObject.Find("tiengsung").transform.rotation);
			gun_sound.name = "_tiengsung";
			gun_sound.GetComponent<AudioSource>().enabled = true;
		}
	}

	private void ClearEffects()
	{
		Destroy(GameObject.Find("fire_head"));


		// Runs once every 3 s: destroys one fire_shoot_men and one _tiengsung object, then
		// restarts the timer.
		if(timeFire - Time.time < 0)
		{
			
			if(GameObject.Find("fire_shoot_men"))
			{Destroy(GameObject.Find("fire_shoot_men"));
			}
			
			if(GameObject.Find("_tiengsung"))
			{
				Destroy(GameObject.Find("_tiengsung"));
			}
			timeFire = Time.time + 3.0f;
		}
	}

	private void UpdatePosition(GameObject obj)
	{
		if(obj.transform.position != GameObject.Find("weapon_dan_mau").transform.position)
		{
			obj.transform.position = GameObject.Find("weapon_dan_mau").transform.position;
		}
	}

	private void UpdateScale(GameObject obj)
	{
		if(obj.transform.localScale != GameObject.Find ("weapon_dan_mau").transform.localScale)
		{
			obj.transform.localScale = GameObject.Find ("weapon_dan_mau").transform.localScale;
		}
	}

}
