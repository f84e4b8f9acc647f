using UnityEngine;

/// <summary>
/// Holds the controllers of the loaded scene; each one registers itself here in its Start.
/// </summary>
public class GameController : Singleton<GameController>
{
	public GameSceneController GS_Controller;
	public LevelManager L_Manager;
	public LevelContol levelControl;
	public SoundControl soundControl;
	public MainMenu_Controller MM_Controller;
	public WeaponBehavior weaponBehave;
}
