using System.Text;

namespace Calculator
{
    // 名前からショートカット（ローマ字）を作る
    public class KanaConverter
    {
        // ひらがな（ぁ～ん）のローマ字
        static readonly string[] Romaji = {
            "XA", "A", "XI", "I", "XU", "U", "XE", "E", "XO", "O",
            "KA", "GA", "KI", "GI", "KU", "GU", "KE", "GE", "KO", "GO",
            "SA", "ZA", "SHI", "JI", "SU", "ZU", "SE", "ZE", "SO", "ZO",
            "TA", "DA", "CHI", "DI", "XTU", "TSU", "DU", "TE", "DE", "TO", "DO",
            "NA", "NI", "NU", "NE", "NO",
            "HA", "BA", "PA", "HI", "BI", "PI", "FU", "BU", "PU", "HE", "BE", "PE", "HO", "BO", "PO",
            "MA", "MI", "MU", "ME", "MO",
            "XYA", "YA", "XYU", "YU", "XYO", "YO",
            "RA", "RI", "RU", "RE", "RO",
            "XWA", "WA", "WI", "WE", "WO", "N" };

        // nameIndex 0:ローマ字 それ以外:そのまま
        public static string ToShortcut(string text, int nameIndex)
        {
            if (text == null)
            {
                return "";
            }
            if (nameIndex != 0)
            {
                return text;
            }
            StringBuilder sb = new StringBuilder();
            bool doubled = false;
            foreach (char ch in text)
            {
                // Katakana ァ (U+30A1) to ン (U+30F3) minus 0x60 lands on the matching hiragana. For
                // example, カ U+30AB becomes か U+304B, which is index 10, "KA". The katakana mark ー
                // (U+30FC) lies outside this range and is left as is.
                char c = (ch >= '\u30A1' && ch <= '\u30F3') ? (char)(ch - 0x60) : ch;
                string roman;
                if (c >= '\u3041' && c <= '\u3093')
                {
                    roman = Romaji[c - '\u3041'];
                }
                else if (c == 'ー')
                {
                    // ー is matched as its own case because it is not in the hiragana table.
                    roman = "-";
                }
                else if (c < 0x80 && char.IsLetterOrDigit(c))
                {
                    // Only ASCII qualifies here, so full-width letters and kanji fall through and
                    // are dropped.
                    roman = char.ToUpper(c).ToString();
                }
                else
                {
                    // A skipped character leaves the doubling flag untouched, so it carries over
                    // to the next kept syllable.
                    continue;
                }
                if (roman == "XTU")
                {
                    // A small っ outputs nothing itself; it only marks that the next syllable's
                    // first letter is to be doubled.
                    doubled = true;
                    continue;
                }
                // ゃゅょは前の音と合わせる（きゃ→KYA、しゃ→SHA）
                int last = sb.Length - 1;
                // This needs at least two letters already written, ending in I. For example, "KI"
                // + "XYA" cuts to "K" and then appends "YA", giving "KYA". A lone "I" before ゃ is
                // not merged, so "XYA" is kept as written.
                if (roman.Length == 3 && roman[0] == 'X' && roman[1] == 'Y' && last >= 1 && sb[last] == 'I')
                {
                    char before = sb[last - 1];
                    sb.Length = last;
                    // After H or J, both the X and the Y are dropped: "SHI" + "XYA" gives "SHA"
                    // and "JI" + "XYO" gives "JO". Otherwise only the X is dropped.
                    roman = (before == 'H' || before == 'J') ? roman.Substring(2) : roman.Substring(1);
                }
                if (doubled)
                {
                    // Merging runs before doubling, so っか gives "KKA", while っち gives "TCHI"
                    // instead of "CCHI".
                    roman = (roman.StartsWith("CH") ? "T" : roman.Substring(0, 1)) + roman;
                    doubled = false;
                }
                sb.Append(roman);
            }
            return sb.ToString();
        }
    }
}
