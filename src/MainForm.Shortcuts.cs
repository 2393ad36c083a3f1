/*
 * Manages keyboard shortcuts for the main form's menu items. It can strip every listed item's
 * shortcut, or rebuild one item's key combination and display text from the parallel arrays
 * KeyCodes, AltFlags and CtrlFlags at a shared index. Key presses are matched and dispatched by
 * hand in ProcessCmdKey. It also maps a date to a period band in PeriodStarts.
 */
using System;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.VisualBasic;

namespace Kakeibo {
	public partial class MainForm : Form {

		#region 設定
		/// <summary>ショートカットキーの設定を全て外す</summary>
		public void ClearAllShortcuts() {
			// Only the items named here are cleared; a menu item left out of this list keeps its
			// shortcut.
			ClearShortcut(SaveMenuItem);
			ClearShortcut(SaveAsMenuItem);
			ClearShortcut(CloseMenuItem);
			ClearShortcut(ExitWithoutSavingMenuItem);
			ClearShortcut(ExportCsvMenuItem);
			ClearShortcut(ImportCsvMenuItem);
			ClearShortcut(UndoMenuItem);
			ClearShortcut(ClearMenuItem);
			ClearShortcut(CutMenuItem);
			ClearShortcut(CopyMenuItem);
			ClearShortcut(PasteMenuItem);
			ClearShortcut(DeleteRowsMenuItem);
			ClearShortcut(InsertRowMenuItem);
			ClearShortcut(SortEarlierMenuItem);
			ClearShortcut(SortLaterMenuItem);
			ClearShortcut(PreviousDayMenuItem);
			ClearShortcut(NextDayMenuItem);
			ClearShortcut(PreviousMonthMenuItem);
			ClearShortcut(NextMonthMenuItem);
			ClearShortcut(TodayMenuItem);
			ClearShortcut(PreviousEmptyCellMenuItem);
			ClearShortcut(NextCellItem);
			ClearShortcut(FindMenuItem);
			ClearShortcut(FindPreviousMenuItem);
			ClearShortcut(FindNextItem);
			ClearShortcut(AddTransferItem);
			ClearShortcut(AdjustBalanceMenuItem);
			ClearShortcut(SumMenuItem);
			ClearShortcut(ConsumptionTaxMenuItem);
			ClearShortcut(ResetCurrentMenuItem);
			ClearShortcut(FilterItem);
			ClearShortcut(ClearFilterItem);
			ClearShortcut(InputPatternMenuItem);
			ClearShortcut(RegisterPatternMenuItem);
			ClearShortcut(SettingsMenuItem);
			ClearShortcut(HelpMenuItem);
			ClearShortcut(AboutMenuItem);
		}

		/// <summary>ショートカットキーの設定外す</summary>
		private void ClearShortcut(ToolStripMenuItem menuItem) {
			menuItem.ShortcutKeys = Keys.None;
		}
		#endregion

		#region ショートカットキー
		/// <summary>ショートカットキーに設定された項目が変化した際、  
		/// ショートカットキーの表示を適切に変えて反映させる。
		/// </summary>
		public void RefreshShortcuts() {
			ApplyMenuSettings();
		}

		/// <summary>キーボードショートカットの設定対応付けの反映  
		/// 「ショートカットキー」の内容と、メニューアイテム毎の内容を同期させる。  
		/// ※「ショートカットキー」の表と、キーボードショートカットに表示する内容は、  
		///   メニューアイテム毎に調べる。
		/// </summary>
		public void ApplyShortcut(ToolStripMenuItem menuItem, int index) {
			menuItem.ShortcutKeys = BuildShortcutKeys(index);
			// The display text is built separately from the key value; it becomes empty when the
			// key code is not in ConfigDialog.KeyCodes.
			menuItem.ShortcutKeyDisplayString = FormatShortcutText(KeyCodes[index], AltFlags[index], CtrlFlags[index]);
		}

		/// <summary>メニューアイテムに、指定したメニューアイテムが持つ情報を反映する。
		/// </summary>
		public void CopyShortcutFrom(ToolStripMenuItem target, ToolStripMenuItem source) {
			target.Text = source.Text;
			target.ShortcutKeys = source.ShortcutKeys;
		}

		/// <summary>メニューのドロップダウンにしたContextMenuStripの項目は、Monoではショートカットキーが
		/// 働かないので、ここで探して実行する。
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			foreach (ToolStripMenuItem top in MainMenu.Items) {
				foreach (ToolStripItem item in top.DropDownItems) {
					ToolStripMenuItem menuItem = item as ToolStripMenuItem;
					// keyData carries modifier bits, so only the exact combination matches. The
					// Keys.None test stops cleared items from matching. The first enabled match in
					// menu order wins, and only direct drop-down children are searched, not nested
					// submenus.
					if (menuItem != null && menuItem.Enabled && menuItem.ShortcutKeys == keyData && keyData != Keys.None) {
						menuItem.PerformClick();
						return true;
					}
				}
			}
			// Keys matching no menu item fall through to the form's normal handling.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>  
		/// keys、ctrl、altから組み合わせたKeyを返す。  
		/// </summary>  
		public Keys BuildShortcutKeys(int index) {
			Keys keys = KeyCodes[index];
			if (AltFlags[index]) {
				keys |= Keys.Alt;
			}
			if (CtrlFlags[index]) {
				keys |= Keys.Control;
			}

			return keys;
		}

		/// <summary>Keysから、修飾キーを含めた組み合わせ名を作成する。  
		/// 例：Alt+Space  
		/// </summary> 
		public string FormatShortcutText(Keys key, bool alt, bool ctrl) {
			int found = -1;
			int i;
			// The loop does not stop at a match, so if a key appears twice the last index is used.
			for (i = 0; i < ConfigDialog.KeyCodes.Length; i++) {
				if (ConfigDialog.KeyCodes[i] == key) {
					found = i;
				}
			}
			if (found == -1) {
				return "";
			}

			string text = ConfigDialog.KeyLabels[found];

			if (ctrl) {
				// Ctrl is prefixed first and Alt after it, so both flags give "Alt+Ctrl+" followed
				// by the key label.
				text = "Ctrl+" + text;
			}

			if (alt) {
				text = "Alt+" + text;
			}

			return text;
		}
		#endregion

		#region ひとつき毎のためのもの
		/// <summary>ある日付が、指定したものの何番目の期間に対応するか求める。
		/// </summary>
		/// <param name="index">どの期間の表を使うか</param>
		/// <param name="date">どの日付に対応するか求めたい</param>
		/// <returns>ある日付が、何番目の期間に対応するか。範囲より前なら-1、範囲より後なら-2。</returns>
		int FindDateBand(int index, DateTime date) {


			// Bands are half-open, from one start up to but excluding the next, so n starts give
			// n−1 bands. With starts Jan 1, Feb 1 and Mar 1, Feb 15 gives 1.
			for (int band = 0; band < PeriodStarts[index].Length - 1; band++) {
				if (date >= PeriodStarts[index][band] && date < PeriodStarts[index][band + 1])
				{	//対応するものがあった場合
					return band;
				}
			}
			//通常は来ないパターンにひっかかった。
			if (date < PeriodStarts[index][0])
				return -1;//範囲より前だった。

			// Also reached for dates on or after the final start: Mar 1 in the example above
			// returns -2.
			return -2;
		}

		#endregion
	}
}
