// Stand-in for the part of Microsoft.VisualBasic.dll that こむぎの家計簿 calls.
// Debian's Mono ships no runtime Microsoft.VisualBasic.dll, so this small assembly takes its name.
// Only Strings.StrConv with VbStrConv.Wide and VbStrConv.Hiragana is here (src/MainForm.Commands.cs calls them),
// and it does the real conversion: half-width to full-width, and katakana to hiragana.
using System.Text;

namespace Microsoft.VisualBasic
{
    public enum VbStrConv
    {
        None = 0,
        Wide = 4,
        Hiragana = 32,
    }

    public static class Strings
    {
        // 半角カナ（U+FF61～U+FF9F）に対応する全角の文字
        const string WideKana =
            "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";
        const string VoicedBase = "カキクケコサシスセソタチツテトハヒフヘホウ";
        const string SemiVoicedBase = "ハヒフヘホ";

        /// <summary>
        /// localeID is ignored, and the conversion runs in any culture; the library's StrConv
        /// depends on the locale and throws for Hiragana when the language is not Japanese. Other
        /// conversion flags do nothing here.
        /// </summary>
        public static string StrConv(string str, VbStrConv conversion, int localeID = 0)
        {
            if (str == null)
            {
                return null;
            }
            if ((conversion & VbStrConv.Wide) != 0)
            {
                str = ToWide(str);
            }
            if ((conversion & VbStrConv.Hiragana) != 0)
            {
                str = ToHiragana(str);
            }
            return str;
        }

        static string ToWide(string str)
        {
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                if (c == ' ')
                {
                    sb.Append('\u3000');
                }
                else if (c >= '!' && c <= '~')
                {
                    sb.Append((char)(c - '!' + '\uFF01'));
                }
                else if (c >= '\uFF61' && c <= '\uFF9F')
                {
                    char wide = WideKana[c - '\uFF61'];
                    int last = sb.Length - 1;
                    // 濁点・半濁点は前のカナと合わせて一文字にする
                    if (c == '\uFF9E' && last >= 0 && VoicedBase.IndexOf(sb[last]) != -1)
                    {
                        sb[last] = sb[last] == 'ウ' ? 'ヴ' : (char)(sb[last] + 1);
                    }
                    else if (c == '\uFF9F' && last >= 0 && SemiVoicedBase.IndexOf(sb[last]) != -1)
                    {
                        sb[last] = (char)(sb[last] + 2);
                    }
                    else
                    {
                        sb.Append(wide);
                    }
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        static string ToHiragana(string str)
        {
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                sb.Append(c >= '\u30A1' && c <= '\u30F6' ? (char)(c - 0x60) : c);
            }
            return sb.ToString();
        }
    }
}
