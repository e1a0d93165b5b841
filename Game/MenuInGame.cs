/*
 * Handles clicks on the in-game menu buttons, chosen by the clicked object's name. Resume hides
 * the menu and clears pause through the Control component on "Menu". Again reloads DaoTau. Quit
 * destroys the round objects and loads Menu. Restart reloads the scene whose round-named object is
 * present.
 */
using UnityEngine;

public class MenuInGame : MonoBehaviour {

	void OnMouseDown()
	{
		//show menu trong game
		if(gameObject.name == "Resume")
		{
			GameObject.Find("Menu").GetComponent<Control>().SetIsMenu(false);//set isMenu de cho phep _ method HiddenMenuInGame In Class Control
			GameObject.Find("Menu").GetComponent<Control>().HidenMenuInGame();
			GameObject.Find("Menu").GetComponent<Control>().SetIsPause(false);

		}
		if(gameObject.name == "Again")
		{
			Application.LoadLevel("DaoTau");
		}
		if(gameObject.name == "Quit")
		{
			DeleteAllObjectInGame();
			Application.LoadLevel("Menu");
		}
		if(gameObject.name=="Restart")
		{
			// Each round check is independent, so any round object that exists triggers its own
			// LoadLevel call.
			if(GameObject.Find("DaoTau"))
			{
				Application.LoadLevel("DaoTau");
			}
			if(GameObject.Find("BenCang"))
			{
				Application.LoadLevel("BenCang");
			}
			if(GameObject.Find("PhucKich"))
			{
				Application.LoadLevel("PhucKich");
			}
			if(GameObject.Find("GiaiCuu"))
			{
				Application.LoadLevel("GiaiCuu");
			}
			if(GameObject.Find("NhiemVuCuoiCung"))
			{
				Application.LoadLevel("NhiemVuCuoiCung");
			}
		}
	}
	/// <summary>
	/// Removes every round-named object before Menu loads; Restart depends on these objects to tell
	/// which round is running.
	/// </summary>
	public void DeleteAllObjectInGame()
	{
		Destroy(GameObject.Find("DaoTau"));
		Destroy(GameObject.Find("BenCang"));
		Destroy(GameObject.Find("PhucKich"));
		Destroy(GameObject.Find("GiaiCuu"));
		Destroy(GameObject.Find("NhiemVuCuoiCung"));
	}
}
