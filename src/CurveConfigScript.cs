/*
 * Exposes three editor-set animation curves through a static Inst, which is assigned in Start and
 * cleared again in OnDestroy.
 */
using UnityEngine;

public class CurveConfigScript : MonoBehaviour {
	public AnimationCurve shakeCurve;
	public AnimationCurve jumpCurve;
	public AnimationCurve flopCurve;
	// Use this for initialization
	void Start () {
		_inst = this;
	}

	void OnDestroy()
	{
		_inst = null;
	}

	static CurveConfigScript _inst = null;
	public static CurveConfigScript Inst
	{
		get { return _inst; }
	}
}
