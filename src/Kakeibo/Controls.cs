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
        bool readingAsText;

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
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (readingAsText == false)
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
