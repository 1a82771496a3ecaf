/*
 * Checks a NOX2 hardware key before opening the manager window: it opens the key, reads storage
 * block 0 and refuses to start unless the block begins with the expected four-byte tag. When byte
 * 4 equals 2, bytes 16 and 32 decide whether the key supports YFIOs and whether it is cancelled
 * (1), on a dated trial (2) or on a use count (3). Trial and count state is written back to block
 * 0. Every refusal after a successful Open closes the key first, and only a passing key reaches
 * Application.Run after Close.
 */
using System;
using System.Windows.Forms;
using JaldeDor.Security.LongMai;

namespace JaldeDor
{

    static class CYDEVO_AppDomain
    {
        public static string CydeVo_Title = "CydeVo・叶帆物联 - 边缘智能";
        public static string ApplicationFile = "";
        public static Boolean IsApplicationChange = false;
        public static YFIOS_Application iosApplication = new YFIOS_Application();
        /// <summary>
        /// Built by the static initializer, so the key object exists before Main runs; Main opens
        /// and closes it.
        /// </summary>
        public static NOX2 nox2 = new NOX2(1497781076, "YOUR_NOX2_PASSWORD");

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Open returns 0 on success; any other result shows the not-found message and exits
            // without calling Close.
            if (nox2.Open() == 0)
            {
                byte[] keyData = null;
                keyData = nox2.Read(0);
                if (keyData == null)
                {
                    MessageBox.Show("Key无法提取数据，程序退出!", "CydeVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    nox2.Close();
                    return;
                }
                if (keyData[0] != (byte)'Y' || keyData[1] != (byte)'F' || keyData[2] != (byte)'S' || keyData[3] != (byte)'E')
                {
                    MessageBox.Show("Key类型不对，程序退出!", "CydeVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    nox2.Close();
                    return;
                }
                if (keyData[4] == 2)    //区分产品的加密方式是否是2
                {
                    // A zero in byte 16 means the key does not enable YFIOs.
                    if (keyData[16] == 0)
                    {
                        MessageBox.Show("Key不支持YFIOs，程序退出!", "CydeVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        nox2.Close();
                        return;
                    }
                    if (keyData[32] == 1)
                    {
                        MessageBox.Show("Key已经作废，程序退出!", "CydeVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        nox2.Close();
                        return;
                    }
                    if (keyData[32] == 2)
                    {
                        DateTime trialStart;
                        // Byte 37 being zero marks a trial that has not started: the first run
                        // stamps today into bytes 37 to 39 as year minus 2000, month and day, then
                        // saves the block.
                        if (keyData[37] == 0)
                        {
                            DateTime now = DateTime.Now;
                            keyData[37] = (byte)(now.Year - 2000);
                            keyData[38] = (byte)(now.Month);
                            keyData[39] = (byte)(now.Day);

                            if (nox2.Write(0, keyData) != 0)
                            {
                                MessageBox.Show(string.Format("Write storage0 fail, error code = {0}", nox2.GetLastError()));
                                nox2.Close();
                                return;
                            }
                        }
                        trialStart = new DateTime(keyData[37] + 2000, keyData[38], keyData[39]);
                        string trialText = "软件试用日期:" + trialStart.ToString("yyyy-MM-dd") + " - ";
                        // Byte 36 holds the trial length in days, so 30 gives an end 30 days after
                        // the start; being one byte, it allows at most 255 days.
                        DateTime trialEnd = trialStart.AddDays(keyData[36]);
                        MessageBox.Show(trialText + trialEnd.ToString("yyyy-MM-dd"), "CydeVo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // A clock set before the start also counts as expired. The key is then
                        // marked cancelled (byte 32 = 1) and saved, so later runs stop at the
                        // earlier cancelled check.
                        if (DateTime.Now > trialEnd || DateTime.Now < trialStart)
                        {
                            keyData[32] = 1;
                            if (nox2.Write(0, keyData) != 0)
                            {
                                MessageBox.Show(string.Format("Write storage0 fail, error code = {0}", nox2.GetLastError()));
                                nox2.Close();
                                return;
                            }
                            MessageBox.Show("Key已经作废，程序退出!", "CydeVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            nox2.Close();
                            return;
                        }
                    }

                    if (keyData[32] == 3)
                    {
                        // Byte 34 is the allowed count and byte 35 the used count, which is
                        // increased before the comparison. With 5 allowed, the sixth run makes
                        // byte 35 equal 6, which is greater than 5, so the key is cancelled, and
                        // the message shows -1.
                        keyData[35]++;
                        MessageBox.Show("使用次数还余" + (keyData[34] - keyData[35]).ToString() + "次", "CydeVo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (keyData[35] > keyData[34])
                        {
                            keyData[32] = 1;
                        }
                        // The new count is saved on every run, including the run that cancels the
                        // key, before the exit decision.
                        if (nox2.Write(0, keyData) != 0)
                        {
                            MessageBox.Show(string.Format("Write storage0 fail, error code = {0}", nox2.GetLastError()));
                            nox2.Close();
                            return;
                        }
                        if (keyData[35] > keyData[34])
                        {
                            MessageBox.Show("Key已经作废，程序退出!", "CydeVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            nox2.Close();
                            return;
                        }
                    }
                }
                // Keys whose byte 4 is not 2 pass with only the tag check.
                nox2.Close();
            }
            else
            {
                MessageBox.Show("Key没有找到，程序退出!", "CydeVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(new frmManager());
        }
    }
}
