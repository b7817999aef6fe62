using System;
using System.IO;
using UnityEngine;

// the app's settings, kept in a property list under the persistent data folder
public class GameEngineStorage : GameEngineSingleton<GameEngineStorage>
{
	public enum InstallType
	{
		FREE,
		PAID
	}

	public GameEnginePropertyList plist;

	private string fileName
	{
		get { return Path.Combine(Application.persistentDataPath, "GameEngineStorage.plist"); }
	}

	void Awake()
	{
		plist = new GameEnginePropertyList();
		if (File.Exists(fileName))
		{
			plist.LoadFromString(File.ReadAllText(fileName));
		}

		// first run
		if (plist.GetValueForPath("InstallDate", null) == null)
		{
			plist.setDate("InstallDate", DateTime.Now);
			plist.setInt("AppFirstInstallType", (int)InstallType.FREE);
			Save();
		}
	}

	public DateTime installDate
	{
		get { return plist.getDate("InstallDate", DateTime.Now); }
	}

	public InstallType appFirstInstallType
	{
		get { return (InstallType)plist.getInt("AppFirstInstallType", (int)InstallType.FREE); }
	}

	public void Save()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(fileName, plist.SaveToString());
	}

	public void OnAppConfigDownloaded()
	{
		Save();
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			Save();
		}
	}

	void OnApplicationQuit()
	{
		Save();
	}
}
