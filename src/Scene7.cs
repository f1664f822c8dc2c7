using UnityEngine;

/// <summary>
/// Level 7, the power plant. Drag reports each of the first eight snaps here by calling the method
/// named for the part whose turn comes next, and the hint arrow goes above that part. The last four
/// parts set GameManager flags instead, which Update reads to finish the level.
/// </summary>
public class Scene7 : MonoBehaviour {
	
	private bool finished;
	
	void Start () {
		GameManager.Instance.turbine2 = false;
		GameManager.Instance.coil = false;
		GameManager.Instance.genr = false;
		GameManager.Instance.trans = false;
	}
	
	public void machine(){
		arrowAbove("machine");
	}
	
	public void BaseD(){
		arrowAbove("base");
	}
	
	public void gear(){
		arrowAbove("gear");
	}
	
	public void gear1(){
		arrowAbove("gear1");
	}
	
	public void gate(){
		arrowAbove("gate");
	}
	
	public void holes(){
		arrowAbove("holes");
	}
	
	public void holes1(){
		arrowAbove("holes1");
	}
	
	public void turbine(){
		arrowAbove("turbine");
	}
	
	/// <summary>
	/// The arrow shows one unit above the part. Drag hides it again when a part is grabbed.
	/// </summary>
	void arrowAbove(string part){
		GameObject.Find("Arrow").transform.localPosition = GameObject.Find(part).transform.localPosition + new Vector3(0f, 1f, 0f);
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
		// Once the last four parts are all placed, the level is finished, once. No later level is
		// named for this one, so no next button comes in.
		if (!finished && GameManager.Instance.turbine2 && GameManager.Instance.coil && GameManager.Instance.genr && GameManager.Instance.trans) {
			finished = true;
			GameObject.Find("next").GetComponent<AudioSource>().Play();
			GameObject.Find("p1").GetComponent<ParticleSystem>().Play();
		}
	}
}
