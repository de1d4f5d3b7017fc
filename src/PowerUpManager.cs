/*
 * Keeps a list of the power-ups passed to Add. Instance makes one with new on first use, rather
 * than adding it to an object, and returns that same one afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerUpManager : MonoBehaviour {

	// The power-ups that the player has taken.
	public List<CustomizablePowerUp> powerUps = new List<CustomizablePowerUp>();

	private static PowerUpManager instance = null;
	public static PowerUpManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PowerUpManager();
			}
			return instance;
		}
	}

	public void Add (CustomizablePowerUp powerUp) {
		powerUps.Add(powerUp);
	}
}
