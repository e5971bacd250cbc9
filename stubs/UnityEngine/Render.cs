// Stand-in for Unity's renderers, camera, sound and animator: they keep what they are told to show,
// and nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	// A named blank placeholder for the game's art.
	public class Sprite : Object
	{
		public Sprite(string name) => this.name = name;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) => this.name = name;
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class LineRenderer : Behaviour
	{
		Vector3[] positions = new Vector3[2];
		public Color startColor = Color.white, endColor = Color.white;
		public string sortingLayerName;
		public int sortingOrder;

		public int positionCount
		{
			get => positions.Length;
			set => System.Array.Resize(ref positions, value);
		}

		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}

		public override string ToString() => base.ToString() + (enabled ? " " : " off ") + string.Join(" ", positions);
	}

	// Orthographic: orthographicSize world units from the centre to the top of the screen.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 1080, pixelHeight = 1920;

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float scale = pixelHeight / (2 * orthographicSize);
			Vector3 p = position - transform.position;
			return new Vector3(p.x * scale + pixelWidth / 2f, p.y * scale + pixelHeight / 2f, p.z);
		}
	}

	// Stands in for the speaker: a played clip is logged by name.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip.name);
	}

	public class StateMachineBehaviour
	{
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name) => state == name;
	}

	// A state that the start gives a length is left when it has played that long, and its behaviours'
	// OnStateExit run, as an animator controller would.
	public class Animator : Behaviour
	{
		Dictionary<string, (float length, StateMachineBehaviour[] behaviours)> states = new();
		string state;
		float time;

		public void AddState(string name, float length, params StateMachineBehaviour[] behaviours) => states[name] = (length, behaviours);

		public void Play(string stateName)
		{
			state = stateName;
			time = 0;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };

		void Update()
		{
			if (state == null || !states.TryGetValue(state, out var s) || (time += Time.deltaTime) < s.length)
				return;
			AnimatorStateInfo left = GetCurrentAnimatorStateInfo(0);
			state = null;
			foreach (StateMachineBehaviour b in s.behaviours)
				b.OnStateExit(this, left, 0);
		}

		public override string ToString() => base.ToString() + " playing " + (state ?? "nothing");
	}
}
