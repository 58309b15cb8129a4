// Stand-in for Google's analytics plug-in for Unity: sends nothing, keeps the last screen logged.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public string lastScreen;

	public void LogScreen(string title)
	{
		lastScreen = title;
	}
}
