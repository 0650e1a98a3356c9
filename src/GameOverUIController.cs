using UnityEngine;

/// <summary>
/// Adds nothing to BaseUI; Start is left empty.
/// </summary>
public class GameOverUIController : BaseUI {

	// Use this for initialization
	void Start () {
	}
}
