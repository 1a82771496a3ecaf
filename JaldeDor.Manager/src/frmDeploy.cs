using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;

namespace JaldeDor
{
    /// <summary>
    /// 部署窗口: builds the application image with YFIOS_Application.CreatePEX and downloads it, or
    /// a given .pex/.pes file, or a packed firmware, to the device at YFIOS_Application.g_ApplicationAddr.
    /// The work starts when the window is shown; Deploy() is the same work without the window.
    /// </summary>
    public class frmDeploy : Form
    {
        /// <summary>Flag between the image and the embedded project: "YFIOsios", then its length (UInt32) and the .ios bytes.</summary>
        public static readonly byte[] IosFlag = Encoding.ASCII.GetBytes("YFIOsios");

        MFDevice m_device;
        bool m_embed;
        bool m_compile;
        string m_file;
        string[] m_peFiles;
        string m_dir;

        /// <summary>File name of the firmware pack written into the firmware folder.</summary>
        public string PackFileName { get; set; }

        /// <summary>The image or file last downloaded (or built).</summary>
        public string ImageFile { get { return m_file; } }

        private ListBox lstInfo;
        private ProgressBar pbDeploy;
        private Button btnClose;

        /// <summary>Builds the project image and downloads it.</summary>
        public frmDeploy(MFDevice dev, bool embedIos) : this(dev, false, embedIos) { }

        /// <summary>Builds the project image; with compile true it is only written to the .pex beside the .ios.</summary>
        public frmDeploy(MFDevice dev, bool compile, bool embedIos)
        {
            InitializeComponent();
            m_device = dev;
            m_compile = compile;
            m_embed = embedIos;
        }

        /// <summary>Downloads a ready .pex or .pes file.</summary>
        public frmDeploy(MFDevice dev, string file, bool embedIos, bool compile)
        {
            InitializeComponent();
            m_device = dev;
            m_file = file;
            m_embed = embedIos;
            m_compile = compile;
        }

        /// <summary>Packs the firmware's .pe files into dir\PackFileName and downloads the pack.</summary>
        public frmDeploy(MFDevice dev, string[] peFiles, string dir)
        {
            InitializeComponent();
            m_device = dev;
            m_peFiles = peFiles;
            m_dir = dir;
            PackFileName = "YFIOs.pes";
        }

        private void InitializeComponent()
        {
            this.lstInfo = new ListBox();
            this.pbDeploy = new ProgressBar();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lstInfo.Dock = DockStyle.Top;
            this.lstInfo.Size = new System.Drawing.Size(480, 280);
            this.lstInfo.HorizontalScrollbar = true;
            this.pbDeploy.Location = new System.Drawing.Point(8, 290);
            this.pbDeploy.Size = new System.Drawing.Size(380, 22);
            this.btnClose.Location = new System.Drawing.Point(396, 289);
            this.btnClose.Size = new System.Drawing.Size(76, 24);
            this.btnClose.Text = "关闭";
            this.btnClose.Enabled = false;
            this.btnClose.DialogResult = DialogResult.OK;
            this.ClientSize = new System.Drawing.Size(480, 320);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pbDeploy);
            this.Controls.Add(this.lstInfo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = this.btnClose;
            this.Text = "部署";
            this.Shown += new EventHandler(frmDeploy_Shown);
            this.ResumeLayout(false);
        }

        private void frmDeploy_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            Deploy();
            btnClose.Enabled = true;
        }

        private void Info(string text)
        {
            lstInfo.Items.Add(text);
            lstInfo.TopIndex = lstInfo.Items.Count - 1;
            Application.DoEvents();
        }

        /// <summary>Does the work the form was made for; false after any failure, which is listed.</summary>
        public bool Deploy()
        {
            try
            {
                byte[] image;
                if (m_peFiles != null)
                {
                    // 固件打包: each .pe on a 4-byte boundary, as the deployment area holds them.
                    MemoryStream ms = new MemoryStream();
                    foreach (string pe in m_peFiles)
                    {
                        Info(">>> 添加固件文件:" + pe);
                        byte[] data = File.ReadAllBytes(pe);
                        ms.Write(data, 0, data.Length);
                        ms.Write(new byte[3], 0, (4 - data.Length % 4) % 4);
                    }
                    image = ms.ToArray();
                    m_file = m_dir + "\\" + PackFileName;
                    File.WriteAllBytes(m_file, image);
                }
                else if (m_file != null)
                {
                    image = File.ReadAllBytes(m_file);
                }
                else
                {
                    m_file = Path.ChangeExtension(CYDEVO_AppDomain.ApplicationFile, ".pex");
                    Info(">>> 编译应用:" + m_file);
                    if (!CYDEVO_AppDomain.iosApplication.CreatePEX(m_file, lstInfo))
                    {
                        Info(">>> 编译失败!");
                        return false;
                    }
                    if (m_embed)
                    {
                        Info(">>> 嵌入项目文件:" + CYDEVO_AppDomain.ApplicationFile);
                        byte[] ios = File.ReadAllBytes(CYDEVO_AppDomain.ApplicationFile);
                        using (FileStream fs = new FileStream(m_file, FileMode.Append))
                        {
                            fs.Write(IosFlag, 0, IosFlag.Length);
                            fs.Write(BitConverter.GetBytes((uint)ios.Length), 0, 4);
                            fs.Write(ios, 0, ios.Length);
                        }
                    }
                    image = File.ReadAllBytes(m_file);
                }
                Info(">>> 文件大小:" + image.Length.ToString() + " 字节");
                if (m_compile || m_device == null)
                {
                    Info(">>> 编译完毕");
                    return true;
                }
                return Download(image);
            }
            catch (Exception ex)
            {
                Info(">>> [ERR]" + ex.Message);
                return false;
            }
        }

        /// <summary>Erases from the address to the end of its flash sector, writes the image in 1 KB blocks and reads it back.</summary>
        private bool Download(byte[] image)
        {
            uint addr = YFIOS_Application.g_ApplicationAddr;
            uint room = 0;
            Microsoft.SPOT.Debugger.WireProtocol.Commands.Monitor_FlashSectorMap.Reply map = m_device.DbgEngine.GetFlashSectorMap();
            if (map != null)
            {
                foreach (Microsoft.SPOT.Debugger.WireProtocol.Commands.Monitor_FlashSectorMap.FlashSectorData s in map.m_map)
                {
                    if (addr >= s.m_address && addr < s.m_address + s.m_size)
                        room = s.m_address + s.m_size - addr;
                }
            }
            if (room < image.Length)
            {
                Info(">>> [ERR]存储区空间不足(" + room.ToString() + " 字节)");
                return false;
            }
            Info(">>> 擦除存储区 0x" + addr.ToString("X8"));
            if (!m_device.DbgEngine.EraseMemory(addr, room))
            {
                Info(">>> [ERR]擦除失败!");
                return false;
            }
            Info(">>> 下载到 0x" + addr.ToString("X8"));
            pbDeploy.Maximum = image.Length;
            for (int pos = 0; pos < image.Length; pos += 1024)
            {
                int len = Math.Min(1024, image.Length - pos);
                if (!m_device.DbgEngine.WriteMemory(addr + (uint)pos, image, pos, len))
                {
                    Info(">>> [ERR]写入失败 0x" + (addr + pos).ToString("X8"));
                    return false;
                }
                pbDeploy.Value = pos + len;
                Application.DoEvents();
            }
            byte[] check;
            if (!m_device.DbgEngine.ReadMemory(addr, (uint)image.Length, out check))
            {
                Info(">>> [ERR]校验读取失败!");
                return false;
            }
            for (int i = 0; i < image.Length; i++)
            {
                if (check[i] != image[i])
                {
                    Info(">>> [ERR]校验失败 0x" + (addr + i).ToString("X8"));
                    return false;
                }
            }
            Info(">>> 部署完毕");
            return true;
        }
    }
}
