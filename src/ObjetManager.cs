/*
 * Scene registry: exposes key GameObjects through a static instance set in Awake, so other scripts
 * reach them via ObjetManager.instance.
 */
using UnityEngine;

public class ObjetManager : MonoBehaviour {
	public static ObjetManager instance;

	public GameObject LineManager;
	public GameObject JointPoint;
	public GameObject BallManager;
	public GameObject Ball;
	public GameObject GameManager;
	public GameObject ScoreEffectPool;
	public GameObject tutorial;

	void Awake(){
		instance = this;
	}
}
