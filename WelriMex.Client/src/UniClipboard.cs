using UnityEngine;

interface IBoard
{
	void SetText(string str);
	string GetText();
}

#if UNITY_ANDROID
internal class AndroidBoard : IBoard
{
	AndroidJavaClass cb = new AndroidJavaClass ("jp.ne.donuts.uniclipboard.Clipboard");
	
	public void SetText(string str)
	{
		cb.CallStatic ("setText", str);
	}

	public string GetText()
	{
		return cb.CallStatic<string> ("getText");
	}
}
#endif

internal class EditorBoard : IBoard
{
	public void SetText(string str)
	{
        GUIUtility.systemCopyBuffer = str;
	}

	public string GetText()
	{
        return GUIUtility.systemCopyBuffer;
	}
}

public class UniClipboard
{
#if UNITY_ANDROID
	private static IBoard _board;
	private static IBoard board
	{
		get
		{
			if (_board == null)
			{
				_board = new AndroidBoard();
			}

			return _board;
		}
	}
#else
	private static EditorBoard board = new EditorBoard();
#endif

	public static void SetText(string str)
	{
		board.SetText(str);
	}

	public static string GetText()
	{
		return board.GetText();
	}
}
