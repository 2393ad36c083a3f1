/*
 * Adds, removes and renames the ledger's extra columns (追加情報) and their items, such as accounts.
 * Column h lives in several parallel places: position h of every AddInfo list, Ledger.AddInfoList
 * and AddInfoData, and ColumnIndexes at h, then ColumnDefinitions, SortDirections and MoneyGrid
 * columns at h+6. Each method keeps these in step, then rebuilds the tables, resets modes and
 * marks the change. AllAddInfo gathers every AddInfo list, so renumbering reaches records, pending
 * rows, undo snapshots and patterns alike. Int16.MaxValue marks an empty cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Kakeibo
{
    public partial class MainForm : Form
    {
        //新しい列を作る
        public void AddColumnClick(object sender, EventArgs e)
        {
            string s = "新しい列";
            int m = 1;
            // Takes the first free name: 新しい列, then 新しい列1, 新しい列2 and so on.
            while (ColumnDefinitions.Exists(c => c.Name == s))
            {
                s = "新しい列" + m;
                m++;
            }

            ColumnDefinitions.Add(new ClassColumnData(s, 100, ColumnDefinitions.Count, true));
            ColumnIndexes.Add(Int16.MaxValue);
            SortDirections.Add(1);
            Ledger.AddInfoList.Add(new List<string>());
            Ledger.AddInfoData.Add(new List<ClassAddInfoData>());
            // Every stored AddInfo gets an empty cell, so list lengths match the new column count.
            foreach (List<short> addInfo in AllAddInfo())
            {
                addInfo.Add(Int16.MaxValue);
            }

            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.HeaderText = s;
            column.MinimumWidth = 20;
            column.ReadOnly = true;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            MoneyGrid.Columns.Add(column);

            RebuildAddInfoTables();
            ResetModes();
            AddInfoList.Items.Add(s);
            AddInfoList.SelectedIndex = AddInfoList.Items.Count - 1;
            MarkChangedAndLog("", true, true);
        }

        //選択している列を削除する（口座の列は削除しない）
        public void DeleteColumnClick(object sender, EventArgs e)
        {
            int h = AddInfoList.SelectedIndex;
            // Index 0, the account column, is never deleted, and -1 (nothing selected) also stops
            // here.
            if (h < 1)
            {
                return;
            }

            if (Calculator.MessageDialogs.ShowConfirm("列を削除すると元に戻せません。\n列に記入されている内容も削除されます。\n削除しますか？") == DialogResult.No)
            {
                return;
            }

            // Any edit in progress is committed before the lists shrink.
            CommitPendingEdit();
            foreach (List<short> addInfo in AllAddInfo())
            {
                // Lists shorter than h+1 are left alone.
                if (addInfo.Count > h)
                {
                    addInfo.RemoveAt(h);
                }
            }
            // Later columns' Order values close the gap; removing order 7 turns 8 into 7.
            int order = ColumnDefinitions[h + 6].Order;
            ColumnDefinitions.RemoveAt(h + 6);
            foreach (ClassColumnData c in ColumnDefinitions)
            {
                if (c.Order > order)
                {
                    c.Order--;
                }
            }
            ColumnIndexes.RemoveAt(h);
            SortDirections.RemoveAt(h + 6);
            AddInfoList.Items.RemoveAt(h);
            Ledger.AddInfoList.RemoveAt(h);
            Ledger.AddInfoData.RemoveAt(h);
            MoneyGrid.Columns.RemoveAt(h + 6);

            RebuildAddInfoTables();
            ResetModes();
            // h is at least 1 here, so the previous column always exists.
            AddInfoList.SelectedIndex = h - 1;
            MoneyGrid.Refresh();
            MarkChangedAndLog("", true, true);
        }

        //列の名前を変更する（選択している列の上に入力欄を出す）
        public void RenameColumnClick(object sender, EventArgs e)
        {
            if (AddInfoList.SelectedIndex == -1)
            {
                return;
            }

            System.Drawing.Rectangle rect = AddInfoList.GetItemRectangle(AddInfoList.SelectedIndex);
            // Converts the item's top from list coordinates to the text box parent's, so the box
            // covers the selected item.
            AddInfoTextBox.Top = AddInfoTextBox.Parent.PointToClient(AddInfoList.PointToScreen(rect.Location)).Y;
            AddInfoTextBox.Text = ColumnDefinitions[AddInfoList.SelectedIndex + 6].Name;
            AddInfoTextBox.Visible = true;
            AddInfoTextBox.BringToFront();
            ApplyImeMode(AddInfoTextBox);
            AddInfoTextBox.Focus();
            AddInfoTextBox.SelectAll();
        }

        //新しい口座を作る（選択している列の項目）
        public void AddAccountClick(object sender, EventArgs e)
        {
            int list = AddInfoList.SelectedIndex;
            // Column 0 gets 新しい口座 names, any other column 新しい費目, numbered as in AddColumnClick.
            string name = list == 0 ? "新しい口座" : "新しい費目";
            string s = name;
            int m = 1;
            while (Ledger.AddInfoList[list].IndexOf(s) != -1)
            {
                s = name + m;
                m++;
            }

            AddAccountInfo((short)list, s, "");
            RebuildAddInfoTables();
            ApplyAddInfoToListDgv();
            // Editing starts only when the sheet has exactly one row per item, so the last row is
            // the new one.
            if (AddInfoSheet.Rows.Count == Ledger.AddInfoList[list].Count)
            {
                AddInfoSheet.CurrentCell = AddInfoSheet[1, AddInfoSheet.Rows.Count - 1];
                AddInfoSheet.BeginEdit(true);
            }
            MarkChangedAndLog("", true, true);
        }

        //選択している口座を削除する
        public void DeleteAccountClick(object sender, EventArgs e)
        {
            int list = AddInfoList.SelectedIndex;
            // Also rejects rows beyond the item count.
            if (AddInfoSheet.CurrentCell == null || AddInfoSheet.CurrentCell.RowIndex >= Ledger.AddInfoList[list].Count)
            {
                return;
            }
            // The sheet row is mapped through AccountOrder to the data index.
            int h = AccountOrder[list][AddInfoSheet.CurrentCell.RowIndex];

            if (Calculator.MessageDialogs.ShowConfirm("口座を削除すると元に戻せません。\n削除する口座が収支シートに記入されている場合は削除できません。\n削除しますか？") == DialogResult.No)
            {
                return;
            }

            // Every check runs before any change, so a refusal leaves everything as it was.
            for (int i = 0; i < InputPatterns.Count; i++)
            {
                if (InputPatterns[i].AddInfo.Count > list && InputPatterns[i].AddInfo[list] == h)
                {
                    Calculator.MessageDialogs.ShowWarning("削除しようとしている口座が登録パターンに含まれています。\n削除はできません。");
                    return;
                }
            }
            foreach (ClassMoneyData data in Ledger.MoneyData.Concat(PendingMoneyData))
            {
                if (data.AddInfo[list] == h)
                {
                    Calculator.MessageDialogs.ShowWarning("削除しようとしている口座は収支シートに記入されています。\n削除はできません。");
                    return;
                }
            }

            //後ろの項目の番号を詰める
            foreach (List<short> addInfo in AllAddInfo())
            {
                if (addInfo.Count > list && addInfo[list] != Int16.MaxValue && addInfo[list] >= h)
                {
                    addInfo[list] = addInfo[list] == h ? Int16.MaxValue : (short)(addInfo[list] - 1);
                }
            }
            // ColumnIndexes is renumbered by the same rule.
            if (ColumnIndexes[list] != Int16.MaxValue && ColumnIndexes[list] >= h)
            {
                ColumnIndexes[list] = ColumnIndexes[list] == h ? Int16.MaxValue : (short)(ColumnIndexes[list] - 1);
            }
            // Only the account column feeds category accounts and credit-card settings.
            if (list == 0)
            {
                foreach (ClassCategoryData c in Ledger.CategoryData)
                {
                    if (c.Account != Int16.MaxValue && c.Account >= h)
                    {
                        c.Account = c.Account == h ? Int16.MaxValue : (short)(c.Account - 1);
                    }
                }
                foreach (ClassAddInfoData d in Ledger.AddInfoData[0])
                {
                    // Cards paid from the deleted account lose their credit flag, and later
                    // accounts shift down by one.
                    if (d.Credit && d.CreditAccount == h)
                    {
                        d.Credit = false;
                    }
                    if (d.CreditAccount > h)
                    {
                        d.CreditAccount--;
                    }
                }
            }
            // Display orders after the deleted item close up by one, as with columns.
            short order = Ledger.AddInfoData[list][h].Order;
            foreach (ClassAddInfoData d in Ledger.AddInfoData[list])
            {
                if (d.Order > order)
                {
                    d.Order--;
                }
            }
            // Removed only after every number pointing at h has been updated.
            Ledger.AddInfoList[list].RemoveAt(h);
            Ledger.AddInfoData[list].RemoveAt(h);

            RebuildAddInfoTables();
            ResetModes();
            ApplyAddInfoToListDgv();
            MoneyGrid.Refresh();
            MarkChangedAndLog("", true, true);
        }

        //収支データ・保留中データ・元に戻す記録・パターンの追加情報
        private IEnumerable<List<short>> AllAddInfo()
        {
            foreach (ClassMoneyData data in Ledger.MoneyData)
            {
                yield return data.AddInfo;
            }
            foreach (ClassMoneyData data in PendingMoneyData)
            {
                yield return data.AddInfo;
            }
            foreach (MoneySnapshot snapshot in ChangedRows)
            {
                if (snapshot.Data != null)
                {
                    yield return snapshot.Data.AddInfo;
                }
            }
            foreach (ClassInputPattern pattern in InputPatterns)
            {
                yield return pattern.AddInfo;
            }
        }
    }
}
