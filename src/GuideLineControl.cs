/*
 * Draws two aiming guides from the joint point held by ObjetManager: a drag line ending at this
 * object, and a target line cast from the joint away from this object that bends once off a
 * collider tagged SideWall. Start fixes the first points and sorting, and Update recolours both to
 * the current color and recomputes the end points each frame.
 */
using UnityEngine;

public class GuideLineControl : MonoBehaviour
{

	Ray2D TargetRay, reflectRay;
	public LineRenderer TargetLine;
	public LineRenderer DragLine;
	private RaycastHit2D hit;
	private Vector2 direction;

	void Awake ()
	{
		DragLine = ObjetManager.instance.JointPoint.GetComponent<LineRenderer> ();
		TargetLine = GetComponent<LineRenderer> ();
	}

	void Start ()
	{
		initDragLines ();
		initTargetLine ();
	}

	public void SetDragLine (bool isOn)
	{
		DragLine.enabled = isOn;
	}

	public void SetTargetLine (bool isOn)
	{
		TargetLine.enabled = isOn;
	}

	void Update ()
	{
		Color color = ColorManager.instance.ColorList [ColorManager.NowColor].color_L;

		ObjetManager.instance.JointPoint.GetComponent<SpriteRenderer> ().color = color;
		TargetLine.SetColors (color, color);

		direction = (ObjetManager.instance.JointPoint.transform.position - transform.position).normalized;
		hit = Physics2D.Raycast (ObjetManager.instance.JointPoint.transform.position, direction);

		// A ray that hits nothing ends its segment where it starts.
		TargetLine.SetPosition (1, hit.collider != null ? hit.point : ObjetManager.instance.JointPoint.transform.position);

		if (hit.collider != null && hit.collider.tag == "SideWall") {
			// The wall is disabled during the second cast so the reflected ray does not hit the
			// same wall at its own start point.
			hit.collider.enabled = false;
			// Negating only x mirrors the ray off a vertical wall: (0.6, 0.8) becomes (-0.6, 0.8).
			RaycastHit2D reflectHit = Physics2D.Raycast (hit.point, new Vector2 (direction.x * -1, direction.y));
			hit.collider.enabled = true;
			TargetLine.positionCount = 3;
			TargetLine.SetPosition (2, reflectHit.collider != null ? reflectHit.point : hit.point);
		} else {
			TargetLine.positionCount = 2;
		}

		// Point 0 keeps the value initDragLines gave it; only the end follows this object.
		DragLine.SetPosition (1, transform.position);
	}

	void initDragLines ()
	{
		SetDragLine (true);

		DragLine.SetPosition (0, ObjetManager.instance.JointPoint.transform.position);
		DragLine.SetPosition (1, ObjetManager.instance.JointPoint.transform.position);
		DragLine.sortingLayerName = "GuideLine";
		DragLine.sortingOrder = 0;
		DragLine.SetColors (Color.white, Color.white);
	}

	void initTargetLine ()
	{
		TargetLine.SetPosition (0, ObjetManager.instance.JointPoint.transform.position);
		TargetLine.positionCount = 2;
		TargetLine.sortingLayerName = "TargetLine";
		TargetLine.sortingOrder = 0;
		TargetLine.SetColors (ColorManager.instance.ColorList [ColorManager.NowColor].color_L, ColorManager.instance.ColorList [ColorManager.NowColor].color_L);
	}
}
