/*
 * Decides once whether the screen is a pad or a phone from its width-to-height ratio, and exposes
 * the answer through a static instance that OnInit sets and OnRelease clears.
 */
using UnityEngine;

/// <summary>
/// 判断机型
/// </summary>
public class AppLayoutMgr
{
	public AppLayoutMgr ()
	{
	}

	public static AppLayoutMgr Inst {
		get {
			return _inst;
		}
	}

	private bool _isPadDev;
	public bool isPadDev {
		get {
			return _isPadDev;
		}
	}

	public void OnInit ()
    {
        _inst = this;
		// Measured only here, so later resolution or orientation changes leave isPadDev as it was.
		_isPadDev = IsPadDevice();
    }


	public void OnRelease ()
	{
		_inst = null;
	}


	/// <summary>
	/// 是否是Pad手机
	/// </summary>
	/// <returns></returns>
	private bool IsPadDevice()
	{
		bool result = false;
		float w = UnityEngine.Screen.width;
		float h = UnityEngine.Screen.height;
		float whRatio = w / h;
		// A ratio above 0.7 counts as pad: 1536x2048 gives 0.75, a pad, while 1080x1920 gives
		// 0.5625, a phone.
		if(whRatio > 0.7f)	//short
		{
			result = true;
		}
		else
		{
			result = false;
		}

		return result;
	}

    static AppLayoutMgr _inst = null;
}
