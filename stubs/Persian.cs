// Replaces the Persian text fixer library (outside code, not in this repo). The engine's GUI draws
// left to right with unjoined letters, so Fix wraps the text, gives each Arabic/Persian letter its
// joined presentation form and reverses each line for right-to-left display, keeping runs of
// digits and Latin text in their reading order.
using System.Collections.Generic;
using System.Text;

namespace PersianFix
{
	public static class Persian
	{
		// Each letter, the code of its isolated presentation form and how many forms it has: 4 for
		// a letter that joins both sides (isolated, final, initial, medial follow each other), 2 for
		// one that never joins the next letter (isolated, final), 1 for one that joins neither.
		static readonly Dictionary<char, (int first, int forms)> Letters = new Dictionary<char, (int, int)> {
			{ '\u0621', (0xFE80, 1) }, { '\u0622', (0xFE81, 2) }, { '\u0623', (0xFE83, 2) }, { '\u0624', (0xFE85, 2) },
			{ '\u0625', (0xFE87, 2) }, { '\u0626', (0xFE89, 4) }, { '\u0627', (0xFE8D, 2) }, { '\u0628', (0xFE8F, 4) },
			{ '\u0629', (0xFE93, 2) }, { '\u062A', (0xFE95, 4) }, { '\u062B', (0xFE99, 4) }, { '\u062C', (0xFE9D, 4) },
			{ '\u062D', (0xFEA1, 4) }, { '\u062E', (0xFEA5, 4) }, { '\u062F', (0xFEA9, 2) }, { '\u0630', (0xFEAB, 2) },
			{ '\u0631', (0xFEAD, 2) }, { '\u0632', (0xFEAF, 2) }, { '\u0633', (0xFEB1, 4) }, { '\u0634', (0xFEB5, 4) },
			{ '\u0635', (0xFEB9, 4) }, { '\u0636', (0xFEBD, 4) }, { '\u0637', (0xFEC1, 4) }, { '\u0638', (0xFEC5, 4) },
			{ '\u0639', (0xFEC9, 4) }, { '\u063A', (0xFECD, 4) }, { '\u0641', (0xFED1, 4) }, { '\u0642', (0xFED5, 4) },
			{ '\u0643', (0xFED9, 4) }, { '\u0644', (0xFEDD, 4) }, { '\u0645', (0xFEE1, 4) }, { '\u0646', (0xFEE5, 4) },
			{ '\u0647', (0xFEE9, 4) }, { '\u0648', (0xFEED, 2) }, { '\u0649', (0xFEEF, 2) }, { '\u064A', (0xFEF1, 4) },
			{ '\u067E', (0xFB56, 4) }, { '\u0686', (0xFB7A, 4) }, { '\u0698', (0xFB8A, 2) }, { '\u06A9', (0xFB8E, 4) },
			{ '\u06AF', (0xFB92, 4) }, { '\u06CC', (0xFBFC, 4) },
		};

		// Lam followed by one of these alefs becomes one ligature (isolated form; the final form is next).
		static readonly Dictionary<char, int> LamAlef = new Dictionary<char, int> {
			{ '\u0627', 0xFEFB }, { '\u0622', 0xFEF5 }, { '\u0623', 0xFEF7 }, { '\u0625', 0xFEF9 },
		};

		public static string Fix(string text, int lineLength)
		{
			List<string> lines = Wrap(text ?? string.Empty, lineLength);
			bool persian = false;
			foreach (char c in text ?? string.Empty) persian |= Letters.ContainsKey(c);
			if (!persian) return string.Join("\n", lines);
			for (int i = 0; i < lines.Count; i++) lines[i] = Reverse(Shape(lines[i]));
			return string.Join("\n", lines);
		}

		// Lines of at most lineLength characters, broken at spaces; a longer word stands alone and
		// the text's own line breaks stay.
		static List<string> Wrap(string text, int lineLength)
		{
			List<string> lines = new List<string>();
			foreach (string given in text.Split('\n')) {
				string line = null;
				foreach (string word in given.Split(' ')) {
					if (line == null) line = word;
					else if (line.Length + 1 + word.Length <= lineLength) line += " " + word;
					else { lines.Add(line); line = word; }
				}
				lines.Add(line);
			}
			return lines;
		}

		// Harakat and other marks sit on a letter and do not break its joining.
		static bool Mark(char c) { return (c >= '\u064B' && c <= '\u065F') || c == '\u0670'; }

		static char Neighbour(string s, int i, int step)
		{
			for (i += step; i >= 0 && i < s.Length; i += step) if (!Mark(s[i])) return s[i];
			return '\0';
		}

		static bool JoinsNext(char c) { return Letters.TryGetValue(c, out var l) && l.forms == 4; }
		static bool JoinsPrevious(char c) { return Letters.TryGetValue(c, out var l) && l.forms > 1; }

		static string Shape(string line)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < line.Length; i++) {
				char c = line[i];
				if (!Letters.TryGetValue(c, out var l)) { b.Append(c); continue; }
				bool before = JoinsNext(Neighbour(line, i, -1));
				char next = Neighbour(line, i, 1);
				if (c == '\u0644' && LamAlef.TryGetValue(next, out int ligature)) {
					b.Append((char)(ligature + (before ? 1 : 0)));
					while (line[++i] != next) b.Append(line[i]);
					continue;
				}
				bool after = l.forms == 4 && JoinsPrevious(next);
				int form = l.forms == 1 ? 0 : before && after ? 3 : after ? 2 : before ? 1 : 0;
				b.Append((char)(l.first + form));
			}
			return b.ToString();
		}

		// Digits and Latin letters, and the dots, colons, spaces and such between two of them, keep
		// their order; the rest of the line is reversed.
		static bool LeftToRight(char c) { return char.IsDigit(c) || (c < '\u0250' && char.IsLetter(c)); }

		static string Reverse(string line)
		{
			bool[] ltr = new bool[line.Length];
			for (int i = 0; i < line.Length; i++) ltr[i] = LeftToRight(line[i]);
			for (int i = 1; i < line.Length - 1; i++) {
				if (ltr[i] || char.IsLetter(line[i]) || !ltr[i - 1]) continue;
				int j = i;
				while (j < line.Length && !ltr[j] && !char.IsLetter(line[j]) && (char.IsPunctuation(line[j]) || line[j] == ' ')) j++;
				if (j < line.Length && ltr[j] && j - i <= 2) for (int k = i; k < j; k++) ltr[k] = true;
			}
			StringBuilder b = new StringBuilder();
			for (int i = line.Length - 1; i >= 0; i--) {
				if (!ltr[i]) { b.Append(line[i]); continue; }
				int start = i;
				while (start > 0 && ltr[start - 1]) start--;
				b.Append(line, start, i - start + 1);
				i = start;
			}
			return b.ToString();
		}
	}
}
