/*
 * Starts the Perfect state on PerfectAnim when PerfectGame is called.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	public Animator PerfectAnim;

	public void PerfectGame(){
		PerfectAnim.Play ("Perfect");
	}
}
