using System;
using System.Collections.Generic;

namespace Calculator
{
    // 計算クラス
    public class ExpressionEvaluator
    {
        // 計算エラーフラグ
        public static bool HasError;
        // 演算子の優先順位
        static int[] pri;
        // 数値保管スタック
        static List<long> Que;
        // 演算子保管スタック
        static List<char> Ops;
        // 式を数字と【（】【）】【＋】【ー】【＊】【／】に分けて格納
        static List<string> Zenkaku;
        // 演算子の配置
        static string sgn;

        static ExpressionEvaluator()
        {
            pri = new int[256];
            Que = new List<long>();
            Ops = new List<char>();
            Zenkaku = new List<string>();
            pri[(int)'+'] = 1;
            pri[(int)'-'] = 1;
            pri[(int)'*'] = 2;
            pri[(int)'/'] = 2;
            pri[(int)'('] = 4;
            pri[(int)')'] = 0;
            pri[(int)'\0'] = -1;
            sgn = "+-*/()";
        }

        // 演算子スタックを使って計算
        public static long Evaluate(string str)
        {
            Zenkaku.Clear();
            Que.Clear();
            Ops.Clear();
            Ops.Add('\0');
            HasError = false;
            if ((str == "") || (str == null))
            {
                HasError = true;
                return 0;
            }
            string ps = str;
            if ((ps[0] == '+') || (ps[0] == '-'))
            {
                ps = "0" + ps;
            }
            string ss = "";
            // 式を数字と【（】【）】【＋】【ー】【＊】【／】に分けて格納
            for (int ip = 0; ip < ps.Length; ip++)
            {
                if (sgn.IndexOf((char)ps[ip]) == -1) // ① "+-*/()"以外  数字
                {
                    ss = ss + ps[ip].ToString();
                }
                else // ② "+-*/()"
                {
                    if (ss != "") // 数字・式の数字
                    {
                        Zenkaku.Add(ss);
                        ss = "";
                    }
                    Zenkaku.Add(ps[ip].ToString()); // 式の【（】【）】【＋】【ー】【＊】【／】
                }
            }
            if (ss != "") // 数字・式の数字
            {
                Zenkaku.Add(ss);
                ss = "";
            }

            for (int i = 0; i < Zenkaku.Count; i++)
            {
                long w;
                if (long.TryParse(Zenkaku[i], out w)) // 【変換後のstringをlongに変換】のに成功したら
                {
                    Que.Add(w); // 1. オペランドを読み取ったらスタックに入れる
                }
                else
                {
                    if (sgn.IndexOf(ExpressionEvaluator.kigou(Zenkaku[i])) != -1)
                    {
                        // 2. 演算子を読み取ったらスタックの先頭から取り出した演算子と比べる
                        // 2.1 優先順位が小さく ない  or スタックの先頭に"(" なら  演算子をスタック
                        // 2.2 優先順位が小さい  　　　　　　　　　　 なら　演算 を ( もしくは 上記2.1になるまで
                        //     繰り返し
                        //     優先度の大小比較
                        while (((ExpressionEvaluator.pri[(int)ExpressionEvaluator.kigou(Zenkaku[i])] <=
                                ExpressionEvaluator.pri[(int)ExpressionEvaluator.Ops[Ops.Count - 1]]) &&
                                (ExpressionEvaluator.Ops[Ops.Count - 1] != '(')))
                        {
                            if (ExpressionEvaluator.excute() == false)
                            {
                                HasError = true; break;
                            }
                        }
                    }
                    else// 演算子として認識できない文字なら式が不正
                    {
                        HasError = true; break;
                    }
                    if (HasError) break;
                    if (Zenkaku[i] != ")")
                    {
                        Ops.Add(ExpressionEvaluator.kigou(Zenkaku[i]));
                    }
                    else
                    {
                        Ops.RemoveAt(Ops.Count - 1);
                    }
                    if (Ops.Count == 0)
                    {
                        // 開き括弧を認識していない
                        HasError = true; break;
                    }
                }
            }
            if (HasError == false)
            {
                while (Que.Count > 1)
                {
                    if (excute() == false)
                    {
                        HasError = true; break;
                    }
                }
            }
            if ((Que.Count != 1) || (Ops.Count != 1))
            {
                HasError = true;
            }
            if (HasError)
            {
                return 0;
            }
            return Que[0];
        }

        // スタック先頭の演算子で先頭2つの数値を計算する
        static bool excute()
        {
            if (Que.Count < 2)
            {
                return false;
            }
            int ntop = Que.Count - 1;
            try
            {
                switch (Ops[Ops.Count - 1])
                {
                    case '+': Que[ntop - 1] = checked(Que[ntop - 1] + Que[ntop]); break;
                    case '-': Que[ntop - 1] = checked(Que[ntop - 1] - Que[ntop]); break;
                    case '*': Que[ntop - 1] = checked(Que[ntop - 1] * Que[ntop]); break;
                    case '/': Que[ntop - 1] /= Que[ntop]; break;
                    default: return false;
                }
            }
            catch
            {
                return false;
            }
            Ops.RemoveAt(Ops.Count - 1);
            Que.RemoveAt(Que.Count - 1);
            return true;
        }

        // stringを、charに変換
        static char kigou(string Zenkaku)
        {
            char[] cs = Zenkaku.ToCharArray();
            return cs[0];
        }
    }
}
