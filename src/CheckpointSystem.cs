using UnityEngine;

/// <summary>
/// The route through a level's checkpoints. Only the current checkpoint is shown, and the guide
/// arrow turns toward it until a checkpoint hides the arrow.
/// </summary>
public class CheckpointSystem : MonoBehaviour {
	// Route order; each holds an ICP trigger.
	public GameObject[] Checkpoints;
	public GameObject DirectionArrow;
	int CurrentCP;

	void Start () {
		for (int i = 0; i < Checkpoints.Length; i++) {
			Checkpoints [i].SetActive (i == 0);
		}
	}

	void Update () {
		if (DirectionArrow.activeSelf && CurrentCP < Checkpoints.Length) {
			// Yaw only, so a checkpoint higher or lower than the arrow never tilts it.
			Vector3 dir = Checkpoints [CurrentCP].transform.position - DirectionArrow.transform.position;
			dir.y = 0;
			DirectionArrow.transform.rotation = Quaternion.LookRotation (dir);
		}
	}

	/// <summary>
	/// Hides the checkpoint reached and shows the next; after the last none is shown.
	/// </summary>
	public void onnextCP() {
		Checkpoints [CurrentCP].SetActive (false);
		CurrentCP++;
		if (CurrentCP < Checkpoints.Length) {
			Checkpoints [CurrentCP].SetActive (true);
		}
	}

	public void DisableArrow() {
		DirectionArrow.SetActive (false);
	}
}
