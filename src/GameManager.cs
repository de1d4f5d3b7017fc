using UnityEngine;

public class GameManager : MonoBehaviour {

	// The spoon may go to the bowl, or to the tray, while its flag is open.
	public bool bowl;
	public bool tray;
	// The cupcake chosen in selection_scene, 1 to 6.
	public int cupcake;

	private static GameManager instance = null;
	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}
}
