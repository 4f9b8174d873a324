// Stand-in for the GoogleAnalytics plug-in: each report is one line on standard error.
using System;
using UnityEngine;

public enum Event_Category
{
	CategoryDefault,
	Friend,
	Hero,
}

public enum Event_Lable
{
	Null,
	Lable01,
}

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	private void Awake()
	{
		instance = this;
	}

	public void LogScreen(int guid, string screen)
	{
		Console.Error.WriteLine("GA: screen " + guid + " " + screen);
	}

	public void LogEvent(int guid, Event_Category category, string action, Event_Lable label, int value)
	{
		Console.Error.WriteLine("GA: event " + guid + " " + category + " " + action + " " + label + " " + value);
	}

	public void SetLanguage(int language)
	{
		Console.Error.WriteLine("GA: language " + language);
	}
}
