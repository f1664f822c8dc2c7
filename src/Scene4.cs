using UnityEngine;

/// <summary>
/// Level 4: one pipe goes into five holes in turn. GameManager's pipe1 to pipe5 say which hole is
/// current; Drag snaps the pipe only into that hole and reports it here. After each of the first
/// four holes the same pipe comes back to its start to be placed again.
/// </summary>
public class Scene4 : MonoBehaviour {
	
	private Vector3 pipeStart;
	
	void Start () {
		GameManager.Instance.pipe1 = true;
		GameManager.Instance.pipe2 = false;
		GameManager.Instance.pipe3 = false;
		GameManager.Instance.pipe4 = false;
		GameManager.Instance.pipe5 = false;
		pipeStart = GameObject.Find("pipe").transform.localPosition;
	}
	
	/// <summary>
	/// Called by Drag on a grab, as in Scene1.
	/// </summary>
	public void downArrow(float x, float y){
		GameObject.Find("Arrow").transform.localPosition = new Vector2(x, y);
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}
	
	public void fillB1(){
		GameManager.Instance.pipe1 = false;
		GameManager.Instance.pipe2 = true;
		nextPipe("B1");
	}
	
	public void fillB2(){
		GameManager.Instance.pipe2 = false;
		GameManager.Instance.pipe3 = true;
		nextPipe("B2");
	}
	
	public void fillB3(){
		GameManager.Instance.pipe3 = false;
		GameManager.Instance.pipe4 = true;
		nextPipe("B3");
	}
	
	public void fillB4(){
		GameManager.Instance.pipe4 = false;
		GameManager.Instance.pipe5 = true;
		nextPipe("B4");
	}
	
	public void fillB5(){
		GameManager.Instance.pipe5 = false;
		GameObject.Find("B5").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		finishScene();
	}
	
	/// <summary>
	/// The hole shows filled, and the pipe goes back to its start. Drag has removed its collider
	/// and itself on the snap, so the pipe gets new ones to be grabbed again.
	/// </summary>
	void nextPipe(string hole){
		GameObject.Find(hole).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("pipe").transform.localPosition = pipeStart;
		GameObject.Find("pipe").AddComponent<BoxCollider>();
		GameObject.Find("pipe").AddComponent<Drag>();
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
		Application.LoadLevel("Scene5");
	}
}
