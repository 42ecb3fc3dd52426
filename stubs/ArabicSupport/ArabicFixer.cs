// Stand-in for the Asset Store "Arabic Support for Unity" library (ArabicSupport.ArabicFixer).
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    // Turns logical-order Arabic text into what a left-to-right renderer without shaping (TextMesh, GUIText) must be
    // given: each letter in its contextual presentation form, lam-alef ligatures, and the line in visual order.
    public static class ArabicFixer
    {
        // Fix(text) keeps digits as they are and leaves out the tashkeel (as SetArabicTextExample's "simplified use").
        public static string Fix(string str)
        {
            return Fix(str, false, false);
        }

        // showTashkeel: keep the vowel marks (harakat); false drops them. useHinduNumbers: 0-9 become ٠-٩.
        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (string.IsNullOrEmpty(str)) return str;
            bool any = false;
            foreach (char c in str) if (IsArabicLetter(c)) { any = true; break; }
            if (!any) return str;
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i], cr = "";
                if (line.EndsWith("\r")) { line = line.Substring(0, line.Length - 1); cr = "\r"; }
                lines[i] = FixLine(line, showTashkeel, useHinduNumbers) + cr;
            }
            return string.Join("\n", lines);
        }

        // Letter -> isolated form and number of forms (isolated, final, initial, medial follow each other):
        // 1 = joins nothing, 2 = joins only the letter before it, 4 = joins on both sides.
        static readonly Dictionary<char, int[]> Forms = new Dictionary<char, int[]>
        {
            {'\u0621', new[] {0xFE80, 1}}, {'\u0622', new[] {0xFE81, 2}}, {'\u0623', new[] {0xFE83, 2}},
            {'\u0624', new[] {0xFE85, 2}}, {'\u0625', new[] {0xFE87, 2}}, {'\u0626', new[] {0xFE89, 4}},
            {'\u0627', new[] {0xFE8D, 2}}, {'\u0628', new[] {0xFE8F, 4}}, {'\u0629', new[] {0xFE93, 2}},
            {'\u062A', new[] {0xFE95, 4}}, {'\u062B', new[] {0xFE99, 4}}, {'\u062C', new[] {0xFE9D, 4}},
            {'\u062D', new[] {0xFEA1, 4}}, {'\u062E', new[] {0xFEA5, 4}}, {'\u062F', new[] {0xFEA9, 2}},
            {'\u0630', new[] {0xFEAB, 2}}, {'\u0631', new[] {0xFEAD, 2}}, {'\u0632', new[] {0xFEAF, 2}},
            {'\u0633', new[] {0xFEB1, 4}}, {'\u0634', new[] {0xFEB5, 4}}, {'\u0635', new[] {0xFEB9, 4}},
            {'\u0636', new[] {0xFEBD, 4}}, {'\u0637', new[] {0xFEC1, 4}}, {'\u0638', new[] {0xFEC5, 4}},
            {'\u0639', new[] {0xFEC9, 4}}, {'\u063A', new[] {0xFECD, 4}}, {'\u0641', new[] {0xFED1, 4}},
            {'\u0642', new[] {0xFED5, 4}}, {'\u0643', new[] {0xFED9, 4}}, {'\u0644', new[] {0xFEDD, 4}},
            {'\u0645', new[] {0xFEE1, 4}}, {'\u0646', new[] {0xFEE5, 4}}, {'\u0647', new[] {0xFEE9, 4}},
            {'\u0648', new[] {0xFEED, 2}}, {'\u0649', new[] {0xFEEF, 2}}, {'\u064A', new[] {0xFEF1, 4}},
            // Persian letters (Presentation Forms-A).
            {'\u067E', new[] {0xFB56, 4}}, {'\u0686', new[] {0xFB7A, 4}}, {'\u0698', new[] {0xFB8A, 2}},
            {'\u06A9', new[] {0xFB8E, 4}}, {'\u06AF', new[] {0xFB92, 4}}, {'\u06CC', new[] {0xFBFC, 4}},
        };

        // Lam followed by these alefs -> isolated ligature (final = +1).
        static readonly Dictionary<char, int> LamAlef = new Dictionary<char, int>
        {
            {'\u0622', 0xFEF5}, {'\u0623', 0xFEF7}, {'\u0625', 0xFEF9}, {'\u0627', 0xFEFB},
        };

        const char Lam = '\u0644', Tatweel = '\u0640', Zwj = '\u200D';

        static bool IsArabicLetter(char c)
        {
            return Forms.ContainsKey(c) || (c >= '\u0600' && c <= '\u06FF' && char.IsLetter(c) && c != Tatweel);
        }

        static bool IsMark(char c)
        {
            return (c >= '\u064B' && c <= '\u065F') || c == '\u0670' || (c >= '\u06D6' && c <= '\u06ED' && c != '\u06DD' && c != '\u06DE' && c != '\u06E5' && c != '\u06E6');
        }

        class Cluster
        {
            public char Letter;        // logical character (a lam-alef keeps its alef here)
            public int Shaped;         // presentation form to output, or the letter itself
            public bool Ligature;
            public string Marks = "";
            public int Type;           // bidi class, see below
            public int Level;
        }

        // Joining sides: can the letter join the one before it / the one after it.
        static bool JoinsBefore(Cluster c)
        {
            if (c.Letter == Tatweel || c.Letter == Zwj) return true;
            int[] f;
            return Forms.TryGetValue(c.Letter, out f) && f[1] >= 2;
        }

        static bool JoinsAfter(Cluster c)
        {
            if (c.Ligature) return false;
            if (c.Letter == Tatweel || c.Letter == Zwj) return true;
            int[] f;
            return Forms.TryGetValue(c.Letter, out f) && f[1] == 4;
        }

        static string FixLine(string line, bool showTashkeel, bool hindu)
        {
            // 1. Base characters with their marks; lam + alef merged.
            var cs = new List<Cluster>();
            foreach (char ch in line)
            {
                char c = ch;
                if (IsMark(c))
                {
                    if (!showTashkeel) continue;
                    if (cs.Count > 0) { cs[cs.Count - 1].Marks += c; continue; }
                }
                if (hindu && c >= '0' && c <= '9') c = (char)('\u0660' + (c - '0'));
                if (LamAlef.ContainsKey(c) && cs.Count > 0 && cs[cs.Count - 1].Letter == Lam && !cs[cs.Count - 1].Ligature)
                {
                    Cluster lam = cs[cs.Count - 1];
                    lam.Letter = c; lam.Ligature = true;
                    continue;
                }
                cs.Add(new Cluster { Letter = c, Shaped = c });
            }

            // 2. Contextual forms. A lam-alef joins (or not) on its lam's side only.
            for (int i = 0; i < cs.Count; i++)
            {
                Cluster c = cs[i];
                bool before = i > 0 && JoinsAfter(cs[i - 1]) && (c.Ligature || JoinsBefore(c));
                if (c.Ligature) { c.Shaped = LamAlef[c.Letter] + (before ? 1 : 0); continue; }
                int[] f;
                if (!Forms.TryGetValue(c.Letter, out f)) continue;
                bool after = i + 1 < cs.Count && JoinsAfter(c) && JoinsBefore(cs[i + 1]);
                int form = before && after ? 3 : after ? 2 : before ? 1 : 0;
                c.Shaped = f[0] + (form < f[1] ? form : 0);
            }

            // 3. Visual order of a right-to-left line (the Unicode bidi rules for one RTL paragraph, no embeddings).
            for (int i = 0; i < cs.Count; i++) cs[i].Type = Classify(cs[i].Shaped);
            for (int i = 0; i < cs.Count; i++) // W2: European digits after Arabic letters are Arabic numbers
                if (cs[i].Type == EN && LastStrong(cs, i) == AL) cs[i].Type = AN;
            for (int i = 0; i < cs.Count; i++) if (cs[i].Type == AL) cs[i].Type = R;
            for (int i = 1; i + 1 < cs.Count; i++) // W4: one separator inside a number
            {
                int p = cs[i - 1].Type, n = cs[i + 1].Type, t = cs[i].Type;
                if (p == EN && n == EN && (t == ES || t == CS)) cs[i].Type = EN;
                else if (p == AN && n == AN && t == CS) cs[i].Type = AN;
            }
            for (int i = 0; i < cs.Count; i++) // W5: terminators (%, $, ...) next to a number
            {
                if (cs[i].Type != ET) continue;
                int j = i;
                while (j < cs.Count && cs[j].Type == ET) j++;
                bool en = (i > 0 && cs[i - 1].Type == EN) || (j < cs.Count && cs[j].Type == EN);
                for (int k = i; k < j; k++) cs[k].Type = en ? EN : ON;
                i = j - 1;
            }
            for (int i = 0; i < cs.Count; i++)
            {
                if (cs[i].Type == ES || cs[i].Type == CS || cs[i].Type == ET) cs[i].Type = ON; // W6
                if (cs[i].Type == EN && LastStrong(cs, i) == L) cs[i].Type = L;                // W7
            }
            for (int i = 0; i < cs.Count; i++) // N1/N2: neutrals take the direction around them, else RTL
            {
                if (cs[i].Type != ON) continue;
                int j = i;
                while (j < cs.Count && cs[j].Type == ON) j++;
                int p = i > 0 ? Strength(cs[i - 1].Type) : R, n = j < cs.Count ? Strength(cs[j].Type) : R;
                for (int k = i; k < j; k++) cs[k].Type = p == n ? p : R;
                i = j - 1;
            }
            foreach (Cluster c in cs) c.Level = c.Type == R ? 1 : 2;

            // L2: reverse the line, then turn each left-to-right run (level 2) back; L4: mirror brackets in RTL text.
            var sb = new StringBuilder(line.Length);
            for (int i = cs.Count - 1; i >= 0; )
            {
                if (cs[i].Level == 2)
                {
                    int j = i;
                    while (j >= 0 && cs[j].Level == 2) j--;
                    for (int k = j + 1; k <= i; k++) Append(sb, cs[k], false);
                    i = j;
                }
                else Append(sb, cs[i--], true);
            }
            return sb.ToString();
        }

        static void Append(StringBuilder sb, Cluster c, bool rtl)
        {
            char s = (char)c.Shaped;
            if (rtl)
            {
                int m = Mirrors.IndexOf(s);
                if (m >= 0) s = Mirrors[m ^ 1];
            }
            sb.Append(s).Append(c.Marks);
        }

        const string Mirrors = "()[]{}<>\u00AB\u00BB";

        // Bidi classes used here.
        const int L = 0, R = 1, AL = 2, EN = 3, AN = 4, ES = 5, CS = 6, ET = 7, ON = 8;

        static int Classify(int c)
        {
            if (c >= '0' && c <= '9') return EN;
            if (c >= 0x06F0 && c <= 0x06F9) return EN;
            if ((c >= 0x0660 && c <= 0x0669) || c == 0x066B || c == 0x066C) return AN;
            if (c == 0x066A) return ET;
            if (c == 0x060C) return CS;
            if ((c >= 0x0600 && c <= 0x06FF) || (c >= 0xFB50 && c <= 0xFDFF) || (c >= 0xFE70 && c <= 0xFEFE)) return AL;
            if (c >= 0x0590 && c <= 0x05FF) return R;
            if (c == Zwj) return ON;
            if (c == '+' || c == '-') return ES;
            if (c == ',' || c == '.' || c == ':' || c == '/' || c == '\u00A0') return CS;
            if ("#$%\u00B0\u00A2\u00A3\u00A5\u20AC".IndexOf((char)c) >= 0) return ET;
            return char.IsLetter((char)c) ? L : ON;
        }

        static int LastStrong(List<Cluster> cs, int i)
        {
            for (int k = i - 1; k >= 0; k--)
            {
                int t = cs[k].Type;
                if (t == L || t == R || t == AL) return t;
            }
            return R;
        }

        static int Strength(int t)
        {
            return t == L ? L : R; // numbers count as right-to-left for the neutrals around them
        }
    }
}
