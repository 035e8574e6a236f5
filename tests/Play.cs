using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the game as a player starts it: the host's scenes and the stand-in's frame loop, fed
/// the host's commands; what the run prints is kept.
/// </summary>
public class Play
{
	readonly StringWriter output = new StringWriter();

	/// <summary>A fresh start, the game's statics as a new process has them.</summary>
	public Play(params string[] commands)
	{
		GameGUI.started = false;
		AdsManager.instance = null;
		TransitionManager.instance = null;
		ShowHelp.showingHelp = false;
		GamePlay.androidversion = AndroidVersion.Google;
		Console.SetOut(output);
		Host.Start();
		Do(commands);
	}

	/// <summary>A game between the given seats (0 off, 1 human, 2 CPU).</summary>
	public static Play Game(int p1, int p2, int p3 = 0, int p4 = 0)
	{
		Play play = new Play();
		setup seats = GameObject.Find("setup").GetComponent<setup>();
		seats.p1set = p1;
		seats.p2set = p2;
		seats.p3set = p3;
		seats.p4set = p4;
		play.Do("click 398 260");
		return play;
	}

	/// <summary>What these commands print.</summary>
	public string Do(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) Host.Do(command);
		return output.ToString().Substring(from);
	}

	public string Output { get { return output.ToString(); } }

	public static piece1 Piece(string tag, int n) { return GameObject.FindGameObjectsWithTag(tag)[n].GetComponent<piece1>(); }
	public static game Board { get { return GameObject.Find("game").GetComponent<game>(); } }

	/// <summary>A human roll of the given number: the tap picks a number, then the die is set before it stops.</summary>
	public string Roll(int number)
	{
		string shown = Do("tap dice");
		dice.drop = number;
		return shown + Do("wait 1.2");
	}
}
