using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: it plays Unity's part. It loads scene 0, then runs one command a line from stdin:
// click NAME, wait SECONDS, drive THROTTLE STEER SECONDS, pref KEY VALUE, show.
// The argument "android" makes the platform Android.
public static class Program
{
	public static void Main (string[] args)
	{
		Start (args.Contains ("android"));
		string line;
		while ((line = Console.ReadLine ()) != null) Run (line);
	}

	public static void Start (bool android)
	{
		Engine.Reset ();
		Scenes.Register ();
		if (android) Application.platform = RuntimePlatform.Android;
		Engine.LoadScene (0);
	}

	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Parses word i with the invariant culture, so 0.5 reads the same on any machine; a
		// missing word or a non-number throws and ends Main's loop.
		Func<int, float> number = i => float.Parse (words[i], CultureInfo.InvariantCulture);
		switch (words[0]) {
		case "click":
			// NGUI's OnClick to the active object of that name.
			GameObject button = Engine.objects.FirstOrDefault (g => g.name == words[1] && g.activeInHierarchy);
			// An Object converts to false when null or destroyed, so an unmatched name prints the
			// message instead of throwing.
			if (button) button.SendMessage ("OnClick");
			else Console.WriteLine ("No active object " + words[1]);
			break;
		case "wait":
			Wait (number (1));
			break;
		case "drive":
			// The axes are held through the wait and cleared after it, so later frames get no
			// throttle or steering.
			Input.axes["Vertical"] = number (1);
			Input.axes["Horizontal"] = number (2);
			Wait (number (3));
			Input.axes.Clear ();
			break;
		case "pref":
			PlayerPrefs.SetInt (words[1], int.Parse (words[2]));
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("Unknown command " + words[0]);
			break;
		}
	}

	static void Wait (float seconds)
	{
		// Runs Math.Round(seconds / 0.02) frames: wait 0.5 gives 25, while wait 0.01 gives 0.5,
		// which rounds to even, so none. Frames still run while Time.timeScale is 0, but no time
		// passes in them.
		for (int i = 0; i < Math.Round (seconds / Engine.step); i++) Engine.Frame ();
	}

	static void Show ()
	{
		foreach (GameObject g in Engine.objects.Where (g => g.activeInHierarchy)) {
			string line = g.name + " [" + g.tag + "] " + g.transform.position;
			UILabel label = g.GetComponent<UILabel> ();
			Camera camera = g.GetComponent<Camera> ();
			AudioSource audio = g.GetComponent<AudioSource> ();
			if (label) line += " text: " + label.text.Replace ("\n", "/");
			if (camera) line += " " + camera.rect + " size " + camera.orthographicSize;
			if (audio) line += " pitch " + audio.pitch + (audio.isPlaying ? " playing " + audio.clip.name : "") + " one-shots: " + string.Join (", ", audio.played.Select (c => c.name));
			Console.WriteLine (line);
		}
		foreach (var draw in Engine.draws)
			Console.WriteLine ("draw " + draw.texture.name + " " + draw.rect + " turned " + draw.angle + " about " + draw.pivot);
		Console.WriteLine ("timeScale " + Time.timeScale + ", isGamePause " + Constants.isGamePause + ", isGameOver " + Constants.isGameOver
			+ ", isParkingComplete " + Constants.isParkingComplete + ", totalParkingLots " + Constants.totalParkingLots);
	}
}
