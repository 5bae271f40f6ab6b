/*
 * Drives the level select screen. It reveals the buttons of levels whose saved record has
 * isLevelComplete set. For such a level it stores the level number under
 * FileManager.KEY_CURRENT_LEVEL, which the boss reads to set its health, then loads the InGame
 * scene. Both click handlers check the same flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{

	public GameObject [] allButton;
	public Sprite saovang;
	float width=1280;	
	float height=800;
	AsyncOperation asynTask;
	public GameObject loadding;

	// Use this for initialization
	void Start ()
	{
		OpenLock();
		// 1280 / 800 fixes the camera aspect at 1.6.
		Camera.main.aspect=width/height;
	}

	void OpenLock()
	{
		List<LevelComplete> listLevelComplete=FileManager.GetAllLevelComplete();
		
		for(int i=0;i<listLevelComplete.Count;i++)
		{
			if(listLevelComplete[i].isLevelComplete==true)
			{
				// Record i drives allButton[i], so allButton needs at least as many entries as the
				// list. The last Image in child order is hidden and the Text is shown.
				Image[] pic=allButton[i].GetComponentsInChildren<Image>();
				Text txt=allButton[i].GetComponentInChildren<Text>();
				txt.enabled=true;
				pic[pic.Length-1].enabled=false;
			}
		}
	}
	IEnumerator Loading(string nameScense)
	{
		asynTask=Application.LoadLevelAsync(nameScense);
		while(asynTask.isDone==false)
		{
			// The loading panel stays active each frame until the scene finishes loading.
			loadding.SetActive(true);
			yield return null;
		}
	}
	public void OnLevelCLick(int level)
	{
		List<LevelComplete> listLevelComplete=FileManager.GetAllLevelComplete();
		
		// Levels are 1-based: level 1 reads record 0, and level 0 is out of range.
		LevelComplete levelComplete=listLevelComplete[level-1];
		if(levelComplete.isLevelComplete==true)
		{
			PlayerPrefs.SetInt(FileManager.KEY_CURRENT_LEVEL,level);
			PlayerPrefs.Save();
			StartCoroutine(Loading("InGame"));
		}
	}


	public static void OnLevelCLick1(int level)
	{
		List<LevelComplete> listLevelComplete=FileManager.GetAllLevelComplete();
		
		LevelComplete levelComplete=listLevelComplete[level-1];
		if(levelComplete.isLevelComplete==true)
		{
			PlayerPrefs.SetInt(FileManager.KEY_CURRENT_LEVEL,level);
			PlayerPrefs.Save();
			Application.LoadLevel("InGame");
		}
	}

	public void onClickBack()
	{
		Application.LoadLevel("StartGame");
	}

}
