using UnityEngine;

/// <summary>
/// The game's own state that outlives a scene load: where the current drag began, the pour flags
/// that start the fades, and the choice made on the selection page (1 cake, 2 burger).
/// </summary>
public class GameManager {

	static GameManager instance;

	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}
	}

	public Vector3 is_old_position;
	public bool b_sgr,b_flr,b_mlk,mixr;
	public bool b_oil,ktp;
	public bool b_load_scen;
	public int slct;
}
