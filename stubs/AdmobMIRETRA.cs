// Plain stand-in for the ad plug-in's AdmobMIRETRA script: it shows no ads and only records that
// the banner is hidden.
using UnityEngine;

public class AdmobMIRETRA : MonoBehaviour
{
	public bool bannerHidden;

	public void hideBanner ()
	{
		bannerHidden = true;
	}
}
