/*
 * Shows message boxes with one shared caption, using a different icon for information, warning and
 * error. ShowConfirm asks a Yes/No question and returns the button that was pressed.
 */
using System.Windows.Forms;

namespace Calculator
{
    // メッセージボックス表示
    public class MessageDialogs
    {
        /// <summary>
        /// Every dialog in this class uses this caption.
        /// </summary>
        const string Caption = "こむぎの家計簿";

        public static void ShowInformation(string text)
        {
            MessageBox.Show(text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarning(string text)
        {
            MessageBox.Show(text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowError(string text)
        {
            MessageBox.Show(text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // はい・いいえの確認
        public static DialogResult ShowConfirm(string text)
        {
            return MessageBox.Show(text, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
