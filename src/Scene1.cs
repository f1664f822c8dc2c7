using UnityEngine;

/// <summary>
/// Level 1: the planks wood4, wood3, wood2 and wood1 are laid in turn onto one target. Drag shows
/// the hint arrow on each grab and reports each snap here; the last plank finishes the level.
/// </summary>
public class Scene1 : MonoBehaviour {
	
	/// <summary>
	/// Called by Drag on a grab. The arrow moves to the given spot and shows; Drag hides it again
	/// on a drop.
	/// </summary>
	public void downArrow(float x, float y){
		GameObject.Find("Arrow").transform.localPosition = new Vector2(x, y);
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}
	
	// The steps are numbered in the order the planks are laid: wood4 first, wood1 last.
	public void wood1D(){
		GameObject.Find("wood4").GetComponent<AudioSource>().Play();
	}
	
	public void wood2D(){
		GameObject.Find("wood3").GetComponent<AudioSource>().Play();
	}
	
	public void wood3D(){
		GameObject.Find("wood2").GetComponent<AudioSource>().Play();
	}
	
	public void wood4D(){
		GameObject.Find("wood1").GetComponent<AudioSource>().Play();
		finishScene();
	}
	
	/// <summary>
	/// As in Scene2: the next button bounces in with an elastic ease over 0.7 s.
	/// </summary>
	void finishScene() {
		GameObject.Find("next").GetComponent<AudioSource>().Play();
		GameObject.Find("p1").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.067027f,"y",0.92f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
	}
	
	void nextlevel(){
		Application.LoadLevel("Scene2");
	}
}
