// Stand-in for the RevMob ads SDK: a session that makes links; no server is reached.
using System;
using System.Collections.Generic;

public class RevMob
{
	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		Console.WriteLine("RevMob.Start: " + string.Join(", ", appIds.Values));
		return new RevMob();
	}

	public RevMobLink CreateLink()
	{
		return new RevMobLink();
	}
}
