/*
 * Lets the user browse alert sound files and preview each one. Initialize groups the .wav, .mp3
 * and .ogg files under the alert folder by a derived path and lists folder names in the combo box;
 * the chosen folder's group fills the list box, and choosing an entry plays it through one Music
 * instance that is invalidated before each new file and on close. Callers read the choice with
 * GetSelectAlertList and poll GetClose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static NORRIDEX_NAudioLibrary;

namespace UltimaKitchenTimer.SourceCode
{
	public class AlertSettingListForm : Form
	{
		/// <summary>
		/// Keys are the strings from GetPath(file, 1); a folder's files appear only when the combo
		/// box text equals one of these keys.
		/// </summary>
		Dictionary<string, List<AlertListInfo>> alertInfoListDictionary;
		Music tempAlert;
		private IContainer components;
		private ComboBox AlertListComboBox;
		private ListBox AlertListListBox;
		/// <summary>
		/// Starts true, turns false on Load and true again on FormClosed, so GetClose reports
		/// whether the form is between Load and close.
		/// </summary>
		bool bClose = true;

		public AlertSettingListForm()
		{
			InitializeComponent();

			// tempAlert is still null here, so this call does nothing.
			InvalidateAlert();
			alertInfoListDictionary = new Dictionary<string, List<AlertListInfo>>();
			tempAlert = new Music();
		}

		private void InvalidateAlert()
		{
			// Setting the field to null after Invalidate makes a repeated call a no-op.
			if(tempAlert != null)
			{
				tempAlert.Invalidate();
				tempAlert = null;
			}
		}

		public void Initialize()
		{

			string[] wavFileList = NORRIDEX_GTL.GetAllFileNameFromDirectoryPath(ConstantValue.STRING_ALERT_DIRECTORY, ".wav");
			string[] mp3FileList = NORRIDEX_GTL.GetAllFileNameFromDirectoryPath(ConstantValue.STRING_ALERT_DIRECTORY, ".mp3");
			string[] oggFileList = NORRIDEX_GTL.GetAllFileNameFromDirectoryPath(ConstantValue.STRING_ALERT_DIRECTORY, ".ogg");
			string[] allFileList = NORRIDEX_GTL.ConnectArray<string>(new string[][] { wavFileList, mp3FileList, oggFileList });
			// Clearing first lets Initialize run again without adding each file twice.
			alertInfoListDictionary.Clear();

			for (int i = 0; i < allFileList.Length; i++)
			{
				string keyFilePath = allFileList[i];
				string path = NORRIDEX_GTL.GetPath(keyFilePath, 1);
				string name = NORRIDEX_GTL.GetFileNameFromFilePath(keyFilePath);
				AlertListInfo info = new AlertListInfo(keyFilePath, path, name);
				// Files sharing a path join one list; the first file with a new path creates it.
				if(alertInfoListDictionary.ContainsKey(path))
				{
					alertInfoListDictionary[path].Add(info);
					continue;
				}

				List<AlertListInfo> tempList = new List<AlertListInfo>();
				tempList.Add(info);
				alertInfoListDictionary.Add(path, tempList);
			}

			string[] folderNameList = NORRIDEX_GTL.GetAllFolderNameFromOnlyDirectoryPath(ConstantValue.STRING_ALERT_DIRECTORY);
			NORRIDEX_GTL.DeleteFirstPath(ref folderNameList);
			// Selecting the first folder raises AlertListComboBox_SelectedIndexChanged, which fills
			// the list box from the folder shown in the combo box; with no sound files it stays empty.
			NORRIDEX_GTL.InitializeComboBox(AlertListComboBox, folderNameList, 1);
		}

		public bool GetClose()
		{
			return bClose;
		}

		public AlertListInfo GetSelectAlertList()
		{
			// SelectedIndex is -1 with no selection; ConfirmOutOfRangeList decides whether that
			// index yields null.
			int listIndex = AlertListListBox.SelectedIndex;
			List<AlertListInfo> selectfileList = NORRIDEX_GTL.GetSafeDictionary(alertInfoListDictionary, AlertListComboBox.Text);
			if (NORRIDEX_GTL.ConfirmNull(selectfileList)) { return null; }
			if (NORRIDEX_GTL.ConfirmOutOfRangeList(selectfileList, listIndex)) { return null; }
			return selectfileList[listIndex];
		}

		void InitializeListBox(List<AlertListInfo> alertFileList)
		{
			AlertListListBox.Items.Clear();
			foreach (AlertListInfo info in alertFileList)
			{
				NORRIDEX_GTL.AddItemListBox(AlertListListBox, info.dataName);
			}
		}

		void PlayAlert(int selectIndex)
		{
			// Skips the -1 index a list box reports when nothing is selected.
			if (selectIndex < 0) { return; }
			AlertListInfo info = GetAlertInfo(selectIndex);

			if (info == null) { return; }
			// Releases the previous Music first so only one instance is held.
			InvalidateAlert();
			tempAlert = new Music();
			tempAlert.LoadAnything(info.keyFileName);
			tempAlert.PlayAsBGM();

		}

		private List<AlertListInfo> GetCurrentSelectAlertInfoList()
		{
			if (alertInfoListDictionary.ContainsKey(AlertListComboBox.Text))
			{
				// An empty group is treated like a missing one, so callers check for null only.
				if (alertInfoListDictionary[AlertListComboBox.Text].Count <= 0)
				{
					return null;
				}
				return alertInfoListDictionary[AlertListComboBox.Text];
			}
			return null;

		}

		private AlertListInfo GetAlertInfo(int selectIndex)
        {
            List<AlertListInfo> alertFileList = GetCurrentSelectAlertInfoList();
			if (alertFileList == null) { return null; }
			if (NORRIDEX_GTL.ConfirmOutOfRangeList(alertFileList, selectIndex)) { return null; }
            return alertFileList[selectIndex];
        }

        private void AlertSettingListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the preview Music when the form closes.
            InvalidateAlert();
            bClose = true;
        }

        private void AlertSettingListForm_Load(object sender, EventArgs e)
        {
            bClose = false;
        }

        private void AlertListComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<AlertListInfo> alertFileList = GetCurrentSelectAlertInfoList();
			// A folder with no sound files shows an empty list.
			if (alertFileList == null) { AlertListListBox.Items.Clear(); return; }
            InitializeListBox(alertFileList);
        }

        private void AlertListListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PlayAlert(AlertListListBox.SelectedIndex);

        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertSettingListForm));
			this.AlertListComboBox = new System.Windows.Forms.ComboBox();
			this.AlertListListBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// AlertListComboBox
			// 
			this.AlertListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AlertListComboBox.FormattingEnabled = true;
			this.AlertListComboBox.Location = new System.Drawing.Point(12, 12);
			this.AlertListComboBox.Name = "AlertListComboBox";
			this.AlertListComboBox.Size = new System.Drawing.Size(121, 20);
			this.AlertListComboBox.TabIndex = 0;
			this.AlertListComboBox.SelectedIndexChanged += new System.EventHandler(this.AlertListComboBox_SelectedIndexChanged);
			// 
			// AlertListListBox
			// 
			this.AlertListListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.AlertListListBox.FormattingEnabled = true;
			this.AlertListListBox.ItemHeight = 12;
			this.AlertListListBox.Location = new System.Drawing.Point(13, 38);
			this.AlertListListBox.Name = "AlertListListBox";
			this.AlertListListBox.Size = new System.Drawing.Size(259, 208);
			this.AlertListListBox.TabIndex = 1;
			this.AlertListListBox.SelectedIndexChanged += new System.EventHandler(this.AlertListListBox_SelectedIndexChanged);
			// 
			// AlertSettingListForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.AlertListListBox);
			this.Controls.Add(this.AlertListComboBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AlertSettingListForm";
			this.Text = "AlertSettingListForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AlertSettingListForm_FormClosed);
			this.Load += new System.EventHandler(this.AlertSettingListForm_Load);
			this.ResumeLayout(false);

		}
    }
}
