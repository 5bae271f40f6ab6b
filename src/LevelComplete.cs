/*
 * Serializable record for one level: its id, the isLevelComplete flag that LevelManager checks
 * before opening the level, and three integers idnv1 to idnv3.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelComplete
{
	public int idLevelComplete;
	public int idnv1;
	public int idnv2;
	public int idnv3;
	public bool isLevelComplete;


	public LevelComplete(int idLevelComplete, bool isLevelComplete,int idnv1,int idnv2, int idnv3)
	{
		this.idLevelComplete=idLevelComplete;
		this.isLevelComplete=isLevelComplete;
		this.idnv1=idnv1;
		this.idnv2=idnv2;
		this.idnv3=idnv3;
	}
}
