/*
 * Edits a web-server configuration block in a WinForms panel. The constructor parses InitConfig
 * into a WebFileData and copies its fields into the controls. Config copies the control values
 * back into that same object and serializes it with GetBuffer. The add, delete and clear buttons
 * change lstWebFile and fileData together, so a list index is also a file index. Config returns
 * null when the loaded block did not parse or when GetBuffer rejects the length of the root or
 * default file.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace JaldeDor
{
	/// <summary>
	/// frmConfg 的摘要说明。
	/// </summary>
	public class frmConfg : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Panel ConfigPanel;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.CheckBox chkFile;
		private System.Windows.Forms.ListBox lstWebFile;
		private System.Windows.Forms.TextBox txtWebRoot;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.CheckBox chkSystemMode;
		private System.Windows.Forms.TextBox txtDefaultFile;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkDebugMode;
		private System.Windows.Forms.Button btnClear;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private ConfigParameter parameter;

		/// <summary>
		/// Holds the parsed header and the bundled files. Its FileNames stay in the same order as
		/// the items in lstWebFile.
		/// </summary>
		private WebFileData fileData;

		public frmConfg(byte[] InitConfig, ConfigParameter parameter)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			this.parameter = parameter;

			if(InitConfig != null)
			{
				// If parsing returns an error code, the controls keep their designer defaults,
				// such as "\SD\Web" and "index.html", and the list stays empty.
				fileData = new WebFileData(InitConfig);

				if(fileData.Flag =="YFWEB")
				{
					// Stored bytes equal to 1 mean checked. Checking chkFile here raises
					// ckFile_CheckedChanged, so the web root and file controls are enabled or
					// disabled to match the loaded store type.
					chkFile.Checked = fileData.StoreType == 1;
					chkSystemMode.Checked = fileData.SystemMode == 1;
					chkDebugMode.Checked = fileData.DebugMode == 1;
					txtWebRoot.Text = fileData.WebRoot;
					txtDefaultFile.Text = fileData.DefaultFile;

					lstWebFile.Items.Clear();
					// FileCount bounds the loop, and FromConfig fills FileNames with exactly that
					// many entries.
					for(int i = 0 ; i < fileData.FileCount; i++)
					{
						lstWebFile.Items.Add(fileData.FileNames[i]);
					}
				}
			}
			else
				fileData = new WebFileData();
		}

		public byte[] Config()
		{
			// Edits go into the object loaded at construction, so the bundled files are carried
			// over unless the buttons changed them.
			if(fileData!=null&&fileData.Flag =="YFWEB")
			{
				fileData.StoreType = (byte)(chkFile.Checked?1:0);
				fileData.SystemMode = (byte)(chkSystemMode.Checked?1:0);
				fileData.DebugMode = (byte)(chkDebugMode.Checked?1:0);
				// Lowercasing turns "\SD\Web" into "\sd\web" before it is written.
				fileData.WebRoot = txtWebRoot.Text.ToLower();
				fileData.DefaultFile = txtDefaultFile.Text.ToLower();
				return fileData.GetBuffer();
			}

			return null;
		}

		class WebFileData
		{
			/// <summary>
			/// The parameterless constructor keeps this flag, so a form opened with null InitConfig
			/// can still produce a block from its defaults.
			/// </summary>
			public string Flag = "YFWEB";
			public int BufferSize;
			public byte StoreType = 0;
			public string WebRoot = "\\SD\\Web";
			public string DefaultFile = "index.html";
			public byte SystemMode;
			public byte DebugMode;
			public byte FileCount = 0;

			public ArrayList FileSizes = new ArrayList();
			public ArrayList FileNames = new ArrayList();
			public ArrayList FileDatas = new ArrayList();

			public WebFileData()
			{
			}

			public WebFileData(byte[] config)
			{
				int ret =  FromConfig(config);
				if(ret!=0)
					MessageBox.Show("配置数据有误(ret="+ret+")");
			}

			private int FromConfig(byte[] config)
			{
				Flag = "";

				// Any block shorter than 32 bytes is rejected before the fixed header is read, and
				// Flag stays empty, so Config() will then return null.
				if(config.Length < 32)
					return -1;

				// Only bytes 0 to 4 are checked; bytes 5 to 7 are not read.
				if(!( config[0] == (byte)'Y' && config[1] == (byte)'F' && config[2] == (byte)'W' && config[3] == (byte)'E' && config[4] == (byte)'B'))
					return -2;

				// Bytes 12 to 15 are skipped, matching the four zero bytes GetBuffer writes.
				StoreType = config[8];
				FileCount = config[9];
				SystemMode = config[10];
				DebugMode = config[11];
				// The web root occupies 32 bytes from offset 16 and the default file 16 bytes from
				// offset 48; unused bytes are zero, so the decoded strings keep trailing NUL
				// characters.
				WebRoot = new string(Encoding.UTF8.GetChars(config,16,32));
				DefaultFile = new string(Encoding.UTF8.GetChars(config,48,16));

				FileSizes = new ArrayList(FileCount);
				FileNames = new ArrayList(FileCount);
				FileDatas = new ArrayList(FileCount);

				// Variable data starts at 64: first FileCount sizes of 4 bytes each, then
				// length-prefixed names, then the raw file contents in the same order.
				int index = 64;
				for(int i= 0; i < FileCount; i ++)
				{
					// BitConverter reads in the machine's byte order, the same order GetBuffer
					// writes with.
					FileSizes.Add(BitConverter.ToInt32(config,index));
					index +=4;
				}

				// With two files the sizes end at byte 71, so the first name's length byte is at
				// offset 72.
				for(int i = 0; i < FileCount; i ++)
				{
					// Each name has a one-byte length prefix, so a name is at most 255 UTF-8
					// bytes.
					byte nameSize = config[index++];
					string name = new string(Encoding.UTF8.GetChars(config, index,nameSize));
					index += nameSize;
					FileNames.Add(name);
				}

				for(int i = 0 ; i < FileCount; i++)
				{
					// Each buffer is exactly the stored size, so the file contents sum to the sum
					// of FileSizes.
					byte[] data =new byte[(int)FileSizes[i]];
					Array.Copy(config,index,data,0,data.Length);
					index += data.Length;
					FileDatas.Add(data);
				}

				// Flag is set back only after a full parse, so a failed read leaves the object
				// marked as not loaded.
				Flag = "YFWEB";
				return 0;
			}

			/// <summary>
			/// Layout: "YFWEB", three zero bytes, store type, count, system, debug, four zero
			/// bytes, then root at 16 and default file at 48. With two files the sizes take bytes
			/// 64 to 71.
			/// </summary>
			public byte[] GetBuffer()
			{
				// The fixed part is 64 bytes: 16 of header, then 32 for the root and 16 for the
				// default file, each zero-padded.
				MemoryStream ms = new MemoryStream();
				byte[] buffer = null;

				ms.WriteByte((byte)'Y');
				ms.WriteByte((byte)'F');
				ms.WriteByte((byte)'W');
				ms.WriteByte((byte)'E');
				ms.WriteByte((byte)'B');
				ms.WriteByte((byte)0);
				ms.WriteByte((byte)0);
				ms.WriteByte((byte)0);

				ms.WriteByte(StoreType);
				ms.WriteByte(FileCount);
				ms.WriteByte(SystemMode);
				ms.WriteByte(DebugMode);
				ms.Write(new byte[4],0,4);

				buffer = Encoding.UTF8.GetBytes(WebRoot);
				// Returns null when the root is not 3 to 32 UTF-8 bytes; the default file must be
				// 3 to 16 bytes.
				if(buffer.Length < 3 ||buffer.Length > 32)
					return null;

				byte[] bWebRoot = new byte[32];
				Array.Copy(buffer,bWebRoot,buffer.Length);
				ms.Write(bWebRoot,0,bWebRoot.Length);

				buffer = Encoding.UTF8.GetBytes(DefaultFile);
				if(buffer.Length < 3 ||buffer.Length > 16)
					return null;

				byte[] bDefault = new byte[16];
				Array.Copy(buffer,bDefault,buffer.Length);
				ms.Write(bDefault,0,bDefault.Length);

				// Sizes, names and contents are written in three separate passes in list order,
				// which is the order FromConfig reads them back.
				for(int i = 0 ; i < FileCount; i++)
					ms.Write(BitConverter.GetBytes((int)FileSizes[i]),0,4);

				for(int i = 0 ; i < FileCount; i ++)
				{
					buffer = Encoding.UTF8.GetBytes((string)FileNames[i]);
					ms.WriteByte((byte)buffer.Length);
					ms.Write(buffer,0,buffer.Length);
				}

				for(int i = 0 ; i < FileCount; i ++)
				{
					buffer =(byte[]) FileDatas[i];
					ms.Write(buffer,0,buffer.Length);
				}
				//MemoryStream to byte[]
				return ms.ToArray();
			}

			/// <summary>
			/// Reads the whole file into memory and returns the lowercased name, which the caller
			/// shows in the list.
			/// </summary>
			public string Add(string file)
			{
				FileStream fs = new FileStream(file,FileMode.Open,FileAccess.Read);
				// The name is lowercased, like the root and default file in Config().
				string newFileName = (new FileInfo(file)).Name.ToLower();

				byte[] data = new byte[fs.Length];
				fs.Read(data,0,data.Length);
				fs.Close();

				FileSizes.Add(data.Length);
				FileNames.Add(newFileName);
				FileDatas.Add(data);

				// FileCount is a byte, so more than 255 files wraps the count back to zero while
				// the lists keep growing.
				FileCount ++;
				return newFileName;
			}

			/// <summary>
			/// The index must be a valid list position, which btnDel_Click ensures by checking
			/// SelectedIndex.
			/// </summary>
			public void Del(int index)
			{
				// The count and all three lists must shrink together, because GetBuffer indexes
				// them in parallel.
				FileCount --;
				FileSizes.RemoveAt(index);
				FileNames.RemoveAt(index);
				FileDatas.RemoveAt(index);
			}

			public void Clear()
			{
				FileCount = 0;
				FileSizes.Clear();
				FileNames.Clear();
				FileDatas.Clear();
			}
		}

		#region 界面控件
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.ConfigPanel = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.chkDebugMode = new System.Windows.Forms.CheckBox();
            this.txtDefaultFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkSystemMode = new System.Windows.Forms.CheckBox();
            this.btnDel = new System.Windows.Forms.Button();
            this.txtWebRoot = new System.Windows.Forms.TextBox();
            this.lstWebFile = new System.Windows.Forms.ListBox();
            this.chkFile = new System.Windows.Forms.CheckBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.ConfigPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ConfigPanel
            // 
            this.ConfigPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanel.Controls.Add(this.btnClear);
            this.ConfigPanel.Controls.Add(this.chkDebugMode);
            this.ConfigPanel.Controls.Add(this.txtDefaultFile);
            this.ConfigPanel.Controls.Add(this.label1);
            this.ConfigPanel.Controls.Add(this.chkSystemMode);
            this.ConfigPanel.Controls.Add(this.btnDel);
            this.ConfigPanel.Controls.Add(this.txtWebRoot);
            this.ConfigPanel.Controls.Add(this.lstWebFile);
            this.ConfigPanel.Controls.Add(this.chkFile);
            this.ConfigPanel.Controls.Add(this.btnAdd);
            this.ConfigPanel.Location = new System.Drawing.Point(12, 12);
            this.ConfigPanel.Name = "ConfigPanel";
            this.ConfigPanel.Size = new System.Drawing.Size(319, 203);
            this.ConfigPanel.TabIndex = 0;
            this.ConfigPanel.Tag = "Web配置";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(266, 93);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(45, 27);
            this.btnClear.TabIndex = 26;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // chkDebugMode
            // 
            this.chkDebugMode.AutoSize = true;
            this.chkDebugMode.Location = new System.Drawing.Point(266, 150);
            this.chkDebugMode.Name = "chkDebugMode";
            this.chkDebugMode.Size = new System.Drawing.Size(48, 16);
            this.chkDebugMode.TabIndex = 25;
            this.chkDebugMode.Text = "调试";
            this.chkDebugMode.UseVisualStyleBackColor = true;
            // 
            // txtDefaultFile
            // 
            this.txtDefaultFile.Location = new System.Drawing.Point(227, 6);
            this.txtDefaultFile.Name = "txtDefaultFile";
            this.txtDefaultFile.Size = new System.Drawing.Size(83, 21);
            this.txtDefaultFile.TabIndex = 24;
            this.txtDefaultFile.Text = "index.html";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(171, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "默认文件";
            // 
            // chkSystemMode
            // 
            this.chkSystemMode.AutoSize = true;
            this.chkSystemMode.Location = new System.Drawing.Point(266, 170);
            this.chkSystemMode.Name = "chkSystemMode";
            this.chkSystemMode.Size = new System.Drawing.Size(48, 16);
            this.chkSystemMode.TabIndex = 22;
            this.chkSystemMode.Text = "系统";
            this.chkSystemMode.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(266, 60);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(45, 27);
            this.btnDel.TabIndex = 21;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // txtWebRoot
            // 
            this.txtWebRoot.Enabled = false;
            this.txtWebRoot.Location = new System.Drawing.Point(83, 6);
            this.txtWebRoot.Name = "txtWebRoot";
            this.txtWebRoot.Size = new System.Drawing.Size(72, 21);
            this.txtWebRoot.TabIndex = 20;
            this.txtWebRoot.Text = "\\SD\\Web";
            // 
            // lstWebFile
            // 
            this.lstWebFile.FormattingEnabled = true;
            this.lstWebFile.ItemHeight = 12;
            this.lstWebFile.Location = new System.Drawing.Point(11, 31);
            this.lstWebFile.Name = "lstWebFile";
            this.lstWebFile.Size = new System.Drawing.Size(250, 160);
            this.lstWebFile.TabIndex = 19;
            // 
            // chkFile
            // 
            this.chkFile.AutoSize = true;
            this.chkFile.Location = new System.Drawing.Point(11, 9);
            this.chkFile.Name = "chkFile";
            this.chkFile.Size = new System.Drawing.Size(72, 16);
            this.chkFile.TabIndex = 18;
            this.chkFile.Text = "文件系统";
            this.chkFile.UseVisualStyleBackColor = true;
            this.chkFile.CheckedChanged += new System.EventHandler(this.ckFile_CheckedChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(266, 31);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(45, 27);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // frmConfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(346, 239);
            this.Controls.Add(this.ConfigPanel);
            this.Name = "frmConfg";
            this.Text = "Config";
            this.ConfigPanel.ResumeLayout(false);
            this.ConfigPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region Events

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "(*.*) | *.*";
			ofd.FileName = "";
			ofd.Multiselect = true;

			if(ofd.ShowDialog() == DialogResult.OK)
			{
				// Each selected file is appended to both fileData and the list in the same order,
				// so their indices match.
				for(int i = 0 ; i < ofd.FileNames.Length; i++)
				{
					string name= fileData.Add(ofd.FileNames[i]);
					lstWebFile.Items.Add(name);
				}
			}
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			if(lstWebFile.SelectedIndex > -1)
			{
				if( MessageBox.Show("要删除"+lstWebFile.SelectedItem+"文件吗?","WebServer",MessageBoxButtons.YesNo ) == DialogResult.Yes)
				{
					// The file data is removed before the list item, and both use the same
					// SelectedIndex, so the list and fileData stay aligned.
					fileData.Del(lstWebFile.SelectedIndex);
					lstWebFile.Items.RemoveAt(lstWebFile.SelectedIndex);
				}
			}
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			// An empty list skips the confirmation, and nothing changes.
			if (lstWebFile.Items.Count > 0)
			{
				if (MessageBox.Show("要删除所有文件吗?", "WebServer", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					fileData.Clear();
					lstWebFile.Items.Clear();
				}
			}
		}

		private void ckFile_CheckedChanged(object sender, System.EventArgs e)
		{
			// The designer starts txtWebRoot disabled, which matches chkFile being unchecked at
			// startup.
			txtWebRoot.Enabled = chkFile.Checked;
			// In file-system mode only the web root can be edited; the bundled-file list and its
			// buttons are disabled, but files already added are kept.
			btnAdd.Enabled = !chkFile.Checked;
			btnDel.Enabled = !chkFile.Checked;
			lstWebFile.Enabled = !chkFile.Checked;
		}
		#endregion
		#endregion

	}
}
