/*
 * Declares the tab and grid controls for the sheets, and only CategoryGridView adds behaviour.
 * Before a text cell is edited, it swaps a non-string value for its formatted text. It also
 * swallows the value-changed notification raised by that swap, and the one raised when an edit
 * ends on its starting value.
 */
using System.Windows.Forms;

namespace Kakeibo
{
    // 表示の切り替えタブ（収支・日記・集計・グラフ・分類・口座・パターン）
    public class ConfigTabControl : TabControl
    {
    }

    // 日記シート
    public class CalendarGrid : BufferedGridView
    {
    }

    // 集計・分類・口座・パターンのシート
    public class CategoryGridView : BufferedGridView
    {
        /// <summary>
        /// True only while OnCellBeginEdit writes the formatted text, so the change notice that
        /// write raises is not passed on.
        /// </summary>
        bool readingAsText;
        object valueAtBeginEdit;

        // 編集の前に値を文字にしておく（Monoは今の値の型で入力を読み戻し「3,000」を受け付けない。.NETは文字で受け取る）
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];
            if (cell is DataGridViewTextBoxCell && cell.Value != null && !(cell.Value is string))
            {
                readingAsText = true;
                cell.Value = cell.FormattedValue;
                readingAsText = false;
            }
            // Recorded after any swap to text, so OnCellValueChanged compares text with text.
            valueAtBeginEdit = cell.Value;
            base.OnCellBeginEdit(e);
        }

        // 値を変えずに終えた編集は知らせない（Monoは同じ値でも知らせる。.NETは値が変わった時だけ知らせる）
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = CurrentCell;
            bool unchangedEdit = IsCurrentCellInEditMode && cell.ColumnIndex == e.ColumnIndex && cell.RowIndex == e.RowIndex
                && cell is DataGridViewTextBoxCell && Equals(cell.Value, valueAtBeginEdit);
            if (readingAsText == false && unchangedEdit == false)
            {
                base.OnCellValueChanged(e);
            }
        }
    }

    // グラフを描くタブページ
    public class ChartCanvas : TabPage
    {
    }
}
