using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Level progress, kept in PlayerPrefs with the rest of the saved game: key "level&lt;n&gt;" is 1
/// once level n is open. Level 1 is always open.
/// </summary>
public class FileManager
{
	public const string KEY_CURRENT_LEVEL = "currentLevel";
	const int COUNT_LEVEL = 30;

	/// <summary>
	/// The 30 levels; index i holds level i + 1.
	/// </summary>
	public static List<LevelComplete> GetAllLevelComplete()
	{
		List<LevelComplete> list = new List<LevelComplete>();
		for(int i = 1; i <= COUNT_LEVEL; i++)
		{
			list.Add(new LevelComplete(i, i == 1 || PlayerPrefs.GetInt("level" + i) == 1, 0, 0, 0));
		}
		return list;
	}

	/// <summary>
	/// Level idLevel is won: the next level opens.
	/// </summary>
	public static void UpdateLevel(int idLevel)
	{
		PlayerPrefs.SetInt("level" + (idLevel + 1), 1);
		PlayerPrefs.Save();
	}
}
