// The example host: does the engine's part for the game's scripts. It loads MainMenu, then reads
// one command a line from standard input (see README) until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Scenes must be registered before LoadLevel(0) can name the first of them. Flush then carries
	/// out the pending scene load and runs the new scene's Start calls, all before the first
	/// command is read.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Flush();
		// Quit is checked before each read, so a command that quits the game ends the loop without
		// waiting for more input. End of input ends it the same way.
		for (string line; !Engine.Quit && (line = Console.ReadLine()) != null;) Run(line);
	}

	/// <summary>
	/// Closing the repeat counts first makes any "more times" summary print ahead of this line, not
	/// after it.
	/// </summary>
	static void Say(string line)
	{
		Engine.EndRepeats();
		Engine.Output(line);
	}

	/// <summary>Runs one command; the frame it happens in then ends (deferred Destroy, scene load).</summary>
	public static void Run(string line)
	{
		// Runs of spaces are dropped, so "key  Space" works. A blank line has no words and does
		// nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		string command = w[0];
		// Both names are looked up for every command, not only for the commands that use them.
		// Find prefers an active object and gives null when no object has that name.
		GameObject a = w.Length > 1 ? Engine.Find(w[1]) : null, b = w.Length > 2 ? Engine.Find(w[2]) : null;
		try
		{
			if (command == "load" && w.Length == 2) Application.LoadLevel(w[1]);
			else if (command == "frames" && w.Length == 2) for (int i = int.Parse(w[1]); i > 0 && !Engine.Quit; i--) Engine.Step();
			else if (command == "key" && w.Length == 2 && Enum.TryParse(w[1], out KeyCode key)) Engine.PressKey(key);
			else if (command == "mouse") Engine.PressMouse();
			else if (command == "tilt" && w.Length == 2) Input.acceleration = new Vector3(0, float.Parse(w[1], CultureInfo.InvariantCulture), 0);
			else if (command == "show") Show();
			else if (command == "prefs") foreach (var pair in Engine.Prefs) Say(pair.Key + " = " + pair.Value);
			else if ((command == "click" && w.Length >= 3) || (new[] { "enter", "exit", "hit" }.Contains(command) && w.Length == 3))
			{
				// For click, the third word is the method name. Only the fourth word, if given, is
				// passed on, and Engine converts it to the parameter's type or to the object of
				// that name. A fifth or later word is ignored.
				if (!a) Say("no object " + w[1]);
				else if (command == "click") { if (!Engine.Send(a, w[2], w.Skip(3).Take(1).ToArray())) Say(w[1] + " has no method " + w[2]); }
				else if (!b) Say("no object " + w[2]);
				else if (command == "hit") Engine.Collide(a, b);
				else Engine.Touch(a, b, command == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
			}
			else Say("unknown command: " + line);
			// The frame is only ended when the command did not throw. After an error, deferred
			// destroys and a queued load wait for the next command's Flush.
			Engine.Flush();
		}
		catch (Exception e)
		{
			// This catches parse errors such as "frames x" (FormatException) and exceptions that
			// Engine rethrows unwrapped from the scripts.
			Say("error: " + e.GetType().Name + ": " + e.Message);
		}
		// Repeat counting is closed after every command, so collapsed lines never span two
		// commands.
		Engine.EndRepeats();
	}

	/// <summary>The active scene as a user would see it.</summary>
	static void Show()
	{
		Say("scene " + Engine.SceneName + ", time scale " + Time.timeScale + ", quality " + QualitySettings.GetQualityLevel());
		// Only active root objects are listed here. ToList takes a snapshot first, and children
		// are printed by the recursive Show with deeper indents.
		foreach (GameObject g in Engine.Objects.Where(o => !o.transform.parent && o.activeInHierarchy).ToList()) Show(g, "  ");
		foreach (string drawn in Engine.Gui) Say("GUI " + drawn);
	}

	static void Show(GameObject g, string indent)
	{
		Transform t = g.transform;
		// The default tag is left out, so only scene-set tags such as [Player] appear.
		string line = indent + g.name + (g.tag == "Untagged" ? "" : " [" + g.tag + "]");
		// Position and rotation are local, relative to the parent, and are shown only when they
		// are not zero.
		if (t.localPosition.magnitude > 0) line += " at " + t.localPosition;
		if (t.localEulerAngles.magnitude > 0) line += " turned " + t.localEulerAngles;
		// The switch takes the first matching case, so each component adds at most one piece. A
		// disabled Image or Camera, or an Animator that is off, matches no typed case and adds
		// nothing. Renderer shows its first material only.
		foreach (Component c in g.GetComponents<Component>())
			line += c switch
			{
				Text text => " text \"" + text.text + "\"",
				TextMesh text => " text \"" + text.text + "\"",
				Image image when image.enabled => " image " + (image.sprite ? image.sprite.name : "blank") + " fill " + image.fillAmount.ToString("0.##"),
				AudioSource audio => " audio" + (audio.enabled && audio.isPlaying ? " playing" : "") + " volume " + audio.volume,
				Camera view when view.enabled => " camera view " + view.fieldOfView.ToString("0.#"),
				Animator animator when animator.enabled => " animating",
				Rigidbody body => (body.isKinematic ? " kinematic" : " rigidbody") + " velocity " + body.velocity,
				Renderer renderer => " texture offset " + renderer.materials[0].mainTextureOffset,
				_ => "",
			};
		Say(line);
		// A child whose own active flag is off is skipped together with its whole subtree. Each
		// level adds two spaces of indent.
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i).gameObject, indent + "  ");
	}
}
