/*
 * Runs text commands against a live scene and writes the results to the TextWriter given at
 * construction. Execute splits a line into words, skips blank and # lines, and passes the words to
 * Run, which switches on the first word. Any exception becomes one printed line, so only a
 * successful quit returns false. Commands that name objects go through Target, which advances a
 * shared word index so later words are read after the name. Member then reads or writes fields and
 * properties by reflection, and Format turns values into text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Carries out the host's commands, one a line, and prints what they show.
/// </summary>
public class Commands
{
	TextWriter mOut;

	public Commands(TextWriter output)
	{
		mOut = output;
	}

	/// <summary>Runs one command; false after quit.</summary>
	public bool Execute(string line)
	{
		// Only spaces separate words, and runs of spaces collapse, so "  get  Score  text " gives
		// get, Score, text; tabs stay inside words.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return true;
		// A failed command prints its error and returns true, so a bad line never ends the
		// session: "wait abc" makes float.Parse throw, and the generic catch prints "Cannot do
		// 'wait abc': " followed by the parser's message.
		try
		{
			return Run(words);
		}
		catch (CommandException e)
		{
			mOut.WriteLine(e.Message);
		}
		catch (Exception e)
		{
			mOut.WriteLine("Cannot do '" + line.Trim() + "': " + e.Message);
		}
		return true;
	}

	bool Run(string[] w)
	{
		// Each case calls Need before it indexes w. Every case except pause and quit breaks to the
		// final return true.
		switch (w[0])
		{
		case "load":
			Need(w, 2);
			EngineHost.LoadScene(w[1]);
			break;
		case "wait":
			Need(w, 2);
			EngineHost.Run(float.Parse(w[1]));
			break;
		case "click":
			{
				// at starts after the command word and Target moves it past the name. For "click
				// Play Button OnClick", with an object named "Play Button", at becomes 3 and w[3]
				// is the method to call.
				int at = 1;
				object target = Target(w, ref at);
				Need(w, at + 1);
				MethodInfo method = null;
				// Only public, parameterless instance methods match. The first component in
				// GetComponents order that has one is invoked, and no other. Because each pass
				// assigns method, it is null after the loop when nothing matched.
				foreach (Component c in Candidates(target))
					if ((method = c.GetType().GetMethod(w[at], BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null)) != null)
					{
						method.Invoke(c, null);
						break;
					}
				if (method == null)
					throw new CommandException("No public method " + w[at] + " on " + Name(target));
				break;
			}
		case "press":
		case "release":
			{
				Need(w, 2);
				VCButtonBase button = VCButtonBase.GetInstance(w[1]);
				if (button == null)
					throw new CommandException("No button " + w[1]);
				button.SetPressed(w[0] == "press");
				break;
			}
		case "key":
			Need(w, 2);
			// The key name is parsed ignoring case, so "space" gives KeyCode.Space; an unknown
			// name throws and is reported by Execute.
			EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
			EngineHost.Step();
			break;
		case "axis":
			Need(w, 3);
			EngineHost.SetAxis(w[1], float.Parse(w[2]));
			break;
		case "pinch":
			{
				Need(w, 3);
				float from = float.Parse(w[1]), to = float.Parse(w[2]);
				// The first touch stays at the origin. The second sits at x = to with a delta of
				// to - from, so its previous x was from. For "pinch 100 150" the gap between the
				// touches goes from 100 to 150.
				EngineHost.SetTouches(new Touch(), new Touch { position = new Vector2(to, 0f), deltaPosition = new Vector2(to - from, 0f) });
				EngineHost.Step();
				break;
			}
		case "trigger":
		case "collide":
			{
				// Both names come from the same index. The first is matched longest-first, so the
				// second name starts after whatever words the first one took.
				int at = 1;
				GameObject a = ObjectOf(Target(w, ref at));
				GameObject b = ObjectOf(Target(w, ref at));
				if (w[0] == "trigger")
				{
					a.SendMessage("OnTriggerEnter", ColliderOf(b));
					b.SendMessage("OnTriggerEnter", ColliderOf(a));
				}
				else
				{
					Need(w, at + 1);
					float speed = float.Parse(w[at]);
					// For speed 12, a receives a Collision built with (0, 0, 12) and b one built
					// with (0, 0, -12).
					a.SendMessage("OnCollisionEnter", new Collision(b, new Vector3(0f, 0f, speed)));
					b.SendMessage("OnCollisionEnter", new Collision(a, new Vector3(0f, 0f, -speed)));
				}
				break;
			}
		case "pause":
		case "quit":
			// Every object in EngineHost.Objects gets the message, active or not. The case returns
			// true for pause, so the session continues, and false for quit.
			foreach (GameObject go in EngineHost.Objects)
				if (w[0] == "pause")
					go.SendMessage("OnApplicationPause", true);
				else
					go.SendMessage("OnApplicationQuit", null);
			// The engine writes PlayerPrefs when the application quits.
			if (w[0] == "quit")
				PlayerPrefs.Save();
			return w[0] == "pause";
		case "show":
			// With no word the filter is "", and IndexOf("") returns 0, so every active object is
			// listed.
			Show(w.Length > 1 ? w[1] : "");
			break;
		case "get":
			{
				int at = 1;
				object target = Target(w, ref at);
				Need(w, at + 1);
				mOut.WriteLine(w[at] + " = " + Format(Member(target, w[at], null)));
				break;
			}
		case "set":
			{
				int at = 1;
				object target = Target(w, ref at);
				Need(w, at + 1);
				// The value is all remaining words joined by single spaces, so "set Title text
				// Game Over" sets "Game Over". With no words left the value is "".
				Member(target, w[at], string.Join(" ", w, at + 1, w.Length - at - 1));
				break;
			}
		case "prefs":
			foreach (KeyValuePair<string, object> kv in EngineHost.PlayerPrefsEntries())
				mOut.WriteLine("PlayerPrefs " + kv.Key + " = " + kv.Value);
			// Every '=' in a save-file line is padded with spaces, not only the first.
			string save = Path.Combine(Application.persistentDataPath, "saveData.kvf");
			if (File.Exists(save))
				foreach (string entry in File.ReadAllLines(save))
					mOut.WriteLine("save file " + entry.Replace("=", " = "));
			break;
		default:
			throw new CommandException("Unknown command " + w[0]);
		}
		return true;
	}

	static void Need(string[] w, int count)
	{
		// count includes the command word, so Need(w, 2) asks for at least one argument.
		if (w.Length < count)
			throw new CommandException("Too few words for " + w[0]);
	}

	/// <summary>
	/// An active object's name (it may hold spaces: the longest name that fits is taken), or a
	/// component type's name meaning its first active instance.
	/// </summary>
	static object Target(string[] w, ref int at)
	{
		// The longest run of words is tried first. With at = 1 and "get Main Camera fieldOfView",
		// "Main Camera fieldOfView" fails, "Main Camera" matches, and at becomes 3. If no object
		// has that name, the first active component whose short type name equals it is used; the
		// found == null test keeps the first hit.
		for (int n = w.Length - at; n >= 1; n--)
		{
			string name = string.Join(" ", w, at, n);
			GameObject go = GameObject.Find(name);
			object found = go;
			if (go == null)
				foreach (GameObject o in EngineHost.Objects)
					if (o.activeInHierarchy)
						foreach (Component c in o.GetComponents<Component>())
							if (found == null && c.GetType().Name == name)
								found = c;
			if (found != null)
			{
				at += n;
				return found;
			}
		}
		// The message names the first unresolved word, or says "given" when no words remain.
		throw new CommandException("No active object or component " + (at < w.Length ? w[at] : "given"));
	}

	static IEnumerable<Component> Candidates(object target)
	{
		GameObject go = target as GameObject;
		// A GameObject stands for all of its components, and a component only for itself.
		return go != null ? (IEnumerable<Component>)go.GetComponents<Component>() : new[] { (Component)target };
	}

	static GameObject ObjectOf(object target)
	{
		return target as GameObject ?? ((Component)target).gameObject;
	}

	static Collider ColliderOf(GameObject go)
	{
		Collider c = go.GetComponent<Collider>();
		if (c == null)
			throw new CommandException(go.name + " has no collider");
		return c;
	}

	static string Name(object target)
	{
		return target is GameObject ? ((GameObject)target).name : target.GetType().Name;
	}

	/// <summary>Reads a field or property, or sets it from text when value is given.</summary>
	static object Member(object target, string member, string value)
	{
		// For a GameObject, the object itself is searched before its components, so a member of
		// the GameObject wins over one on a component with the same name.
		List<object> holders = new List<object>();
		if (target is GameObject)
			holders.Add(target);
		foreach (Component c in Candidates(target))
			holders.Add(c);
		BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		foreach (object holder in holders)
			for (Type t = holder.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(member, flags | BindingFlags.DeclaredOnly);
				PropertyInfo property = field == null ? t.GetProperty(member, flags | BindingFlags.DeclaredOnly) : null;
				if (field == null && property == null)
					continue;
				Type type = field != null ? field.FieldType : property.PropertyType;
				if (value == null)
					return field != null ? field.GetValue(holder) : property.GetValue(holder);
				// Convert.ChangeType uses the current culture and needs an IConvertible target, so
				// setting an enum or Vector3 member throws, and Execute prints the error.
				object parsed = Convert.ChangeType(value, type);
				if (field != null)
					field.SetValue(holder, parsed);
				else
					property.SetValue(holder, parsed);
				return parsed;
			}
		throw new CommandException("No member " + member + " on " + Name(target));
	}

	static string Format(object value)
	{
		// Strings are handled before IEnumerable; a string enumerates its characters, so otherwise
		// "abc" would print as "a,b,c".
		if (value is string || value == null)
			return value == null ? "null" : (string)value;
		if (value is IEnumerable)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)value)
				items.Add(Format(item));
			return string.Join(",", items);
		}
		if (value is UnityEngine.Object)
			return ((UnityEngine.Object)value) ? ((UnityEngine.Object)value).name : "null";
		if (value is float)
			return ((float)value).ToString("0.###");
		return value.ToString();
	}

	/// <summary>The scene, timeScale, and each active object whose name holds the word.</summary>
	void Show(string word)
	{
		mOut.WriteLine("scene " + EngineHost.SceneName + ", timeScale " + Format(Time.timeScale));
		foreach (GameObject go in EngineHost.Objects)
		{
			if (!go.activeInHierarchy || go.name.IndexOf(word, StringComparison.OrdinalIgnoreCase) < 0)
				continue;
			List<string> parts = new List<string>();
			foreach (Component c in go.GetComponents<Component>())
			{
				// Text is checked before the Behaviour test, so a disabled Text prints its text
				// with "(disabled)" instead of "Text disabled". Components that are enabled and
				// not Text, TextMesh or Image are not listed.
				if (c is Text)
					parts.Add("text \"" + ((Text)c).text + "\"" + (((Text)c).enabled ? "" : " (disabled)"));
				else if (c is TextMesh)
					parts.Add("text \"" + ((TextMesh)c).text + "\"");
				else if (c is Image)
					parts.Add("sprite " + Format(((Image)c).sprite) + (((Image)c).enabled ? "" : " (disabled)"));
				else if (c is Behaviour && !((Behaviour)c).enabled)
					parts.Add(c.GetType().Name + " disabled");
			}
			mOut.WriteLine("  " + go.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
		}
	}
}

/// <summary>
/// Execute prints this exception's message exactly, without the "Cannot do" prefix.
/// </summary>
public class CommandException : Exception
{
	public CommandException(string message) : base(message) { }
}
