// Stand-ins for the NGUI library's UILabel, UICamera and UIForwardEvents. No text is drawn: a label only
// lays its text out in lines to know its height.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public int fontSize = 16;
	/// <summary>Set by the scene; 0 means no wrapping.</summary>
	public int width;

	/// <summary>
	/// fontSize times the lines the text takes: "\n" starts a line, and a line holds at most
	/// width / (fontSize / 2) characters.
	/// </summary>
	public int height
	{
		get
		{
			int lines = 0;
			int perLine = width / ( fontSize / 2 );
			foreach( string line in text.Split( '\n' ) )
			{
				lines += width == 0 || line.Length == 0 ? 1 : ( line.Length + perLine - 1 ) / perLine;
			}
			return fontSize * lines;
		}
	}
}

public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;
}

public class UIForwardEvents : MonoBehaviour
{
	public GameObject target;
}
