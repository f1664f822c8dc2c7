using UnityEngine;

/// <summary>
/// Level 5: the bricks greenB, purpleB, blueB, redB and greyB go onto their own boxes. Drag reports
/// each snap here; greyB, the last, finishes the level.
/// </summary>
public class Scene5 : MonoBehaviour {
	
	public void brickD2(){
		GameObject.Find("greenB").GetComponent<AudioSource>().Play();
	}
	
	public void brickD3(){
		GameObject.Find("purpleB").GetComponent<AudioSource>().Play();
	}
	
	public void brickD4(){
		GameObject.Find("blueB").GetComponent<AudioSource>().Play();
	}
	
	public void brickD5(){
		GameObject.Find("redB").GetComponent<AudioSource>().Play();
	}
	
	public void finish(){
		GameObject.Find("greyB").GetComponent<AudioSource>().Play();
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
		Application.LoadLevel("Scene6");
	}
}
