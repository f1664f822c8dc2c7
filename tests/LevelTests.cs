using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests {
	static Vector3 At(string name) {
		return GameObject.Find(name).transform.position;
	}

	static void AssertAt(float x, float y, Vector3 position) {
		// Four decimal places, because eased and dragged positions are floats.
		Assert.Equal(x, position.x, 4);
		Assert.Equal(y, position.y, 4);
	}

	static float Alpha(string name) {
		return GameObject.Find(name).GetComponent<tk2dSprite>().color.a;
	}

	/// <summary>Plays the level to its end and returns the next button, as it was before the level was unloaded.</summary>
	static GameObject PlayThrough(int level) {
		Host.Build(level);
		// Found before Play because Play ends by pressing next, and the level load that follows
		// empties the object list, so Find returns null afterwards.
		GameObject next = GameObject.Find("next");
		Host.Play(level);
		return next;
	}

	[Theory]
	[InlineData(1, "Scene2")]
	[InlineData(2, "Scene3")]
	[InlineData(4, "Scene5")]
	[InlineData(5, "Scene6")]
	public void PlayedThrough_NextBouncesInAndLoadsTheNextLevel(int level, string nextLevel) {
		GameObject next = PlayThrough(level);

		// Play waits until the next button's iTween is gone; Ease returns exactly 1 at the end, so
		// the button rests at the MoveTo target.
		AssertAt(4.067027f, 0.92f, next.transform.position);
		Assert.True(next.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(nextLevel, Application.loadedLevelName);
		Assert.Null(GameObject.Find("next"));
	}

	[Fact]
	public void Level2_ForwardPressedWhileLocked_MovesNothing() {
		Host.Build(2);
		Engine.Frame(Host.FrameTime);
		tk2dButton forward = GameObject.Find("forward").GetComponent<tk2dButton>();

		// Press sends nothing while the button is disabled, so this press must leave the truck
		// where it came in.
		forward.Press();
		Host.RunUntil(() => forward.enabled);

		AssertAt(-3.378661f, -0.4131461f, At("truck"));
		Assert.True(GameManager.Instance.roller);
	}

	[Fact]
	public void Level2_NextTruckDrivingIn_ItsButtonLightsOnlyOnceItHasStopped() {
		Host.Build(2);
		Engine.Frame(Host.FrameTime);
		tk2dButton forward = GameObject.Find("forward").GetComponent<tk2dButton>();
		tk2dButton backward = GameObject.Find("backward").GetComponent<tk2dButton>();

		Host.Drive("truck", "forward");
		Host.Drive("truck2", "backward");
		Host.RunUntil(() => forward.enabled);
		AssertAt(-3.245538f, -1.792978f, At("truck3"));

		Host.Drive("truck3", "forward");
		Host.RunUntil(() => backward.enabled);
		AssertAt(3.437098f, -2.187991f, At("truck4"));
	}

	[Fact]
	public void Level1_PlankDroppedOutsideTheTarget_GoesBackAndHidesTheArrow() {
		Host.Build(1);
		Engine.Frame(Host.FrameTime);

		Assert.False(Host.DragTo("wood3", 0f, 0f));

		AssertAt(3f, -1f, At("wood3"));
		Assert.Equal(0f, Alpha("Arrow"));
		Assert.NotNull(GameObject.Find("wood3").GetComponent<Drag>());
	}

	[Fact]
	public void Level4_PipeOnHole2WhileHole1IsCurrent_DoesNotSnapAndGoesBack() {
		Host.Build(4);
		Engine.Frame(Host.FrameTime);
		// Time is 10 degrees / speed 10 = 1 s, and looptype restarts the tween instead of ending
		// it, so the iTween component is still there for the check below.
		iTween.RotateTo(GameObject.Find("pipe"), iTween.Hash("z", 10f, "speed", 10f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

		// The second hole's spot, from Parts[4], while GameManager says hole 1 is current.
		Assert.False(Host.DragTo("pipe", 1.66f, 0.29f));

		AssertAt(5f, 3f, At("pipe"));
		Assert.True(GameObject.Find("pipe").GetComponent<iTween>().enabled);
		Assert.Equal(0f, Alpha("B2"));
		Assert.True(GameManager.Instance.pipe1);
		Assert.False(GameManager.Instance.pipe2);
	}

	[Fact]
	public void Level7_PartsPlacedInOrder_ArrowPointsAtTheNextPartAndTheLevelFinishes() {
		Host.Build(7);
		Engine.Frame(Host.FrameTime);
		Host.Part[] parts = Host.Parts[7];

		for (int i = 0; i < parts.Length; i++) {
			Assert.True(Host.DragTo(parts[i].name, parts[i].toX, parts[i].toY), parts[i].name);
			if (i < 8) {
				// At i = 7, holes1 has snapped, and the next part is turbine, which Build makes
				// apart from Parts.
				Vector3 nextPart = At(i < 7 ? parts[i + 1].name : "turbine");
				AssertAt(nextPart.x, nextPart.y + 1f, At("Arrow"));
				Assert.Equal(1f, Alpha("Arrow"));
			}
		}
		// Scene7 finishes only in Update, so frames must run after the last four flags are set.
		Host.RunUntil(() => GameObject.Find("p1").GetComponent<ParticleSystem>().isPlaying);

		Assert.True(GameObject.Find("next").GetComponent<AudioSource>().isPlaying);
	}

	[Theory]
	[InlineData("machine", 3)]
	[InlineData("transformer", 27)]
	public void Level7_PartDroppedOutsideItsBox_GoesBackWithItsSnapOrder(string part, int order) {
		Host.Build(7);
		Engine.Frame(Host.FrameTime);
		Vector3 start = At(part);

		Assert.False(Host.DragTo(part, start.x, -3f));

		AssertAt(start.x, start.y, At(part));
		Assert.Equal(order, GameObject.Find(part).GetComponent<tk2dSprite>().SortingOrder);
	}

	[Fact]
	public void Level6_ReleasedWallPiece_IsBackWhereItLayWithOrder11() {
		Host.Build(6);
		Engine.Frame(Host.FrameTime);

		Host.DragTo("Wleft", 1f, -1f);

		AssertAt(0f, 2f, At("Wleft"));
		Assert.Equal(11, GameObject.Find("Wleft").GetComponent<tk2dSprite>().SortingOrder);
	}

	[Fact]
	public void DragEvents_AreRaisedAfterTheLevelsOwnHandling() {
		Host.Build(1);
		Engine.Frame(Host.FrameTime);
		GameObject plank = GameObject.Find("wood2");
		Drag drag = plank.GetComponent<Drag>();
		List<string> seen = new List<string>();
		drag.ActionDownEvent += () => seen.Add("down, order " + plank.GetComponent<tk2dSprite>().SortingOrder);
		drag.ActionMoveEvent += () => seen.Add("move " + plank.transform.position);
		drag.ActionUpEvent += () => seen.Add("up " + plank.transform.position);

		// ToScreen undoes Camera.ScreenToWorldPoint: wood2 at (3, 0) gives (812, 384), which maps
		// back to (3, 0).
		Input.mousePosition = Host.ToScreen(plank.transform.position);
		// SendMessage is called without Engine.Frame, so no tween or pending Destroy runs between
		// the events.
		plank.SendMessage("OnMouseDown");
		Input.mousePosition = Host.ToScreen(new Vector3(1f, 1f, 0f));
		plank.SendMessage("OnMouseDrag");
		plank.SendMessage("OnMouseUp");

		// "up (3.00, 0.00)" is wood2 already back at its start, which shows the event fires after
		// Drag has handled the drop.
		Assert.Equal(new[] { "down, order 50", "move (1.00, 1.00)", "up (3.00, 0.00)" }, seen);
	}
}
