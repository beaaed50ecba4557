/*
 * Loads scenes by name through a static instance set by OnInit. Which daily scene is loaded
 * depends on AppLayoutMgr's pad check.
 */
using UnityEngine.SceneManagement;

public class AppSceneSwitchHelp
{
	public AppSceneSwitchHelp ()
	{
	}


	public static AppSceneSwitchHelp Inst {
		get {
			return _inst;
		}
	}

	public void OnInit ()
	{
		_inst = this;
	}

	public void OnRelease ()
	{
		_inst = null;
	}


	/// <summary>
	/// 加载MainScene场景
	/// </summary>
	public void SwitchSceneMain ()
	{
        SceneManager.LoadScene("main");
    }

	/// <summary>
	/// 加载Pad/Phone Daily场景
	/// </summary>
	public void SwitchSceneDaily()
	{
		// Needs AppLayoutMgr.OnInit to have run first, because AppLayoutMgr.Inst is null before
		// that.
		if (AppLayoutMgr.Inst.isPadDev)
		{
			SceneManager.LoadScene("dialy_pad");
		}
		else
		{
			SceneManager.LoadScene("dialy");
		}
	}


	static AppSceneSwitchHelp _inst = null;
}
