using System;
using System.Drawing;
using System.Windows.Forms;

namespace Kakeibo
{
	// 設定
	public class ConfigForm : Form
	{
		public new MainForm Owner;
		public Label FontSample;
		public Label BackupPathLabel;
		public Keys[] KeyCodes;
		public string[] KeyLabels;
		public TextBox aso;

		public ConfigForm()
		{
			FontSample = new Label();
			FontSample.Font = new Font("MS UI Gothic", 9F);
			BackupPathLabel = new Label();
			aso = new TextBox();
			KeyCodes = new Keys[0];
			KeyLabels = new string[0];
		}
	}
}
