/// <summary>
/// Fills the UILabel on the same GameObject with the localized statement for statementId. Start
/// writes the text as it is, while UpdateParam_Int uses it as a format string with one integer
/// argument. LoadStatement runs once, on whichever of these comes first.
/// </summary>
public class LanguageLabelWithParamAdapter : UnityEngine.MonoBehaviour
{
  public int statementId;
  private bool isLoad = false;
  private string languageString;
  private UILabel nguiLabel = null;

	// Use this for initialization
	void Start () 
  {
    if (!isLoad)
    {
      LoadStatement();
      if (nguiLabel != null)
      {
        nguiLabel.text = languageString;
      }
    }
  }

  void LoadStatement()
  {
    UnityEngine.GameObject go = this.gameObject;
    UILabel uiLabel = go.GetComponent<UILabel>();
    // This is set before the label check, so a missing label is logged once and never looked up
    // again.
    isLoad = true;
    if (uiLabel == null)
    {
      UnityEngine.Debug.LogError("配置的 LanguageLabelAdapter 找不到对应的 UILable. statementId: " + statementId);
      return;
    }
    this.languageString = MultiLanguageOp.Inst.languageContent.GetStatement(statementId);
    this.nguiLabel = uiLabel;
  }

  public void UpdateParam_Int(int intParam)
  {
    if (!isLoad)
    {
      LoadStatement();
    }
    if (nguiLabel == null)
    {
      return;
    }
    string labelString = string.Format(languageString, intParam);
    nguiLabel.text = labelString;
  }
}
