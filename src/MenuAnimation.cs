/*
 * Slides menu items in with iTween at start. The title is matched by part of its name and each
 * button by its exact name. Button delays of 0, 0.3 and 0.7 seconds make them arrive in turn.
 */
using UnityEngine;

public class MenuAnimation : MonoBehaviour {

	void Start () {
		if(gameObject.name.Contains("Title"))
			iTween.MoveTo(gameObject, iTween.Hash("y",0.6f,"time",2,"delay",0,"onupdate","myUpdateFunction"));
		
		if(gameObject.name=="PlayButton")
			iTween.MoveTo(gameObject, iTween.Hash("x",1.1f,"time",2,"delay",0,"onupdate","myUpdateFunction"));
		
		if(gameObject.name=="RateUsButton")
			iTween.MoveTo(gameObject, iTween.Hash("x",1.1f,"time",2,"delay",0.3f,"onupdate","myUpdateFunction"));
		
		if(gameObject.name=="MoreAppsButton")
			iTween.MoveTo(gameObject, iTween.Hash("x",1.1f,"time",2,"delay",0.7f,"onupdate","myUpdateFunction"));
	}
}
