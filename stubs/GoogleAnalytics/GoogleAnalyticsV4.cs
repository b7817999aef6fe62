// Stand-in for the Google Analytics v4 plugin: the tracker object lives as long as the app, and
// prints each hit that it is sent.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public string androidTrackingCode;
	public string IOSTrackingCode;
	public string otherTrackingCode;
	public string productName;
	public string bundleIdentifier;
	public string bundleVersion;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void LogEvent(EventHitBuilder builder)
	{
		Console.WriteLine("GoogleAnalyticsV4.LogEvent: " + androidTrackingCode + " " + builder);
	}
}
