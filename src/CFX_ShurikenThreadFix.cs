using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {
	//Attach this script as a parent to the systems. 
	//Or it'll enable unparented systems.
	
	ParticleSystem[] systems;

    void OnEnable () {
		// Systems are gathered once per enable; emission stays off for one frame, then each
		// restarts with its children.
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem sys in systems)
			sys.enableEmission = false;
		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame(){
		yield return null;
		foreach (ParticleSystem sys in systems) {
			sys.enableEmission = true;
			sys.Play(true);
		}
	}
}
