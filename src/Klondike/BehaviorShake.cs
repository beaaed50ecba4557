/*
 * Shakes a set of transforms sideways for shakeTime seconds. The caller fills objList, shakeTime
 * and amplitude, then DoShake records each object's starting local position. OnUpdate shifts every
 * object's x by a curve-driven amount, and finishing puts the recorded positions back. objList and
 * oriPositionList are paired by index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Klondike
{
	public class BehaviorShake
	{
	    public float shakeTime;
	    public float amplitude;
		public List<Transform> objList = new List<Transform>();

	    private bool _isShaking = false;
		public bool isShaking
		{
			get
			{
				return _isShaking;
			}
		}

		private float shakingTime = 0f;

		private ZoneBehaviorMgr behaviorMgr;
		private List<Vector3> oriPositionList = new List<Vector3>();

		public BehaviorShake(ZoneBehaviorMgr mgr)
		{
			behaviorMgr = mgr;
		}

		public void OnReset()
		{
			Terminate();
			
			ClearVar();
		}

	    public void OnInit()
		{
			ClearVar();
		}

		public void OnRelease()
		{
		}

	    public void OnUpdate(float dt)
		{
			if (!_isShaking)
			{
				return;
			}
			
			AnimationCurve shakeCurve = CurveConfigScript.Inst.shakeCurve;

			shakingTime += dt;
			if (shakingTime >= shakeTime)
			{
				OnShakingFinish();
				return;
			}
			
			// 震动
			float rate = shakingTime / shakeTime;
			float evalue = shakeCurve.Evaluate(rate);
			// Maps the curve's 0 to 1 output onto -1 to 1: a curve value of 0.75 with amplitude 10
			// moves each object 5 units right of where it started.
			float nowOffset = (evalue - 0.5f) * 2.0f;
			float nowAmplitude = amplitude * nowOffset;

            for (int i = 0; i < objList.Count; ++i)
            {
                // Each offset is applied to the recorded start position, so offsets never build up
                // from frame to frame.
                Vector3 pos = oriPositionList[i];
                pos.x += nowAmplitude;
                objList[i].localPosition = pos;
            }
		}

		private void ClearVar()
		{
			// Finishing empties objList and zeroes shakeTime, so both must be set again before the
			// next DoShake; amplitude is kept.
			shakeTime = 0f;
			objList.Clear();
			oriPositionList.Clear();
            _isShaking = false;
		}

		private void OnShakingFinish()
		{
			for (int i = 0; i < objList.Count; ++i)
			{
				objList[i].localPosition = oriPositionList[i];
			}
			
			ClearVar();
		}

	    public void DoShake()
		{
			if (!KlondikeAppearMgr.Inst.needUpdate)
			{
				Debug.LogError("Logic Execute Appear Shake !!!!!");
			}

			_isShaking = true;
			shakingTime = 0f;
			
			oriPositionList.Clear();
			for (int i = 0; i < objList.Count; ++i)
			{
				oriPositionList.Add(objList[i].localPosition);
			}

			KlondikeAudioMgr.Inst.PlayShake();
		}

		public void Terminate()
		{
			if (!_isShaking)
			{
				return;
			}

			OnShakingFinish();
		}
	}
}
