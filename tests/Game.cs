using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Plays the example as a player would, the commands typed one a line, and returns what it printed.
static class Game
{
	public const string Menu = "wait 6";
	public const string Garage = Menu + "\nsend MAIN OnBtnGarage";
	public const string Level1 = Menu + "\nsend MAIN OnBtnPlay\nsend Mission1 OnBtnLevel\nwait 7\nsend SelectControl OnBtnOkSelectedControls";

	public static string Play(params string[] commands)
	{
		return PlayFor("", commands);
	}

	public static string PlayFor(string market, params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll") + " " + market);
		start.RedirectStandardInput = start.RedirectStandardOutput = true;
		using (Process game = Process.Start(start))
		{
			game.StandardInput.Write(string.Join("\n", commands) + "\n");
			game.StandardInput.Close();
			string output = game.StandardOutput.ReadToEnd();
			game.WaitForExit();
			return output;
		}
	}

	// A race on the track: its start trigger, Start in the brief, then its gates in order.
	public static string Race(int track)
	{
		return string.Format("enter Start{0}\nsend MAIN StartRace\nenter StartLine{0}\nenter CP{0}_1\nenter CP{0}_2\nenter Finish{0}", track);
	}

	// The lines that start so, in order.
	public static string[] Lines(string output, string start)
	{
		return output.Split('\n').Where(l => l.StartsWith(start)).ToArray();
	}

	// Each screen that show printed: its scene line and the GUI lines under it.
	public static string[] Screens(string output)
	{
		return Regex.Matches(output, @"^scene .*\n(  .*\n)*", RegexOptions.Multiline).Select(m => m.Value).ToArray();
	}

	// Each part comes after the one before it.
	public static void InOrder(string output, params string[] parts)
	{
		int at = 0;
		foreach (string part in parts)
		{
			at = output.IndexOf(part, at);
			Assert.True(at >= 0, "missing in order: " + part + "\n" + output);
			at += part.Length;
		}
	}
}
