using System.Windows.Forms;

// Shared by the 026, 034 and 036 config plug-ins: each compiles this file into its own frmConfg.
// The "IO配置" panel ticks the IO points whose values go up to the cloud (DeviceConfig.UploadIO),
// with the same entry layout as the 029-032 forms; the New* calls lay out the hand-written panels.
namespace JaldeDor
{
    partial class frmConfg
    {
        public System.Windows.Forms.Panel ConfigPanelEx2;
        private System.Windows.Forms.CheckedListBox lstSysIO;
        private System.Windows.Forms.CheckBox chkAll;

        private void InitIOPanel()
        {
            this.ConfigPanelEx2 = NewPanel(this, "ConfigPanelEx2", "IO配置");
            NewLabel(this.ConfigPanelEx2, "勾选上传", 9, 10);
            this.chkAll = NewCheck(this.ConfigPanelEx2, "chkAll", "全选", false, 250, 8);
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            this.lstSysIO = new System.Windows.Forms.CheckedListBox();
            // One click ticks or unticks an item; without this the first click only selects it.
            this.lstSysIO.CheckOnClick = true;
            this.lstSysIO.Location = new System.Drawing.Point(9, 30);
            this.lstSysIO.Name = "lstSysIO";
            this.lstSysIO.Size = new System.Drawing.Size(299, 190);
            this.ConfigPanelEx2.Controls.Add(this.lstSysIO);
        }

        /// <summary>
        /// Lists every IO point as "name(comment)", plus "-alias" when the saved UploadIO gives it
        /// one, ticked when the saved config uploads it.
        /// </summary>
        private void LoadIOList()
        {
            // With no IO names the list stays empty, so SyncItem later sets UploadIO to null.
            if (parameter.IODataNames == null)
            {
                return;
            }
            string sFN;
            for (int i = 0; i < parameter.IODataNames.Length; i++)
            {
                // Each entry needs at least four ';' fields: 0 is the name, 1 the type letter, 3
                // the comment.
                string[] palarm = parameter.IODataNames[i].Split(';');
                bool b = CheckItem(palarm[0], out sFN);
                // '-' starts the alias, so a dash in the comment is shown as '='.
                lstSysIO.Items.Add(palarm[0] + "(" + palarm[3].Replace('-', '=') + ")" + (sFN.Length > 0 ? "-" + sFN : ""), b);
            }
        }

        /// <summary>
        /// Finds the saved UploadIO entry for an IO name, skipping its type letter. IOName gets the
        /// alias, or "" when the entry has none or nothing matches.
        /// </summary>
        private bool CheckItem(string name, out string IOName)
        {
            IOName = "";
            if (config == null || config.UploadIO == null)
            {
                return false;
            }
            for (int i = 0; i < config.UploadIO.Length; i++)
            {
                // An entry is the type letter, the name and an optional "-alias": "IPLC:T1-Room".
                string sEntry = config.UploadIO[i].Substring(1);
                // Matching on name + "-" keeps "T1" from taking the entry of "T10". The comparison
                // is ordinal and case-sensitive.
                if (sEntry == name || sEntry.StartsWith(name + "-", System.StringComparison.Ordinal))
                {
                    // The entry "PLC:T1-Room" with name "PLC:T1" gives "Room"; an exact match
                    // gives "".
                    IOName = sEntry.Length > name.Length ? sEntry.Substring(name.Length + 1) : "";
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The whole ';' entry for the name, or "" when no entry has it.
        /// </summary>
        private string GetFullIOData(string name)
        {
            for (int i = 0; i < parameter.IODataNames.Length; i++)
            {
                string[] palarm = parameter.IODataNames[i].Split(';');
                if (name == palarm[0])
                {
                    return parameter.IODataNames[i];
                }
            }
            return "";
        }

        /// <summary>
        /// Rebuilds UploadIO from the ticked items only; with none ticked it stays null, not an
        /// empty array.
        /// </summary>
        private void SyncItem()
        {
            config.UploadIO = null;
            if (lstSysIO.CheckedItems.Count > 0)
            {
                config.UploadIO = new string[lstSysIO.CheckedItems.Count];
                for (int i = 0; i < config.UploadIO.Length; i++)
                {
                    // The text before the first '(' is taken as the IO name, so a name holding '('
                    // is cut short.
                    string[] sCol = ((string)lstSysIO.CheckedItems[i]).Split('(');
                    string[] sArray = GetFullIOData(sCol[0]).Split(';');
                    // The type letter is upper-cased and put in front of the name: type "i" and
                    // name "PLC:T1" give "IPLC:T1".
                    config.UploadIO[i] = sArray[1].ToUpper() + sArray[0];
                    string sItem = (string)lstSysIO.CheckedItems[i];
                    // This is the display head that LoadIOList builds; any "-alias" after it came
                    // from the saved config and is kept.
                    string sHead = sArray[0] + "(" + sArray[3].Replace('-', '=') + ")";
                    if (sItem.Length > sHead.Length + 1 && sItem.StartsWith(sHead + "-", System.StringComparison.Ordinal))
                    {
                        // The substring keeps the leading '-', giving "IPLC:T1-Room".
                        config.UploadIO[i] += sItem.Substring(sHead.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Sets every item to the box's state; ticking single items never changes the box.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, System.EventArgs e)
        {
            for (int i = 0; i < lstSysIO.Items.Count; i++)
            {
                lstSysIO.SetItemChecked(i, chkAll.Checked);
            }
        }

        private static System.Windows.Forms.Label NewLabel(Control parent, string text, int x, int y)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, y);
            label.Text = text;
            parent.Controls.Add(label);
            return label;
        }

        private static System.Windows.Forms.TextBox NewText(Control parent, string name, string text, int x, int y, int width)
        {
            System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
            txt.Location = new System.Drawing.Point(x, y);
            txt.Name = name;
            txt.Size = new System.Drawing.Size(width, 21);
            txt.Text = text;
            parent.Controls.Add(txt);
            return txt;
        }

        private static System.Windows.Forms.CheckBox NewCheck(Control parent, string name, string text, bool check, int x, int y)
        {
            System.Windows.Forms.CheckBox chk = new System.Windows.Forms.CheckBox();
            chk.AutoSize = true;
            chk.Checked = check;
            chk.Location = new System.Drawing.Point(x, y);
            chk.Name = name;
            chk.Text = text;
            parent.Controls.Add(chk);
            return chk;
        }

        /// <summary>
        /// The title goes in Tag, and frmStrategy uses it as the tab text. The host places the
        /// panel at 0,0.
        /// </summary>
        private static System.Windows.Forms.Panel NewPanel(Form form, string name, string title)
        {
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
            panel.BackColor = System.Drawing.SystemColors.Control;
            panel.Name = name;
            panel.Size = new System.Drawing.Size(319, 230);
            panel.Tag = title;
            form.Controls.Add(panel);
            return panel;
        }
    }
}
