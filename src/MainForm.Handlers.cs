using System;
using System.Windows.Forms;

namespace Kakeibo
{
    public partial class MainForm : Form
    {
        public void OnUndoClick(object sender, EventArgs e) { }
        public void OnClearClick(object sender, EventArgs e) { }
        public void AddColumnClick(object sender, EventArgs e) { }
        public void DeleteColumnClick(object sender, EventArgs e) { }
        public void RenameColumnClick(object sender, EventArgs e) { }
        public void AddAccountClick(object sender, EventArgs e) { }
        public void DeleteAccountClick(object sender, EventArgs e) { }
        public void OnExportClick(object sender, EventArgs e) { }
        public void OnImportClick(object sender, EventArgs e) { }
        // issue 9 の仮の DisplayInputPattern（issue 6 のもので置き換える）
        public void DisplayInputPattern()
        {
            IsCellEditing = false;
            TransferPicker.Rows.Clear();
            for (int i = 0; i < InputPatterns.Count; i++)
            {
                ClassInputPattern pattern = InputPatterns[i];
                TransferPicker.Rows.Add();
                TransferPicker[0, i].Value = pattern.Name;
                TransferPicker[1, i].Value = FormatRepeatDay(pattern.RepeatDay);
                DataGridViewComboBoxCell category = (DataGridViewComboBoxCell)TransferPicker[2, i];
                category.Items.Add(" ");
                for (int j = 0; j < Ledger.CategoryNode.Count; j++)
                {
                    category.Items.Add(Ledger.CategoryNode[j].Text);
                }
                category.Value = pattern.Category == 32767 ? " " : Ledger.CategoryNode[pattern.Category].Text;
                TransferPicker[3, i].Value = pattern.Money == long.MaxValue ? "" : pattern.Money.ToString("#,0");
                TransferPicker[4, i].Value = pattern.Memo;
                DataGridViewComboBoxCell account = (DataGridViewComboBoxCell)TransferPicker[5, i];
                account.Items.AddRange(AddInfoValuesShifted[0]);
                account.Value = pattern.AddInfo[0] == 32767 ? " " : Ledger.AddInfoList[0][pattern.AddInfo[0]];
            }
            IsCellEditing = true;
        }
        public static int CompareInputPatterns(ClassInputPattern x, ClassInputPattern y) { return 0; }
    }
}
