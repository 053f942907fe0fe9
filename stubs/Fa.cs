// Stand-in for the outside Persian text helper the game calls as Fa.faConvert: a small
// Persian/Arabic shaper that picks presentation forms (incl. the lam-alef ligature) and
// puts each line into visual order for a left-to-right renderer that cannot shape.
using System.Collections.Generic;
using System.Text;

namespace System.Collections
{
    public static class Fa
    {
        // letter -> (isolated form, number of forms). Forms follow isolated, final, initial, medial.
        // 1 = never joins, 2 = joins the previous letter only, 4 = joins both sides, 0 = tatweel (joins, unchanged).
        private static readonly Dictionary<char, (int iso, int n)> Letters = new Dictionary<char, (int, int)>
        {
            ['\u0621'] = (0xFE80, 1), ['\u0622'] = (0xFE81, 2), ['\u0623'] = (0xFE83, 2), ['\u0624'] = (0xFE85, 2),
            ['\u0625'] = (0xFE87, 2), ['\u0626'] = (0xFE89, 4), ['\u0627'] = (0xFE8D, 2), ['\u0628'] = (0xFE8F, 4),
            ['\u0629'] = (0xFE93, 2), ['\u062A'] = (0xFE95, 4), ['\u062B'] = (0xFE99, 4), ['\u062C'] = (0xFE9D, 4),
            ['\u062D'] = (0xFEA1, 4), ['\u062E'] = (0xFEA5, 4), ['\u062F'] = (0xFEA9, 2), ['\u0630'] = (0xFEAB, 2),
            ['\u0631'] = (0xFEAD, 2), ['\u0632'] = (0xFEAF, 2), ['\u0633'] = (0xFEB1, 4), ['\u0634'] = (0xFEB5, 4),
            ['\u0635'] = (0xFEB9, 4), ['\u0636'] = (0xFEBD, 4), ['\u0637'] = (0xFEC1, 4), ['\u0638'] = (0xFEC5, 4),
            ['\u0639'] = (0xFEC9, 4), ['\u063A'] = (0xFECD, 4), ['\u0640'] = (0x0640, 0), ['\u0641'] = (0xFED1, 4),
            ['\u0642'] = (0xFED5, 4), ['\u0643'] = (0xFED9, 4), ['\u0644'] = (0xFEDD, 4), ['\u0645'] = (0xFEE1, 4),
            ['\u0646'] = (0xFEE5, 4), ['\u0647'] = (0xFEE9, 4), ['\u0648'] = (0xFEED, 2), ['\u0649'] = (0xFEEF, 2),
            ['\u064A'] = (0xFEF1, 4), ['\u067E'] = (0xFB56, 4), ['\u0686'] = (0xFB7A, 4), ['\u0698'] = (0xFB8A, 2),
            ['\u06A9'] = (0xFB8E, 4), ['\u06AF'] = (0xFB92, 4), ['\u06C0'] = (0xFBA4, 2), ['\u06CC'] = (0xFBFC, 4),
        };

        public static string faConvert(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            bool persian = false;
            foreach (char c in text) if (IsArabic(c) && !char.IsDigit(c)) { persian = true; break; }
            if (!persian) return text;

            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                bool cr = line.EndsWith('\r');
                if (cr) line = line.Substring(0, line.Length - 1);
                lines[i] = Visual(Shape(line)) + (cr ? "\r" : "");
            }
            return string.Join("\n", lines);
        }

        private static bool IsArabic(char c) =>
            (c >= '\u0600' && c <= '\u06FF') || (c >= '\u0750' && c <= '\u077F') ||
            (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');

        private static int Forms(char c) => Letters.TryGetValue(c, out var e) ? e.n : -1;
        private static bool JoinsNext(char c) { int n = Forms(c); return n == 4 || n == 0; }
        private static bool JoinsPrev(char c) { int n = Forms(c); return n == 2 || n == 4 || n == 0; }

        private static string Shape(string line)
        {
            var s = new StringBuilder(line.Length);
            foreach (char c in line)   // drop harakat and other marks (transparent to joining)
                if (!((c >= '\u064B' && c <= '\u065F') || c == '\u0670')) s.Append(c);
            string src = s.ToString();
            var o = new StringBuilder(src.Length);
            for (int i = 0; i < src.Length; i++)
            {
                char c = src[i];
                if (c == '\u200C') continue;   // ZWNJ: breaks joining (not a letter), then dropped
                if (!Letters.TryGetValue(c, out var e)) { o.Append(c); continue; }
                bool prev = i > 0 && JoinsNext(src[i - 1]) && JoinsPrev(c);
                char next = i + 1 < src.Length ? src[i + 1] : '\0';
                if (c == '\u0644' && (next == '\u0627' || next == '\u0622' || next == '\u0623' || next == '\u0625'))
                {
                    int lig = next == '\u0622' ? 0xFEF5 : next == '\u0623' ? 0xFEF7 : next == '\u0625' ? 0xFEF9 : 0xFEFB;
                    o.Append((char)(lig + (prev ? 1 : 0)));
                    i++;
                    continue;
                }
                bool nxt = JoinsNext(c) && JoinsPrev(next);
                int form = e.n == 4 ? (prev ? (nxt ? 3 : 1) : (nxt ? 2 : 0)) : e.n == 2 && prev ? 1 : 0;
                o.Append(e.n == 0 ? c : (char)(e.iso + form));
            }
            return o.ToString();
        }

        // 1 = left-to-right (Latin letters, digits), 2 = right-to-left letter, 0 = neutral.
        private static int Kind(char c) =>
            char.IsDigit(c) ? 1 : !char.IsLetter(c) ? 0 : IsArabic(c) ? 2 : 1;

        private static string Visual(string line)
        {
            char[] a = line.ToCharArray();
            Array.Reverse(a);
            int i = 0;
            while (i < a.Length)
            {
                if (Kind(a[i]) != 1) { a[i] = Mirror(a[i]); i++; continue; }
                int end = i;   // LTR run: up to the last LTR char before the next RTL letter
                for (int k = i + 1; k < a.Length && Kind(a[k]) != 2; k++) if (Kind(a[k]) == 1) end = k;
                Array.Reverse(a, i, end - i + 1);
                i = end + 1;
            }
            return new string(a);
        }

        private static char Mirror(char c)
        {
            const string pairs = "()[]{}<>«»";
            int p = pairs.IndexOf(c);
            return p < 0 ? c : pairs[p ^ 1];
        }
    }
}
