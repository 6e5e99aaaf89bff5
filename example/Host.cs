using System;
using System.Globalization;
using UnityEngine;

namespace Example {
	/// <summary>
	/// Does the host's part: picks the platform, registers the level builders, loads Scene-Logo and
	/// carries out the player's typed commands, one a line.
	/// </summary>
	public static class Host {
		public static int Main(string[] args) {
			Boot(args);
			string line;
			while (!Engine.Quit && (line = Console.ReadLine()) != null)
				Execute(line);
			return 0;
		}

		/// <summary>
		/// args: the platform (default Android), then "test" for a player that no trap can hit.
		/// </summary>
		public static void Boot(params string[] args) {
			Engine.Reset();
			FB.Reset();
			Application.platform = args.Length > 0 ? (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[0]) : RuntimePlatform.Android;
			Scenes.testPlayer = args.Length > 1 && args[1] == "test";
			Scenes.Register();
			Application.LoadLevel("Scene-Logo");
			Engine.Frame();
		}

		/// <summary>
		/// wait S | send OBJECT METHOD [ARG] | key escape | tilt X | axis NAME V | drag OBJECT DX | net on|off
		/// | look
		/// </summary>
		public static void Execute(string line) {
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;
			switch (words[0]) {
			case "wait": Engine.Run(Number(words[1])); break;
			case "send": Find(words[1], o => o.SendMessage(words[2], words.Length > 3 ? words[3] : null)); break;
			case "key": Input.ReleaseKey(KeyCode.Escape); break;
			case "tilt": Input.acceleration = new Vector3(Number(words[1]), 0f, 0f); break;
			case "axis": Input.SetAxis(words[1], Number(words[2])); break;
			case "drag": Find(words[1], o => o.GetComponent<UIScrollView>().Drag(Number(words[2]))); break;
			case "net": Engine.Offline = words[1] == "off"; break;
			case "look": foreach (GameObject root in Engine.Roots) Print(root.transform, ""); break;
			default: Console.WriteLine("unknown command: " + line); break;
			}
		}

		private static float Number(string text) {
			return float.Parse(text, CultureInfo.InvariantCulture);
		}

		private static void Find(string name, Action<GameObject> action) {
			GameObject target = GameObject.Find(name);
			if (target != null) action(target);
			else Console.WriteLine("no active object " + name);
		}

		private static void Print(Transform node, string indent) {
			if (!node.gameObject.activeInHierarchy) return;
			UILabel label = node.GetComponent<UILabel>();
			Console.WriteLine(indent + node.gameObject.name + " " + node.position + (label != null ? " \"" + label.text + "\"" : ""));
			for (int i = 0; i < node.childCount; i++) Print(node.GetChild(i), indent + "  ");
		}
	}
}
