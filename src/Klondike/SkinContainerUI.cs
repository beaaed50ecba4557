using UnityEngine;

namespace Klondike
{
	/// <summary>
	/// Holds the card face atlases in the order used as face setting ids.
	/// </summary>
	public class SkinContainerUI : MonoBehaviour
	{
		public UIAtlas[] faceAtlas;

		// Use this for initialization
		void Start ()
		{		
		}
		
		// Update is called once per frame
		void Update ()
		{		
		}	
	}
}
