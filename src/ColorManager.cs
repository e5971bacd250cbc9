/*
 * Holds the palette of named light and dark colour pairs behind the instance that Awake sets.
 */
using UnityEngine;

[System.Serializable]
public class ColorInfo {
	public Color color_L;
	public Color color_D;
	public string Name;
}

public class ColorManager : MonoBehaviour {

	public static ColorManager instance;
	public static int NowColor;

	public ColorInfo[] ColorList;

	void Awake(){
		instance = this;
	}
}
