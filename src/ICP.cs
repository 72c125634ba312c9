/*
 * Advances the CheckpointSystem to its next checkpoint when the Player enters this trigger, and
 * hides its arrow if DisableArrow is set.
 */
using UnityEngine;

public class ICP : MonoBehaviour {
	CheckpointSystem CPSObj;
	// Use this for initialization
	void Start () {
		CPSObj = GameObject.FindObjectOfType(typeof(CheckpointSystem)) as CheckpointSystem;
	}
	
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Player") {
			CPSObj.onnextCP();
			if(DisableArrow) {
				CPSObj.DisableArrow();
			}
		}
	}
	public bool Checkpoints;
	public bool DisableArrow;
}
