/*
 * Lets the player drag a sprite with the mouse and snaps it into place as soon as its world
 * position enters a target rectangle during the drag; if it never does, releasing the mouse sends
 * it back to where it started. The rules depend on the loaded scene's build index and the object's
 * name. OnMouseDown records the grab offset, raises the sprite's sorting order and pauses or stops
 * its iTween animation; OnMouseDrag moves the sprite and tests the drop rectangles; OnMouseUp
 * restores position, sorting order and tweens. A successful drop destroys this component and its
 * BoxCollider, then calls the scene controller or sets a GameManager flag. Each handler ends by
 * raising its matching event.
 */
using System;

using UnityEngine;

/// <summary>
/// Unity's OnMouseDown, OnMouseDrag and OnMouseUp callbacks only reach this script through a
/// collider, so a BoxCollider is added automatically when one is missing. Destroying that collider
/// on a successful drop is what stops further clicks on a placed piece.
/// </summary>
[RequireComponent (typeof ( BoxCollider  )  )]
public class Drag : MonoBehaviour {
	
	/// Initialize Variables
	private Vector3 screenPoint;
	/// <summary>
	/// This is the world-space gap between the object's position and the point under the cursor at
	/// the moment of the press. OnMouseDrag adds it back so the object does not jump to centre on
	/// the cursor.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// This is the local position captured in Start, and it is where OnMouseUp returns the object.
	/// It is public, so anything that moves the object's resting place must update it too, or a
	/// failed drop will snap back to the old spot.
	/// </summary>
	public Vector3 myPos;
	
	/// <summary>
	/// Raised at the end of OnMouseDown, after all scene-specific handling. The null check means no
	/// subscribers is allowed.
	/// </summary>
	public event Action ActionDownEvent;
	/// <summary>
	/// Raised on every OnMouseDrag call, including the call in which the piece is snapped and this
	/// component is marked for destruction.
	/// </summary>
	public event Action ActionMoveEvent;
	/// <summary>
	/// Raised at the end of OnMouseUp, after the object has been returned to myPos.
	/// </summary>
	public event Action ActionUpEvent;

	
	/// <summary>
	/// The position is captured here rather than on press, so every failed drop returns to the
	/// position the object had when the scene started.
	/// </summary>
	void Start () {
		myPos = transform.localPosition;
	}
		
	
	/// <summary>
	/// Runs once when the button goes down over this object's collider. The blocks key on
	/// Application.loadedLevel, which is the build index of the current scene, and on the object's
	/// name. Names not listed for the current scene only get the offset and the event.
	/// </summary>
	void OnMouseDown(){
		// Before mousedown records the starting coord into the temp variable
		offset = gameObject.transform.position -    
			Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// In scene 1, each of the four wood pieces is drawn above the others at order 50. The
		// Scene1 controller is asked to show its arrow at a fixed point, and wood1 uses slightly
		// different coordinates from the other three.
		if (Application.loadedLevel == 1){
			if (transform.name == "wood4"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-4.135985f, -1.155361f);
			}
			if (transform.name == "wood3"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-4.135985f, -1.155361f);
			}
			if (transform.name == "wood2"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-4.135985f, -1.155361f);
			}
			if (transform.name == "wood1"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-4.124271f, -0.968814f);
			}
		}
		// Scene 4 has one object named "pipe". GameManager's pipe1 to pipe5 flags choose which
		// block runs, so the arrow position depends on which flag is currently set. Each flag's
		// block is tested independently, so every block whose flag is true runs.
		if(Application.loadedLevel == 4){
			if (transform.name == "pipe" && GameManager.Instance.pipe1){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				GameObject.Find("Scene4").GetComponent<Scene4>().downArrow(-0.9779789f, 0.9394049f);
				// GameObject.Find looks the object up by name, so this pauses tweens on whichever
				// object named "pipe" it finds first. OnMouseUp resumes it the same way.
				iTween.Pause(GameObject.Find("pipe"));
			}
			if (transform.name == "pipe" && GameManager.Instance.pipe2){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				GameObject.Find("Scene4").GetComponent<Scene4>().downArrow(1.206746f, 0.902962f);
				iTween.Pause(GameObject.Find("pipe"));
			}
			if (transform.name == "pipe" && GameManager.Instance.pipe3){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				// For pipe targets 3 to 5, the object named "cementP" is also moved to order 16.
				// OnMouseUp does not set it back.
				GameObject.Find("cementP").GetComponent<Renderer>().sortingOrder = 16;
				GameObject.Find("Scene4").GetComponent<Scene4>().downArrow(-1.578778f, -0.325946f);
				iTween.Pause(GameObject.Find("pipe"));
			}
			if (transform.name == "pipe" && GameManager.Instance.pipe4){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				GameObject.Find("cementP").GetComponent<Renderer>().sortingOrder = 16;
				GameObject.Find("Scene4").GetComponent<Scene4>().downArrow(0.2918923f, -0.3532549f);
				iTween.Pause(GameObject.Find("pipe"));
			}
			if (transform.name == "pipe" && GameManager.Instance.pipe5){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				GameObject.Find("cementP").GetComponent<Renderer>().sortingOrder = 16;
				GameObject.Find("Scene4").GetComponent<Scene4>().downArrow(2.230836f, -0.3805639f);
				iTween.Pause(GameObject.Find("pipe"));
			}
		}
		// Scene 5 bricks use iTween.Stop, not Pause. OnMouseUp has no Resume for this scene, so a
		// brick's tween does not restart after a failed drop.
		if(Application.loadedLevel == 5){
			if (transform.name == "greenB"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Stop(GameObject.Find("greenB"));
			}
			if (transform.name == "purpleB"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Stop(GameObject.Find("purpleB"));
			}
			if (transform.name == "blueB"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Stop(GameObject.Find("blueB"));
			}
			if (transform.name == "redB"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Stop(GameObject.Find("redB"));
			}
			if (transform.name == "greyB"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Stop(GameObject.Find("greyB"));
			}
		}
			
		// In scene 7, most pieces hide the shared "Arrow" sprite by setting its alpha to 0 and
		// stop its tween before raising the piece to order 51 and pausing the piece's own tween.
		if(Application.loadedLevel == 7){
			if (transform.name == "wall"){
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				// Only "wall" also moves the Arrow, to a fixed local position, before stopping its
				// tween.
				GameObject.Find("Arrow").transform.localPosition = new Vector2(-3.875367f, 0.07805383f);
				iTween.Stop(GameObject.Find("Arrow"));
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("wall"));
			}
			if (transform.name == "machine"){
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Stop(GameObject.Find("Arrow"));
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("machine"));
			}
			if (transform.name == "base"){
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Stop(GameObject.Find("Arrow"));
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("base"));
			}
			if (transform.name == "gear"){
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Stop(GameObject.Find("Arrow"));
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("gear"));
			}
			if (transform.name == "gear1"){
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Stop(GameObject.Find("Arrow"));
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("gear1"));
			}
			if (transform.name == "gate"){
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Stop(GameObject.Find("Arrow"));
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("gate"));
			}
			if (transform.name == "holes"){
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Stop(GameObject.Find("Arrow"));
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("holes"));
			}
			if (transform.name == "holes1"){
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Stop(GameObject.Find("Arrow"));
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("holes1"));
			}
			if (transform.name == "turbine"){
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Stop(GameObject.Find("Arrow"));
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("turbine"));
			}
			
			// The last four scene 7 pieces leave the Arrow alone and only raise their own order
			// and pause their tween.
			if (transform.name == "turbine2"){		
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("turbine2"));
			}
			if (transform.name == "coil"){		
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("coil"));
			}
			if (transform.name == "generator"){		
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("generator"));
			}
			if (transform.name == "transformer"){		
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				iTween.Pause(GameObject.Find("transformer"));
			}
		}
			// The event is raised for every object, whether or not any block above matched its
			// name.
			if(ActionDownEvent!=null){
				ActionDownEvent();
			}
		
	}
	
	/// <summary>
	/// Runs every frame while the button is held after a press on this object. First the object
	/// follows the cursor. Then it checks, by scene and name, whether the object's world position
	/// lies strictly inside a target rectangle, and if so it places the piece for good.
	/// </summary>
	void OnMouseDrag(){
		// This uses the same zero depth as OnMouseDown, so the conversion matches the one that
		// produced the offset.
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 mouseToWorldPoint = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// The z is forced to 0, so any depth the object had is dropped while it is dragged.
		gameObject.transform.position = new Vector3(mouseToWorldPoint.x,mouseToWorldPoint.y,0);
		//Stage 1 ///////////////////////////////////////////////////////////////////
		if (Application.loadedLevel == 1){
			// All four scene 1 wood pieces share one drop rectangle: x between -4.79 and -1.01 and
			// y between -2.39 and -0.97, with both edges excluded.
			if (transform.name == "wood4"){
				// Every drop test in this method works the same way: four strict comparisons on
				// transform.position, which is world space. The snapped position written
				// afterwards is a localPosition, so the two differ if the object has a moved
				// parent.
				if (gameObject.transform.position.x > -4.79f && gameObject.transform.position.y > -2.39f && gameObject.transform.position.x < -1.01f && gameObject.transform.position.y < -0.97f ){
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					// Destroy is deferred to the end of the frame, so the rest of this method
					// still runs, including ActionMoveEvent. Once the component is gone, Unity
					// sends it no OnMouseUp, so the snapped position is not replaced by myPos.
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					// Assigning a Vector2 sets z to 0. wood4 and wood3 snap to one point, and
					// wood2 and wood1 snap to another.
					gameObject.transform.localPosition  = new Vector2(-3.681333f, -1.720284f);
					// The callback order is reversed against the names: wood4 calls wood1D, wood3
					// calls wood2D, wood2 calls wood3D and wood1 calls wood4D.
					GameObject.Find("Scene1").GetComponent<Scene1>().wood1D();
				}
			}
			if (transform.name == "wood3"){
				if (gameObject.transform.position.x > -4.79f && gameObject.transform.position.y > -2.39f && gameObject.transform.position.x < -1.01f && gameObject.transform.position.y < -0.97f ){
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition  = new Vector2(-3.681333f, -1.720284f);
					GameObject.Find("Scene1").GetComponent<Scene1>().wood2D();
				}
			}
			if (transform.name == "wood2"){
				if (gameObject.transform.position.x > -4.79f && gameObject.transform.position.y > -2.39f && gameObject.transform.position.x < -1.01f && gameObject.transform.position.y < -0.97f ){
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition = new Vector2(-3.64758f, -1.586995f);
					GameObject.Find("Scene1").GetComponent<Scene1>().wood3D();
				}
			}
			if (transform.name == "wood1"){
				if (gameObject.transform.position.x > -4.79f && gameObject.transform.position.y > -2.39f && gameObject.transform.position.x < -1.01f && gameObject.transform.position.y < -0.97f ){
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition = new Vector2(-3.64758f, -1.586995f);
					GameObject.Find("Scene1").GetComponent<Scene1>().wood4D();
				}
			}
		}
		
		
		//Stage 4 ///////////////////////////////////////////////////////////////////
		if (Application.loadedLevel == 4){
			// Each of the five pipe blocks pairs its own rectangle with one GameManager flag. The
			// same "pipe" object snaps to target n only while flag pipe n is set, and it then
			// calls the matching fillB method on Scene4.
			if (transform.name == "pipe"){
				if (gameObject.transform.position.x > -2.99f && gameObject.transform.position.y > -0.72f && gameObject.transform.position.x < 0.36f && gameObject.transform.position.y < 0.91f && GameManager.Instance.pipe1 ){
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition  = new Vector2(-1.019807f, 1.129608f);
					GameObject.Find("Scene4").GetComponent<Scene4>().fillB1();
				}
			}
			if (transform.name == "pipe"){
				// Target 2's rectangle begins at x 0.5, while target 1's ends at 0.36. Even if
				// both flags were set, no single position would satisfy both tests.
				if (gameObject.transform.position.x > 0.5f && gameObject.transform.position.y > -0.65f && gameObject.transform.position.x < 2.82f && gameObject.transform.position.y < 1.24f  && GameManager.Instance.pipe2){
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition = new Vector2(1.113997f, 1.136723f);
					GameObject.Find("Scene4").GetComponent<Scene4>().fillB2();
				}
			}
			if (transform.name == "pipe"){
				if (gameObject.transform.position.x > -3.24f && gameObject.transform.position.y > -2.79f && gameObject.transform.position.x < 0.05f && gameObject.transform.position.y < -0.23f  && GameManager.Instance.pipe3){
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition = new Vector2(-1.614604f, -0.01769155f);
					GameObject.Find("Scene4").GetComponent<Scene4>().fillB3();
				}
			}
			if (transform.name == "pipe"){
				if (gameObject.transform.position.x > -0.78f && gameObject.transform.position.y > -2.17f && gameObject.transform.position.x < 1.62f && gameObject.transform.position.y < -0.23f  && GameManager.Instance.pipe4){
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition = new Vector2(0.2460704f, -0.01057619f);
					GameObject.Find("Scene4").GetComponent<Scene4>().fillB4();
				}
			}
			if (transform.name == "pipe"){
				if (gameObject.transform.position.x > 1.18f && gameObject.transform.position.y > -1.98f && gameObject.transform.position.x < 3.33f && gameObject.transform.position.y < -0.06f  && GameManager.Instance.pipe5){
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition = new Vector2(2.160585f, -0.01769155f);
					GameObject.Find("Scene4").GetComponent<Scene4>().fillB5();
				}
			}
		}
		
		//Stage 5 ///////////////////////////////////////////////////////////////////
		
		if (Application.loadedLevel == 5){
			if (transform.name == "greenB"){
				// Scene 5 bricks reset localScale to (1, 1) on a drop. The Vector2 conversion
				// gives a z scale of 0. They do not touch the Arrow.
				if (gameObject.transform.position.x > 2.612f && gameObject.transform.position.y > 0.702 && gameObject.transform.position.x < 4.41f && gameObject.transform.position.y < 1.859f ){
					gameObject.transform.localScale = new Vector2(1, 1);
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition = new Vector2(3.505402f, 1.30258f);
					// greenB through redB call brickD2 to brickD5 in order, and greyB calls finish
					// instead.
					GameObject.Find("Scene5").GetComponent<Scene5>().brickD2();
				}
			}
			
			if (transform.name == "purpleB"){
				if (gameObject.transform.position.x > 1.06f && gameObject.transform.position.y > -1.36f && gameObject.transform.position.x < 2.83f && gameObject.transform.position.y < -0.14f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1, 1);
					gameObject.transform.localPosition = new Vector2(1.926705f, -0.7675678f);
					GameObject.Find("Scene5").GetComponent<Scene5>().brickD3();
				}
			}
			
			if (transform.name == "blueB"){
				if (gameObject.transform.position.x > -0.496f && gameObject.transform.position.y > 0.762f && gameObject.transform.position.x < 1.185f && gameObject.transform.position.y < 1.876f ){
					Destroy(gameObject.GetComponent<Drag>());
					gameObject.transform.localScale = new Vector2(1, 1);
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition = new Vector2(0.3675457f, 1.316949f);
					GameObject.Find("Scene5").GetComponent<Scene5>().brickD4();
				}
			}
			
			if (transform.name == "redB"){
				if (gameObject.transform.position.x > -2.05f && gameObject.transform.position.y > -2.331f && gameObject.transform.position.x < -0.375f && gameObject.transform.position.y < -1.223f){
					Destroy(gameObject.GetComponent<Drag>());
					gameObject.transform.localScale = new Vector2(1, 1);
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition = new Vector2(-1.214447f, -1.785564f);
					GameObject.Find("Scene5").GetComponent<Scene5>().brickD5();
				}
			}
			
			if (transform.name == "greyB"){
				if (gameObject.transform.position.x > -2.06f && gameObject.transform.position.y > -0.31f && gameObject.transform.position.x < -0.28f && gameObject.transform.position.y < 0.77f){
					Destroy(gameObject.GetComponent<Drag>());
					gameObject.transform.localScale = new Vector2(1, 1);
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localPosition = new Vector2(-1.214455f, 0.276017f);
					GameObject.Find("Scene5").GetComponent<Scene5>().finish();
				}
			}
		}
		
		
		//Stage 7 ///////////////////////////////////////////////////////////////////
		if (Application.loadedLevel == 7){
			// "wall" and "machine" share the same drop rectangle. They differ in their snapped
			// point, their sorting order (2 and 3) and the Scene7 method they call next.
			if (transform.name == "wall"){
				if (gameObject.transform.position.x > -1.14f && gameObject.transform.position.y > 0.12f && gameObject.transform.position.x < 1.84f && gameObject.transform.position.y < 1.99f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1, 1);
					// The order set on a drop equals the one OnMouseUp restores after a failed
					// drop. The piece ends on the same layer either way; only the temporary 51
					// from OnMouseDown is undone.
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 2;
					gameObject.transform.localPosition = new Vector2(3.838426f, 0.671706f);
					GameObject.Find("Scene7").GetComponent<Scene7>().machine();
				}
			}
			if (transform.name == "machine"){
				if (gameObject.transform.position.x > -1.14f && gameObject.transform.position.y > 0.12f && gameObject.transform.position.x < 1.84f && gameObject.transform.position.y < 1.99f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1, 1);
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 3;
					gameObject.transform.localPosition = new Vector2(3.823882f, 0.4608732f);
					GameObject.Find("Scene7").GetComponent<Scene7>().BaseD();
				}
			}
			if (transform.name == "base"){
				// The "base" rectangle spans almost the whole bottom of the view, about 5.5 units
				// wide against 1.5 tall.
				if (gameObject.transform.position.x > -2.71f && gameObject.transform.position.y > -2.59f && gameObject.transform.position.x < 2.77f && gameObject.transform.position.y < -1.12f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1, 1);
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 4;
					gameObject.transform.localPosition = new Vector2(3.827547f, -1.606036f);
					GameObject.Find("Scene7").GetComponent<Scene7>().gear();
				}
			}
			if (transform.name == "gear"){
				if (gameObject.transform.position.x > -1.84f && gameObject.transform.position.y > 1.02f && gameObject.transform.position.x < -0.04f && gameObject.transform.position.y < 2.14f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1, 1);
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 6;
					gameObject.transform.localPosition = new Vector2(-0.9189451f, 1.729731f);
					GameObject.Find("Scene7").GetComponent<Scene7>().gear1();
				}
			}
			if (transform.name == "gear1"){
				if (gameObject.transform.position.x > 0.1f && gameObject.transform.position.y > 1.31f && gameObject.transform.position.x < 1.71f && gameObject.transform.position.y < 2.14f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1, 1);
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 6;
					gameObject.transform.localPosition = new Vector2(0.9546295f, 1.729731f);
					GameObject.Find("Scene7").GetComponent<Scene7>().gate();
				}
			}
			if (transform.name == "gate"){
				if (gameObject.transform.position.x > -1.21f && gameObject.transform.position.y > -0.49f && gameObject.transform.position.x < 1.11f && gameObject.transform.position.y < 1.57f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1, 1);
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 5;
					gameObject.transform.localPosition = new Vector2(-0.002842307f, 0.6409929f);
					// The Scene7 calls run in a chain: wall calls machine, machine calls BaseD,
					// base calls gear, gear calls gear1, gear1 calls gate, gate calls holes, holes
					// calls holes1 and holes1 calls turbine. "turbine" itself has press and
					// release handling but no rectangle here, so releasing it always sends it back
					// to myPos.
					GameObject.Find("Scene7").GetComponent<Scene7>().holes();
				}
			}
			if (transform.name == "holes"){
				if (gameObject.transform.position.x > -2.54f && gameObject.transform.position.y > -2.43f && gameObject.transform.position.x < -1.22f && gameObject.transform.position.y < -1.64f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1, 1);
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 5;
					gameObject.transform.localPosition = new Vector2(-1.917871f, -2.248753f);
					GameObject.Find("Scene7").GetComponent<Scene7>().holes1();
				}
			}
			if (transform.name == "holes1"){
				if (gameObject.transform.position.x > 0.99f && gameObject.transform.position.y > -2.38f && gameObject.transform.position.x < 2.55f && gameObject.transform.position.y < -1.56f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1, 1);
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 5;
					gameObject.transform.localPosition = new Vector2(1.834472f, -2.246752f);
					GameObject.Find("Scene7").GetComponent<Scene7>().turbine();
				}
			}
			// The last four scene 7 pieces use small rectangles near x 0. A drop sets a slightly
			// non-unit scale, plays the AudioSource found by the piece's own name and sets a
			// GameManager flag instead of calling Scene7.
			if (transform.name == "turbine2"){
				if (gameObject.transform.position.x > -0.589f && gameObject.transform.position.y > -1.831f && gameObject.transform.position.x < 0.621f && gameObject.transform.position.y < -1.371f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					// Scale 1.1 on x and 1 on y, with z set to 0 by the Vector2 conversion.
					gameObject.transform.localScale = new Vector2(1.1f, 1);
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 26;
					gameObject.transform.localPosition = new Vector2(0.003284797f, -1.459898f);
					GameObject.Find("turbine2").GetComponent<AudioSource>().Play();
					// Only the flag is set here. Whatever reacts to turbine2, coil, genr and trans
					// being true lives in GameManager or its readers.
					GameManager.Instance.turbine2 = true;
				}
			}
			if (transform.name == "coil"){
				if (gameObject.transform.position.x > -0.613f && gameObject.transform.position.y > -1.094f && gameObject.transform.position.x < 0.612f && gameObject.transform.position.y < -0.33f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1.02f, 1.01f);
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 26;
					GameObject.Find("coil").GetComponent<AudioSource>().Play();
					gameObject.transform.localPosition = new Vector2(0.007662772f, -0.5903766f);
					GameManager.Instance.coil = true;
				}
			}
			if (transform.name == "generator"){
				if (gameObject.transform.position.x > -0.872f && gameObject.transform.position.y > -0.165f && gameObject.transform.position.x < 1.09f && gameObject.transform.position.y < 0.303f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1.1f, 1);
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 26;
					GameObject.Find("generator").GetComponent<AudioSource>().Play();
					gameObject.transform.localPosition = new Vector2(0.01772813f, 0.327161f);
					GameManager.Instance.genr = true;
				}
			}
			if (transform.name == "transformer"){
				if (gameObject.transform.position.x > -0.717f && gameObject.transform.position.y > 0.488f && gameObject.transform.position.x < 0.703f && gameObject.transform.position.y < 1.66f ){
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
					gameObject.transform.localScale = new Vector2(1.01f, 1.02f);
					GameObject.Find("transformer").GetComponent<AudioSource>().Play();
					gameObject.GetComponent<tk2dSprite>().SortingOrder = 27;
					gameObject.transform.localPosition = new Vector2(0.100747f, 1.167502f);
					GameManager.Instance.trans = true;
				}
			}
			
			
		}
			
		// The null check lets the move event go unsubscribed. It fires after the position update
		// and any snap, so listeners see the final position for this frame.
		if(ActionMoveEvent!=null){
			ActionMoveEvent();
		}
	}
	
	/// <summary>
	/// Runs when the button is released after a press on this object, as long as this component
	/// still exists. A snapped piece has already lost its Drag, so this reset only reaches pieces
	/// that were not placed.
	/// </summary>
	void OnMouseUp(){
		// This runs for every object and scene before any name check.
		Cursor.visible=true;
		if (Application.loadedLevel == 1){
			if (transform.name == "wood4"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				// Scene 1 pieces return to myPos, keep order 50 and hide the Arrow by setting its
				// alpha to 0.
				gameObject.transform.localPosition = myPos;
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			}
			if (transform.name == "wood3"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				gameObject.transform.localPosition = myPos;
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			}
			if (transform.name == "wood2"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				gameObject.transform.localPosition = myPos;
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			}
			if (transform.name == "wood1"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				gameObject.transform.localPosition = myPos;	
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			}
		}
		// Each pipe flag's block repeats the same reset, so the result does not depend on which
		// flag is set. It restores the tween paused in OnMouseDown.
		if (Application.loadedLevel == 4){
			if (transform.name == "pipe" && GameManager.Instance.pipe1){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				gameObject.transform.localPosition = myPos;
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Resume(GameObject.Find("pipe"));
			}
			if (transform.name == "pipe" && GameManager.Instance.pipe2){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				gameObject.transform.localPosition = myPos;
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Resume(GameObject.Find("pipe"));
			}
			if (transform.name == "pipe" && GameManager.Instance.pipe3){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				gameObject.transform.localPosition = myPos;
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Resume(GameObject.Find("pipe"));
			}
			if (transform.name == "pipe" && GameManager.Instance.pipe4){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				gameObject.transform.localPosition = myPos;
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Resume(GameObject.Find("pipe"));
			}
			if (transform.name == "pipe" && GameManager.Instance.pipe5){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				gameObject.transform.localPosition = myPos;
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				iTween.Resume(GameObject.Find("pipe"));
			}
		}
		// Scene 5 bricks only return home and keep order 51. Their tweens were stopped, not
		// paused, on press, so nothing is resumed.
		if (Application.loadedLevel == 5){
			if (transform.name == "greenB"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				gameObject.transform.localPosition = myPos;
			}
			if (transform.name == "purpleB"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				gameObject.transform.localPosition = myPos;	
			}
			if (transform.name == "blueB"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				gameObject.transform.localPosition = myPos;
			}
			if (transform.name == "redB"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				gameObject.transform.localPosition = myPos;
			}
			if (transform.name == "greyB"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 51;
				gameObject.transform.localPosition = myPos;	
			}
		}
		
		// Scene 6 pieces are handled only here, on release. Each of the three wall faces returns
		// to myPos at order 11 and resumes tweens on the object named "wall", not on itself.
		if (Application.loadedLevel == 6){
			if (transform.name == "Wfront"){
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 11;
				gameObject.transform.localPosition = myPos;
				iTween.Resume(GameObject.Find("wall"));
			}
			if (transform.name == "Wleft"){		
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 11;
				gameObject.transform.localPosition = myPos;
				iTween.Resume(GameObject.Find("wall"));
			}
			if (transform.name == "Wright"){		
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 11;
				gameObject.transform.localPosition = myPos;
				iTween.Resume(GameObject.Find("wall"));
			}
		}
		
		// Scene 7 pieces return to myPos, get back their resting sorting order and resume the
		// tween paused on press. The Arrow hidden on press stays hidden.
		if (Application.loadedLevel == 7){
			if (transform.name == "wall"){
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 2;
				iTween.Resume(GameObject.Find("wall"));
			}
			if (transform.name == "machine"){
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 3;
				iTween.Resume(GameObject.Find("machine"));
			}
			if (transform.name == "base"){
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 4;
				iTween.Resume(GameObject.Find("base"));
			}
			if (transform.name == "gear"){
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 6;
				iTween.Resume(GameObject.Find("gear"));
			}
			if (transform.name == "gear1"){
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 6;
				iTween.Resume(GameObject.Find("gear1"));
			}
			if (transform.name == "gate"){
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 5;
				iTween.Resume(GameObject.Find("gate"));
			}
			if (transform.name == "holes"){
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 5;
				iTween.Resume(GameObject.Find("holes"));
			}
			if (transform.name == "holes1"){
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 5;
				iTween.Resume(GameObject.Find("holes1"));
			}
			// "turbine" is restored to order 6, the same as the gears.
			if (transform.name == "turbine"){
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 6;
				iTween.Resume(GameObject.Find("turbine"));
			}
			
			if (transform.name == "turbine2"){
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 26;
				iTween.Resume(GameObject.Find("turbine2"));
			}
			if (transform.name == "coil"){		
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 26;
				iTween.Resume(GameObject.Find("coil"));
			}
			if (transform.name == "generator"){		
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 26;
				iTween.Resume(GameObject.Find("generator"));
			}
			if (transform.name == "transformer"){		
				gameObject.transform.localPosition = myPos;
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 27;
				iTween.Resume(GameObject.Find("transformer"));
			}
		}
		// The event is raised after the position reset, so listeners see the object already back
		// at myPos.
		if(ActionUpEvent!=null){
			ActionUpEvent();
		}
	}
}
