using UnityEngine;

[ExecuteInEditMode]
public class ScaleParticles : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Start size follows the world scale's magnitude; for example a scale of (1,1,1) gives
		// about 1.73.
		this.GetComponent<ParticleSystem> ().startSize = this.transform.lossyScale.magnitude;
	}
}
