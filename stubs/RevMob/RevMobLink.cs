// Stand-in for a RevMob link: opening it is printed.
using System;

public class RevMobLink
{
	public void Open()
	{
		Console.WriteLine("RevMobLink: opens");
	}
}
