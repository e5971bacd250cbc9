using UnityEngine;

public class BlockControl : MonoBehaviour {

	public GameObject[] BlockLine;

	/// <summary>
	/// Readies the row for its reuse at the top: every block comes back.
	/// </summary>
	public void DestroyLine(){
		foreach (GameObject block in BlockLine) {
			block.SetActive (true);
		}
	}
}
