/*
 * Static global state shared across the game: menu status, score and its display, the player, the
 * canvas, registered state machines, map index and level progress.
 */
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;

public static class GameInfo
{
    public static bool IsMenuActive;
    public static Type CurrentMenu;

	public static int score;
	public static Text scoreDisplay;
    public static GameObject progressDisplay;
	public static Player player;
	public static AudioSource audioSource;
	public static GameObject canvas;
	public static List<StateMachine> stateMachines = new List<StateMachine>();
    public static int mapIndex = 0;
    public static bool bGameInProgress;
	public static bool bFireTruckActive = false;

    public static int levelProgress;

    /// <summary>
    /// Caps the raw value at 100 for readers, so a levelProgress of 130 reads as 100. Values below
    /// 100 pass through unchanged.
    /// </summary>
    public static int LevelProgress { get { return Mathf.Min(levelProgress, 100); } }
}
