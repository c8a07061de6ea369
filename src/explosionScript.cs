/*
 * Plays a one-shot burst sized by ControllerScript.SCALE, then destroys itself and lowers
 * ControllerScript.v_life.
 */
using UnityEngine;

public class explosionScript : MonoBehaviour {
	ParticleSystem par;
	void Start () {
		par = GetComponent<ParticleSystem>();
		transform.localScale = new Vector3(ControllerScript.SCALE,ControllerScript.SCALE,ControllerScript.SCALE);
		float scale = transform.localScale.x;
		var main = par.main;
		
		par.Play();
		// main writes through to the system, so each Emit uses the speed set just before it. With
		// scale 2, the bursts move at 64, 32 and 128.
		main.startSpeed = 128f / scale;  par.Emit(7);
		main.startSpeed = 64f / scale;  par.Emit(8);
		main.startSpeed = 256f / scale;  par.Emit(2);
	}

	void FixedUpdate () {
		if (par.isEmitting == false) {
                Destroy(this.gameObject);
                // Destroy is deferred, so disabling stops a second decrement on the next step.
                enabled = false;
                ControllerScript.v_life--;
            }
	}
}
