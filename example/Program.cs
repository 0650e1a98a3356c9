// The host's part: registers the scenes and prefabs, makes the plugin objects, loads a scene and
// reads commands from standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One step of 1/30 s; wait turns seconds into steps at 30 per second, so at time scale 1 "wait
	/// 2" moves Time.time on by 2.
	/// </summary>
	const float frame = 1 / 30f;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
	}

	public static void Start(string scene)
	{
		// Reset drops every object and also the scene and prefab registrations, so Register has to
		// come after it; calling Start again restarts from nothing.
		Engine.Reset();
		Scenes.Register();
		GameObject analytics = new GameObject("GoogleAnalytics") { tag = "GoogleAnalytics" };
		// Engine.loading is false here and the object is active, so AddComponent runs Awake at
		// once. Marking it kept lets it outlive every scene load, since LoadPending kills each
		// object whose root is not kept.
		analytics.AddComponent<GoogleAnalyticsV3>();
		UnityEngine.Object.DontDestroyOnLoad(analytics);
		GameObject ads = new GameObject("Admob") { tag = "Admob" };
		ads.AddComponent<GoogleMobileAdsImplement>();
		UnityEngine.Object.DontDestroyOnLoad(ads);
		Engine.Load(scene);
	}

	/// <summary>wait S, click OBJECT METHOD [INT], set OBJECT FIELD VALUE, key NAME, drag DX DY, show.</summary>
	public static void Command(string line)
	{
		// Splits on whitespace but keeps a quoted run as one word, without its quotes: click "Play
		// Button" OnClick gives click, Play Button, OnClick.
		string[] w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (w.Length == 0) return;
		GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		if ((w[0] == "click" || w[0] == "set") && target == null)
		{
			Console.WriteLine("No active object is named " + (w.Length > 1 ? w[1] : "(none)"));
			return;
		}
		// Verb and word count together pick the case, so a wrong number of words, such as "click
		// Mission1", falls to the help line.
		switch (w[0] + " " + w.Length)
		{
		case "wait 2":
			// Rounded to whole steps: "wait 0.5" gives 15 steps, and anything under 1/60 s gives
			// none; the loop stops early once the game quits.
			for (int i = (int)Math.Round(Number(w[1]) * 30); i > 0 && !Engine.quit; i--) Engine.Step(frame);
			break;
		case "click 3":
		case "click 4":
			// As an NGUI button does, a click reaches the object only through an enabled collider, if it has one.
			Collider collider = target.GetComponent<Collider>();
			if (collider != null && !collider.enabled) Console.WriteLine(target.name + " takes no clicks");
			else if (w.Length == 4) target.SendMessage(w[2], int.Parse(w[3]));
			else target.SendMessage(w[2]);
			// One step lets the receivers' Update, invokes and coroutines react, and it also
			// performs any scene load the click queued, since Step loads at its end.
			Engine.Step(frame);
			break;
		case "set 4":
			// A public field, or a widget's property such as a slider's value.
			MemberInfo member = null;
			// The lambda stores the matching member as a side effect, so member belongs to the
			// component FirstOrDefault returns; on one component a field wins over a property of
			// the same name.
			Component owner = target.GetComponents<Component>().FirstOrDefault(c => (member = (MemberInfo)c.GetType().GetField(w[2]) ?? c.GetType().GetProperty(w[2])) != null);
			FieldInfo field = member as FieldInfo;
			PropertyInfo property = member as PropertyInfo;
			if (owner == null) Console.WriteLine(target.name + " has no field " + w[2]);
			else if (field != null) field.SetValue(owner, Convert.ChangeType(w[3], field.FieldType, CultureInfo.InvariantCulture));
			else property.SetValue(owner, Convert.ChangeType(w[3], property.PropertyType, CultureInfo.InvariantCulture));
			break;
		case "key 2":
			// Matched without regard to case, so "key escape" gives KeyCode.Escape; Step clears
			// the key at its end, so it is down for exactly one frame.
			Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
			Engine.Step(frame);
			break;
		case "drag 3":
			Input.touchCount = 1;
			Input.touch = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(w[1]), Number(w[2])) };
			Engine.Step(frame);
			break;
		case "show 1":
			Show();
			break;
		default:
			Console.WriteLine("Commands: wait S | click OBJECT METHOD [INT] | set OBJECT FIELD VALUE | key NAME | drag DX DY | show");
			break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Prints the active objects with their position and widget state.</summary>
	static void Show()
	{
		Console.WriteLine("== " + Application.loadedLevelName + string.Format(CultureInfo.InvariantCulture, " at {0:0.##} s, time scale {1}", Time.time, Time.timeScale));
		foreach (GameObject go in Engine.Scene)
		{
			string s = go.name + " " + go.transform.position;
			if (go.transform.eulerAngles.magnitude > 0) s += " turned " + go.transform.eulerAngles;
			foreach (Component c in go.GetComponents<Component>())
			{
				string state = Describe(c);
				Behaviour b = c as Behaviour;
				// A component is listed when Describe knows it, or when it is a disabled
				// Behaviour, which is then shown by its type name; a disabled label shows as label
				// "text" (off).
				if (state != null || (b != null && !b.enabled)) s += ", " + (state ?? c.GetType().Name) + (b != null && !b.enabled ? " (off)" : "");
			}
			Console.WriteLine(s);
		}
	}

	static string Describe(Component c)
	{
		if (c is UILabel) return "label \"" + ((UILabel)c).text + "\"";
		if (c is UISprite) return "sprite " + ((UISprite)c).spriteName;
		if (c is UITexture) return "texture " + (((UITexture)c).mainTexture == null ? "none" : ((UITexture)c).mainTexture.name);
		if (c is UISlider) return "slider " + ((UISlider)c).value.ToString("0.##", CultureInfo.InvariantCulture);
		if (c is UISpriteAnimation) return "animation " + ((UISpriteAnimation)c).namePrefix;
		if (c is ParticleSystem) return "particles " + (((ParticleSystem)c).enableEmission ? "emitting" : "stopped");
		if (c is ParticleEmitter) return "emitter " + (((ParticleEmitter)c).emit ? "emitting" : "stopped");
		if (c is Camera) return "camera, aspect " + ((Camera)c).aspect.ToString("0.##", CultureInfo.InvariantCulture);
		if (c is Collider) return "collider" + (((Collider)c).enabled ? "" : " (off)");
		if (c is AudioSource && ((AudioSource)c).isPlaying) return "playing \"" + ((AudioSource)c).clip.name + "\"";
		return null;
	}
}
