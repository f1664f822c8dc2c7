/*
 * Runs a four-truck sequence in which the player drives each truck off screen with the forward and
 * backward tk2d buttons. Start brings the first truck in. Each truck's arrival callback unlocks
 * one button, and Update watches each truck's x position. Once a truck crosses its threshold,
 * Update locks the button and sends the truck off, and the departure callback brings in the next
 * truck. iTween callbacks and tk2dButton handlers call these methods by their string names, so
 * renaming a method breaks the chain silently. After the fourth truck leaves, finishScene hides
 * both buttons and shows the "next" object.
 */
using UnityEngine;

/// <summary>
/// Every object is fetched with GameObject.Find on each use, so the scene must hold active objects
/// with exactly these names; if one is missing, the first member access on the null result throws.
/// </summary>
public class Scene2 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// At 2 units per second, the truck enters to x = -3.378661. This is outside Update's
		// trigger range, so arrival cannot start the exit. On completion iTween calls truck() on
		// this gameObject.
		iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", -3.378661f,"y", -0.4131461f,"speed", 2f, "easetype", iTween.EaseType.linear,"oncomplete", "truck","oncompletetarget", gameObject));
		GameObject.Find("soilpar").GetComponent<ParticleSystem>().Play();
		// A target of -1080 is three full turns, repeated by the loop type. Negative z pairs with
		// motion toward +x and positive z with motion toward -x, as in Tbackward.
		iTween.RotateTo(GameObject.Find("tyre1"), iTween.Hash("z",-1080f, "speed", 200f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("tyre2"), iTween.Hash("z",-1080f, "speed", 200f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		// Alpha 109/255 (about 0.43) dims a button, and disabling its tk2dButton makes it ignore
		// touches; the two always change together to lock or unlock a button.
		GameObject.Find("forward").GetComponent<tk2dSprite>().color = new Color( 1f,1f,1f,109f/255f);
		GameObject.Find("backward").GetComponent<tk2dSprite>().color = new Color( 1f,1f,1f,109f/255f);	
		GameObject.Find("forward").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("backward").GetComponent<tk2dButton>().enabled = false;
		// Stays false until truck() sets it true on the first truck's arrival.
		GameManager.Instance.roller = false;
	}
	
	/// <summary>
	/// The first truck's arrival callback stops its dust and tyres and unlocks only forward;
	/// backward stays locked until truck2 arrives.
	/// </summary>
	void truck(){
		GameManager.Instance.roller = true;
		GameObject.Find("soilpar").GetComponent<ParticleSystem>().Stop();
		iTween.Stop( GameObject.Find("tyre1"));
		iTween.Stop( GameObject.Find("tyre2"));
		
		GameObject.Find("forward").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("forward").GetComponent<tk2dSprite>().color = new Color( 1f,1f,1f,1f);	
	}
	
	/// <summary>
	/// The target 2.563751 lies 1.1 units past Update's 1.463751 threshold, so Update takes over
	/// before this tween finishes and redirects the truck to 6.430064.
	/// </summary>
	void Tforward1(){
		GameObject.Find("soilpar").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 2.563751f,"y",-0.4131461f,"speed",2f,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("tyre1"), iTween.Hash("z",-1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("tyre2"), iTween.Hash("z",-1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}
	/// <summary>
	/// Releasing the button halts the truck and tyres wherever they are; pressing again restarts
	/// Tforward1 from that position.
	/// </summary>
	void Tstop1(){
		
		GameObject.Find("soilpar").GetComponent<ParticleSystem>().Stop();
		iTween.Stop(GameObject.Find("DepthMask"));
		iTween.Stop(GameObject.Find("truck"));
		iTween.Stop(GameObject.Find("tyre1"));
		iTween.Stop(GameObject.Find("tyre2"));
		
	}
	
	/// <summary>
	/// Rebinds the forward button's handlers to truck3 before truck3 is ever moved. The button
	/// stays locked until stoptyre2 enables it, once truck3 has stopped.
	/// </summary>
	void truckS1(){
		iTween.MoveTo(GameObject.Find("truck2"), iTween.Hash("x", 3.86896f,"y",-1.117299f,"speed",2f,"easetype",iTween.EaseType.linear,"oncomplete", "stoptyre1","oncompletetarget", gameObject));
		
		iTween.RotateTo(GameObject.Find("tyre11"), iTween.Hash("z",-1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("tyre22"), iTween.Hash("z",-1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		
		GameObject.Find("forward").GetComponent<tk2dButton>().TouchDown = "Tforward2";
		GameObject.Find("forward").GetComponent<tk2dButton>().TouchUp = "T3stop";
		GameObject.Find("soilpar2").GetComponent<ParticleSystem>().Play();
	}
	
	/// <summary>
	/// Called when truck2 reaches x = 3.86896; unlocking backward lets the player drive it with
	/// Tbackward and T2stop.
	/// </summary>
	void stoptyre1(){
		iTween.Stop( GameObject.Find("tyre11"));
		iTween.Stop( GameObject.Find("tyre22"));
		GameObject.Find("soilpar2").GetComponent<ParticleSystem>().Stop();
		
		GameObject.Find("backward").GetComponent<tk2dSprite>().color = new Color( 1f,1f,1f,1f);	
		
		GameObject.Find("backward").GetComponent<tk2dButton>().enabled = true;
	}
	
	/// <summary>
	/// The target -2.551503 lies past Update's -1.963319 threshold for truck2, so holding backward
	/// long enough always triggers the exit.
	/// </summary>
	void Tbackward(){
		GameObject.Find("soilpar2").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("truck2"), iTween.Hash("x", -2.551503f,"y",-1.117299f,"speed",2f,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("tyre11"), iTween.Hash("z",1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("tyre22"), iTween.Hash("z",1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}
	
	/// <summary>
	/// Like Tstop1 but for truck2, its tyres and soilpar2, so releasing backward freezes the truck
	/// mid-drive.
	/// </summary>
	void T2stop(){
		GameObject.Find("soilpar2").GetComponent<ParticleSystem>().Stop();
		iTween.Stop(GameObject.Find("DepthMask"));
		iTween.Stop(GameObject.Find("truck2"));
		iTween.Stop(GameObject.Find("tyre11"));
		iTween.Stop(GameObject.Find("tyre22"));
	}
	
	/// <summary>
	/// Brings truck3 in and points the backward handlers at truck4 ahead of its turn. Forward is
	/// unlocked in stoptyre2, once truck3 has stopped.
	/// </summary>
	void truckS2() {
		iTween.MoveTo(GameObject.Find("truck3"), iTween.Hash("x",-3.245538f,"y",-1.792978f,"speed",2f,"easetype",iTween.EaseType.linear,"oncomplete","stoptyre2","oncompletetarget",gameObject));
		iTween.RotateTo (GameObject.Find ("tyre33"), iTween.Hash ("z", 1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find ("tyre32"), iTween.Hash ("z", 1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		
		GameObject.Find("backward").GetComponent<tk2dButton>().TouchDown = "Tbackward2";
		GameObject.Find("backward").GetComponent<tk2dButton>().TouchUp = "T4stop";
		
		
		
		GameObject.Find("soilpar3").GetComponent<ParticleSystem>().Play();
	}
	
	void stoptyre2(){
		iTween.Stop( GameObject.Find("tyre33"));
		iTween.Stop( GameObject.Find("tyre32"));
		// The tyre and dust effects stop here because truck3's entry tween has completed at x =
		// -3.245538.
		GameObject.Find("soilpar3").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("forward").GetComponent<tk2dSprite>().color = new Color( 1f,1f,1f,1f);	
		
		GameObject.Find("forward").GetComponent<tk2dButton>().enabled = true;
	}
	
	/// <summary>
	/// The target 2.558552 is past the 1.483528 threshold that Update checks for truck3.
	/// </summary>
	void Tforward2(){
		GameObject.Find("soilpar3").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("truck3"), iTween.Hash("x",2.558552f,"y",-1.792978f,"speed",2f,"easetype",iTween.EaseType.linear));
		
		iTween.RotateTo(GameObject.Find("tyre33"), iTween.Hash("z",-1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("tyre32"), iTween.Hash("z",-1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}
	
	/// <summary>
	/// Stops DepthMask3 with truck3; the first two stop handlers stop "DepthMask" instead.
	/// </summary>
	void T3stop(){
		GameObject.Find("soilpar3").GetComponent<ParticleSystem>().Stop();
		iTween.Stop(GameObject.Find("DepthMask3"));
		iTween.Stop(GameObject.Find("truck3"));
		iTween.Stop(GameObject.Find("tyre33"));
		iTween.Stop(GameObject.Find("tyre32"));
	}
	
	/// <summary>
	/// Brings truck4 in. Backward is unlocked in stoptyre3, once truck4 has stopped.
	/// </summary>
	void truck3S() {
		iTween.MoveTo(GameObject.Find("truck4"),iTween.Hash("x",3.437098f,"y",-2.187991f,"speed",2f, "easetype", iTween.EaseType.linear,"oncomplete","stoptyre3","oncompletetarget",gameObject));
		
		iTween.RotateTo(GameObject.Find("tyre44"), iTween.Hash("z",-1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("tyre42"), iTween.Hash("z",-1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		GameObject.Find("soilpar4").GetComponent<ParticleSystem>().Play();
	}
	void stoptyre3(){
		GameObject.Find("soilpar4").GetComponent<ParticleSystem>().Stop();
		iTween.Stop( GameObject.Find("tyre44"));
		iTween.Stop( GameObject.Find("tyre42"));
		GameObject.Find("backward").GetComponent<tk2dSprite>().color = new Color( 1f,1f,1f,1f);	
		
		GameObject.Find("backward").GetComponent<tk2dButton>().enabled = true;
	}
	/// <summary>
	/// The target -2.549396 is past truck4's -1.893557 threshold, and positive z spins the tyres
	/// for leftward motion.
	/// </summary>
	void Tbackward2(){
		GameObject.Find("soilpar4").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("truck4"),iTween.Hash("x", -2.549396f,"y",-2.187991f,"speed",2f,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("tyre44"), iTween.Hash("z",1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find ("tyre42"), iTween.Hash("z",1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}
	
	void T4stop(){
		GameObject.Find("soilpar4").GetComponent<ParticleSystem>().Stop();
		iTween.Stop(GameObject.Find("DepthMask4"));
		iTween.Stop(GameObject.Find("truck4"));
		iTween.Stop(GameObject.Find("tyre44"));
		iTween.Stop(GameObject.Find("tyre42"));
	}
	
	/// <summary>
	/// Runs when truck4's exit tween completes, ending the sequence. Alpha 0 hides both buttons,
	/// and disabling them keeps them inert.
	/// </summary>
	void finishScene() {
		GameObject.Find("next").GetComponent<AudioSource>().Play();
		GameObject.Find("p1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("forward").GetComponent<tk2dSprite>().color = new Color( 1f,1f,1f,0f);	
		GameObject.Find("backward").GetComponent<tk2dSprite>().color = new Color( 1f,1f,1f,0f);	
		GameObject.Find("forward").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("backward").GetComponent<tk2dButton>().enabled = false;
		// Unlike the truck tweens, this uses a fixed 0.7 second duration with an elastic ease, so
		// "next" overshoots and settles at (4.067027, 0.92).
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.067027f,"y",0.92f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
	}
	/// <summary>
	/// Application.LoadLevel replaces the current scene with the one named "Scene3".
	/// </summary>
	void nextlevel(){
		Application.LoadLevel("Scene3");
	}
	
		
	
	
	// Update is called once per frame
	void Update () {
		// Each block fires only inside a window on the truck's exit side. While the truck is in
		// the window, the block repeats on every frame. For the first truck the window is
		// [1.463751, 5.316), and the exit target 6.430064 lies past 5.316. So once the truck
		// leaves the window the checks stop, the tween runs to completion, and truckS1 is called.
		if (GameObject.Find ("truck").transform.position.x >= 1.463751f) {
			if (GameObject.Find ("truck").transform.position.x < 5.316f) {
				GameObject.Find ("forward").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("forward").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 109f / 255f);	
				iTween.RotateTo (GameObject.Find ("tyre1"), iTween.Hash ("z", -1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
				iTween.RotateTo (GameObject.Find ("tyre2"), iTween.Hash ("z", -1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
				iTween.MoveTo (GameObject.Find ("truck"), iTween.Hash ("x", 6.430064f, "y", -0.4131461f, "speed", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "truckS1", "oncompletetarget", gameObject));
			}
		}
	
		// Truck2 exits to the left, so its window is [-3.97785, -1.963319]. Its entry point,
		// 3.86896, lies outside the window, and its exit target, -6.706532, lies beyond the lower
		// bound, so truckS2 fires once it clears the window.
		if (GameObject.Find ("truck2").transform.position.x <= -1.963319f) {
			if (GameObject.Find ("truck2").transform.position.x >= -3.97785f) {
				GameObject.Find ("backward").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("backward").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 109f / 255f);	
				iTween.MoveTo (GameObject.Find ("truck2"), iTween.Hash ("x", -6.706532f, "y", -1.117299f, "speed", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "truckS2", "oncompletetarget", gameObject));
				iTween.RotateTo (GameObject.Find ("tyre11"), iTween.Hash ("z", 1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
				iTween.RotateTo (GameObject.Find ("tyre22"), iTween.Hash ("z", 1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));	
			}
		}
	
		// The window [1.483528, 4.545892) ends exactly 2 units short of the 6.545892 target.
		// Truck3's entry at x = -3.245538 lies outside the window, so only the player's forward
		// drive can trigger this block.
		if (GameObject.Find ("truck3").transform.position.x >= 1.483528f) {
			if (GameObject.Find ("truck3").transform.position.x < 4.545892f) {
				GameObject.Find ("forward").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("forward").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 109f / 255f);	
				iTween.MoveTo (GameObject.Find ("truck3"), iTween.Hash ("x", 6.545892f, "y", -1.792978f, "speed", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "truck3S", "oncompletetarget", gameObject));
				iTween.RotateTo (GameObject.Find ("tyre33"), iTween.Hash ("z", -1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
				iTween.RotateTo (GameObject.Find ("tyre32"), iTween.Hash ("z", -1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));	
			}
		}
	
		// Truck4's window (-4.558026, -1.893557] lies 2 units short of its -6.558026 target, and
		// completing that tween calls finishScene.
		if (GameObject.Find ("truck4").transform.position.x <= -1.893557f) {
			if (GameObject.Find ("truck4").transform.position.x > -4.558026f) {
				GameObject.Find ("backward").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("backward").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 109f / 255f);	
				iTween.MoveTo (GameObject.Find ("truck4"), iTween.Hash ("x", -6.558026f, "y", -2.187991f, "speed", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "finishScene", "oncompletetarget", gameObject));
				iTween.RotateTo (GameObject.Find ("tyre44"), iTween.Hash ("z", 1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
				iTween.RotateTo (GameObject.Find ("tyre42"), iTween.Hash ("z", 1080f, "speed", 200f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			}
		}
	}
}
