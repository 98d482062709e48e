// Stand-in for Unity's prefab assets: a prefab is a plain text file "<name>.prefab" under Resources. An empty file is a
// blank placeholder (art: a model, an effect). Otherwise each line is one of
//   - Name                         an object; deeper indentation makes it a child of the object above
//   position x y z | layer Name    the object's local position and its layer
//   + Component field=value ...    a component with field or property values
// Values: numbers, true/false, "quoted text", vectors as x,y,z, @Name for an object of this prefab (its GameObject,
// Transform or component of the field's type). Animation takes clips=name,name:seconds (a clip lasts 1 s unless given).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class PrefabReader
	{
		static readonly Regex s_Value = new Regex("(\\w+)=(\"[^\"]*\"|\\S+)");

		public static GameObject Read(string file, string name)
		{
			bool was = EngineHost.s_BuildingAsset;
			EngineHost.s_BuildingAsset = true;
			try
			{
				List<KeyValuePair<Component, string>> values = new List<KeyValuePair<Component, string>>();
				List<KeyValuePair<int, GameObject>> stack = new List<KeyValuePair<int, GameObject>>();
				GameObject root = null;
				foreach (string raw in File.ReadAllLines(file))
				{
					string line = raw.Trim();
					if (line.Length == 0 || line.StartsWith("#")) continue;
					int indent = raw.Length - raw.TrimStart().Length;
					while (stack.Count > 0 && stack[stack.Count - 1].Key >= indent && line.StartsWith("- ")) stack.RemoveAt(stack.Count - 1);
					if (line.StartsWith("- "))
					{
						GameObject go = new GameObject(line.Substring(2).Trim());
						if (stack.Count > 0) go.transform.SetParentLocal(stack[stack.Count - 1].Value.transform);
						else if (root == null) root = go;
						else throw new FormatException(file + ": a prefab has one root object");
						stack.Add(new KeyValuePair<int, GameObject>(indent, go));
						continue;
					}
					GameObject cur = stack[stack.Count - 1].Value;
					string[] words = line.Split(new[] { ' ' }, 2);
					string rest = words.Length > 1 ? words[1].Trim() : "";
					switch (words[0])
					{
						case "position": cur.transform.localPosition = ParseVector(rest, ' '); break;
						case "layer": cur.layer = LayerMask.NameToLayer(rest); break;
						case "+":
							string[] parts = rest.Split(new[] { ' ' }, 2);
							Component c = cur.GetComponent(FindType(parts[0])) ?? cur.AddComponent(FindType(parts[0]));
							values.Add(new KeyValuePair<Component, string>(c, parts.Length > 1 ? parts[1] : ""));
							break;
						default: throw new FormatException(file + ": " + line);
					}
				}
				if (root == null) root = new GameObject(name);
				foreach (KeyValuePair<Component, string> v in values)
					foreach (Match m in s_Value.Matches(v.Value))
						SetValue(v.Key, m.Groups[1].Value, m.Groups[2].Value.Trim('"'), root);
				EngineHost.FillEmptyReferences(root);
				return root;
			}
			finally { EngineHost.s_BuildingAsset = was; }
		}

		public static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			throw new TypeLoadException("No component type " + name);
		}

		// Sets a component's field or property from its text form.
		public static void SetValue(Component c, string member, string text, GameObject root)
		{
			if (c is Animation && member == "clips")
			{
				foreach (string clip in text.Split(','))
				{
					string[] parts = clip.Split(':');
					AnimationClip ac = new AnimationClip();
					ac.name = parts[0];
					if (parts.Length > 1) ac.m_Length = float.Parse(parts[1], CultureInfo.InvariantCulture);
					((Animation)c).AddClip(ac, parts[0]);
				}
				return;
			}
			FieldInfo f = c.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public);
			PropertyInfo p = f == null ? c.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public) : null;
			if (f == null && p == null) throw new MissingMemberException(c.GetType().Name, member);
			Type type = f != null ? f.FieldType : p.PropertyType;
			object value = Parse(type, text, root);
			if (f != null) f.SetValue(c, value); else p.SetValue(c, value);
		}

		static object Parse(Type type, string text, GameObject root)
		{
			if (type == typeof(string)) return text;
			if (type == typeof(bool)) return bool.Parse(text);
			if (type == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
			if (type == typeof(float)) return float.Parse(text, CultureInfo.InvariantCulture);
			if (type == typeof(Vector3)) return ParseVector(text, ',');
			if (text.StartsWith("@"))
			{
				GameObject go = FindIn(root.transform, text.Substring(1));
				if (go == null) throw new FormatException("No object " + text + " in prefab " + root.name);
				if (type == typeof(GameObject)) return go;
				return go.GetComponent(type);
			}
			throw new FormatException("Cannot read " + text + " as " + type.Name);
		}

		static GameObject FindIn(Transform t, string name)
		{
			if (t.name == name) return t.gameObject;
			foreach (Transform child in t)
			{
				GameObject go = FindIn(child, name);
				if (go != null) return go;
			}
			return null;
		}

		static Vector3 ParseVector(string text, char sep)
		{
			float[] n = Array.ConvertAll(text.Split(new[] { sep }, StringSplitOptions.RemoveEmptyEntries), s => float.Parse(s, CultureInfo.InvariantCulture));
			return new Vector3(n[0], n.Length > 1 ? n[1] : 0, n.Length > 2 ? n[2] : 0);
		}
	}
}
