/*
 * Turns a typed cheat word, in any letter case, into changes to the saved game: gold, cleared
 * stages or chapters, a data reset or a reload of the "Main" scene. Unknown words are only logged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameTBL;


public static class CheatManager
{

	static Dictionary<string,int> mCheat;

	/// <summary>
	/// Reads the cheat.
	/// </summary>
	/// <param name="StrCheat">String cheat.</param>
	public static void ReadCheat(string StrCheat){
		GameConsole.CLog.Log(string.Format("Cheat:({0})",StrCheat),null);
		StrCheat = StrCheat.ToLower();
		switch(StrCheat){
		case "gamemax":	// 돈, 모든 스테이지 클리어
			GameMax();
			break;
		case "reset":		// 리셋
			GameDataReset();
			// After the data is cleared, the "Main" scene is reloaded so the game restarts from
			// the cleared state.
			Reload();
			break;
		case "gold":
			IncreaseGold();
			break;
		case "allclear":	// 모든 스테이지 클리어
			AllClear();
			break;
		case "reload":
			Reload();
			break;
		case "chapterclear1":
			// The chapter cheats map 1 to 5 onto chapter table keys 100 to 104, e.g.
			// "chapterclear3" adds every stage of chapter 102 to the cleared stages.
			StageClear(100);
			break;
		case "chapterclear2":
			StageClear(101);
			break;
		case "chapterclear3":
			StageClear(102);
			break;
		case "chapterclear4":
			StageClear(103);
			break;
		case "chapterclear5":
			StageClear(104);
			break;
		default:
			GameConsole.CLog.Log(string.Format("Cheat Error:({0})",StrCheat),null);
			break;
		}

	}
	public static void GameMax(){
		IncreaseGold();
		AllClear();
	}
	public static void GameDataReset(){
		GameData.GameDataGlobal._RESET();
	}
	public static void IncreaseGold(){
        gScore.SetScore(eGameScore.GameGold, 10000);
	}
	public static void StageClear(int ChapterIndex)
	{
		cChapterData Data = TableManager.ChapterTable.FindData(ChapterIndex);

		for (int i = 0; i < Data.StageID.Count; i++)
		{
			GameData.Container.Stage.Add(Data.StageID[i]);
		}
	}
	public static void AllClear(){
		// Marks every chapter cleared; "gamemax" does this after setting the gold score.
		GameData.Container.Chapter.CMD_AllChapter();
	}
	public static void Reload(){
		Application.LoadLevel("Main");
	}

}
