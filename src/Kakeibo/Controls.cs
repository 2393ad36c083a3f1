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
    }

    // グラフを描くタブページ
    public class ChartCanvas : TabPage
    {
    }
}
