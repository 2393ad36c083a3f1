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
        public void DisplayInputPattern() { }
        public static int CompareInputPatterns(ClassInputPattern x, ClassInputPattern y) { return 0; }
    }
}
