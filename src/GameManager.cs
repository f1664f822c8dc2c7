/// <summary>
/// The state the levels share, at one instance that outlives each level: which hole of level 4 is
/// current, whether level 2's first truck is in, and which of level 7's last four parts are placed.
/// </summary>
public class GameManager {
	public static readonly GameManager Instance = new GameManager();

	public bool pipe1, pipe2, pipe3, pipe4, pipe5;
	public bool roller;
	public bool turbine2, coil, genr, trans;
}
