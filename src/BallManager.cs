/*
 * Tints the ball's sprite with the light colour of the given palette entry.
 */
using UnityEngine;

public class BallManager : MonoBehaviour {

	public void NewBall(int color){
		ObjetManager.instance.Ball.GetComponent<SpriteRenderer> ().color = ColorManager.instance.ColorList [color].color_L;
	}
}
