/*
 * Evaluates an integer infix expression of digits, + - * / and parentheses with two stacks held in
 * static fields. Evaluate first splits the text into Tokens. It then pushes numbers onto Operands
 * and pending operators onto Operators, and reduces through ApplyTopOperator whenever an incoming
 * operator does not outrank the top one. Because all state is static and reset at the start of
 * each call, calls must not overlap, and HasError must be read right after the call it belongs to.
 * On failure the result is 0 with HasError set.
 */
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
        static int[] Priority;
        // 数値保管スタック
        static List<long> Operands;
        // 演算子保管スタック
        static List<char> Operators;
        // 式を数字と【（】【）】【＋】【ー】【＊】【／】に分けて格納
        static List<string> Tokens;
        // 演算子の配置
        static string OperatorChars;

        static ExpressionEvaluator()
        {
            // Indexed by character code; only the six operator characters and '\0' are ever looked
            // up.
            Priority = new int[256];
            Operands = new List<long>();
            Operators = new List<char>();
            Tokens = new List<string>();
            Priority['+'] = 1;
            Priority['-'] = 1;
            Priority['*'] = 2;
            Priority['/'] = 2;
            // '(' ranks highest, so pushing it never reduces anything; ')' ranks 0, so it reduces
            // everything back to the nearest '('; the '\0' sentinel at -1 is never reduced by the
            // loop, because no incoming priority is at most -1.
            Priority['('] = 4;
            Priority[')'] = 0;
            Priority['\0'] = -1;
            OperatorChars = "+-*/()";
        }

        // 演算子スタックを使って計算
        public static long Evaluate(string str)
        {
            Tokens.Clear();
            Operands.Clear();
            Operators.Clear();
            // Sentinel so the top can always be peeked; a valid expression ends with only this
            // entry left, which is checked further down.
            Operators.Add('\0');
            HasError = false;
            if ((str == "") || (str == null))
            {
                HasError = true;
                return 0;
            }
            string text = str;
            // A leading sign becomes binary by prefixing 0: "-5+2" becomes "0-5+2", giving -3. A
            // sign elsewhere is not rewritten: "2*-3" fails, because '-' forces '*' to be applied
            // with only one operand on the stack.
            if ((text[0] == '+') || (text[0] == '-'))
            {
                text = "0" + text;
            }
            string number = "";
            // 式を数字と【（】【）】【＋】【ー】【＊】【／】に分けて格納
            for (int ip = 0; ip < text.Length; ip++)
            {
                // Any non-operator character joins the current number token, so "1a" becomes one
                // token that fails to parse and is rejected below.
                if (OperatorChars.IndexOf(text[ip]) == -1) // ① "+-*/()"以外  数字
                {
                    number = number + text[ip].ToString();
                }
                else // ② "+-*/()"
                {
                    if (number != "") // 数字・式の数字
                    {
                        Tokens.Add(number);
                        number = "";
                    }
                    Tokens.Add(text[ip].ToString()); // 式の【（】【）】【＋】【ー】【＊】【／】
                }
            }
            if (number != "") // 数字・式の数字
            {
                Tokens.Add(number);
                number = "";
            }

            for (int i = 0; i < Tokens.Count; i++)
            {
                long value;
                if (long.TryParse(Tokens[i], out value)) // 【変換後のstringをlongに変換】のに成功したら
                {
                    Operands.Add(value); // 1. オペランドを読み取ったらスタックに入れる
                }
                else
                {
                    // Reached for tokens that are not valid longs; an operator token passes, while
                    // a digit-led token (such as a number too large for long) or a letter fails
                    // here.
                    if (OperatorChars.IndexOf(OperatorOf(Tokens[i])) != -1)
                    {
                        // 2. 演算子を読み取ったらスタックの先頭から取り出した演算子と比べる
                        // 2.1 優先順位が小さく ない  or スタックの先頭に"(" なら  演算子をスタック
                        // 2.2 優先順位が小さい  　　　　　　　　　　 なら　演算 を ( もしくは 上記2.1になるまで
                        //     繰り返し
                        //     優先度の大小比較
                        while (((Priority[OperatorOf(Tokens[i])] <=
                                Priority[Operators[Operators.Count - 1]]) &&
                                (Operators[Operators.Count - 1] != '(')))
                        {
                            // This break leaves only the while loop; the HasError check just below
                            // leaves the for loop.
                            if (ApplyTopOperator() == false)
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
                    if (Tokens[i] != ")")
                    {
                        Operators.Add(OperatorOf(Tokens[i]));
                    }
                    else
                    {
                        // Removes the '(' where the loop stopped; with no '(' the loop stops at
                        // the sentinel instead and removes that, as in "3)", so the count becomes
                        // zero.
                        Operators.RemoveAt(Operators.Count - 1);
                    }
                    if (Operators.Count == 0)
                    {
                        // 開き括弧を認識していない
                        HasError = true; break;
                    }
                }
            }
            if (HasError == false)
            {
                // Applies the remaining operators top-down; a leftover '(' reaches the default
                // case and fails.
                while (Operands.Count > 1)
                {
                    if (ApplyTopOperator() == false)
                    {
                        HasError = true; break;
                    }
                }
            }
            // Catches unbalanced stacks where no reduction ran: for "(5" the final loop never
            // runs, yet Operators still holds '(' above the sentinel.
            if ((Operands.Count != 1) || (Operators.Count != 1))
            {
                HasError = true;
            }
            if (HasError)
            {
                return 0;
            }
            return Operands[0];
        }

        // スタック先頭の演算子で先頭2つの数値を計算する
        static bool ApplyTopOperator()
        {
            // Combines the top two operands into the lower slot, then pops the operator and the
            // top operand.
            if (Operands.Count < 2)
            {
                return false;
            }
            int top = Operands.Count - 1;
            try
            {
                switch (Operators[Operators.Count - 1])
                {
                    // checked turns overflow into an exception, and division by zero throws as
                    // well; both are caught and reported as false. '/' truncates toward zero.
                    case '+': Operands[top - 1] = checked(Operands[top - 1] + Operands[top]); break;
                    case '-': Operands[top - 1] = checked(Operands[top - 1] - Operands[top]); break;
                    case '*': Operands[top - 1] = checked(Operands[top - 1] * Operands[top]); break;
                    case '/': Operands[top - 1] /= Operands[top]; break;
                    default: return false;
                }
            }
            catch
            {
                return false;
            }
            // Reached only on success, so a failed call leaves both stacks unchanged.
            Operators.RemoveAt(Operators.Count - 1);
            Operands.RemoveAt(Operands.Count - 1);
            return true;
        }

        // stringを、charに変換
        static char OperatorOf(string token)
        {
            // Tokens are never empty: numbers are added only when non-empty, and operators are
            // single characters.
            return token[0];
        }
    }
}
