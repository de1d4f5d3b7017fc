// Stand-in for the 2D Toolkit plug-in (tk2dSprite, tk2dButton, tk2dSpriteAnimator), which no package
// registry serves. The art is a placeholder, so every sprite name is given an id of its own.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour {

	static readonly List<string> names = new List<string>();

	public Color color = new Color(1, 1, 1, 1);
	public string spriteName = "";

	public int GetSpriteIdByName (string name) {
		if (!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}

	public void SetSprite (int newSpriteId) {
		spriteName = names[newSpriteId];
		Engine.Say("sprite " + gameObject.name + " " + spriteName);
	}
}

// On a tap while enabled, sends messageName to targetObject.
public class tk2dButton : MonoBehaviour {

	public GameObject targetObject;
	public string messageName = "";

	void OnMouseUp () {
		if (enabled) targetObject.SendMessage(messageName);
	}
}

public class tk2dSpriteAnimator : MonoBehaviour {

	public void Play () { Engine.Say("animation " + gameObject.name + " plays"); }

	public void Stop () { Engine.Say("animation " + gameObject.name + " stops"); }
}
