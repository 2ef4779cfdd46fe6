// Stand-in for the ad service: it shows no ads, it only says what it did.
using UnityEngine;

public static class AdsManager
{
	public static void LoadStartApp () { Debug.Log ("AdsManager: StartApp ad loaded"); }
	public static void ShowStartApp () { Debug.Log ("AdsManager: StartApp ad shown"); }
}
