/*
 * Drives the script editor form and the Modbus and meter driver wizard forms through xUnit facts,
 * calling their private handlers and reading their private fields by reflection instead of through
 * the UI. A WinForms timer answers each modal window a handler opens while that handler blocks, so
 * each fact lists its dialog results in the order the windows appear. Outputs are checked as files
 * in a fresh temp folder. The compiled strategy or driver is also loaded from the Build folder
 * under the output directory and run against a runtime whose link replies like a Modbus slave or a
 * water meter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JaldeDor.DeviceRuntime;
using JaldeDor.Protocol;
using JaldeDor.Tests.Device;
using Xunit;

namespace JaldeDor.Tests.RenraVik
{
    using Dev = JaldeDor.Device;
    using MI = JaldeDor.ModbusItems;

    /// <summary>
    /// RenraVik (013): the script editor and the two driver wizards, run from this output folder
    /// (CSharpConfig.xml, Build\, Template\ and Driver_Library\ are copied here). Modal windows the
    /// code opens are answered by the test in order (OK presses the dialog's accept button).
    /// </summary>
    public class RenraVikTests
    {
        /// <summary>
        /// Reaches both public and private instance members, which the helpers need because the
        /// forms' handlers and state are private.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Get, Set and Call look a member up by name on the object's runtime type; an unknown name
        /// makes the lookup return null, so the call throws instead of passing silently.
        /// </summary>
        static object Get(object o, string name) { return o.GetType().GetField(name, All).GetValue(o); }
        static void Set(object o, string name, object v) { o.GetType().GetField(name, All).SetValue(o, v); }
        static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, All).Invoke(o, args); }
        /// <summary>
        /// Calls a handler the way its event would, with a null sender and empty event args.
        /// </summary>
        static void Click(object o, string name) { Call(o, name, null, EventArgs.Empty); }

        static string TempDir()
        {
            // A GUID-named folder per call keeps facts and runs from seeing each other's files;
            // nothing here removes it afterwards.
            string d = Path.Combine(Path.GetTempPath(), "renravik-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>Runs act, answering each modal window it opens with the next result; returns their captions.</summary>
        static List<string> Answer(Action act, params DialogResult[] results)
        {
            // Captions in the order the windows were met; its count is also the index of the next
            // result to give.
            List<string> seen = new List<string>();
            // A WinForms timer ticks on the UI thread, and a modal window runs its own message
            // loop, so ticks keep firing while act is blocked inside ShowDialog.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // Results past the end of the list default to Cancel, so an extra, unexpected
                    // window closes without accepting anything.
                    DialogResult r = seen.Count < results.Length ? results[seen.Count] : DialogResult.Cancel;
                    seen.Add(f.Text);
                    // OK goes through the accept button so the form's own OK handling runs before
                    // it closes; any other result just sets DialogResult, which ends the modal
                    // loop.
                    if (r == DialogResult.OK && f.AcceptButton != null)
                        f.AcceptButton.PerformClick();
                    else
                        f.DialogResult = r;
                }
            };
            t.Start();
            // Disposing in finally stops the timer even when act throws, so it cannot answer
            // windows in later facts.
            try { act(); }
            finally { t.Dispose(); }
            return seen;
        }

        /// <summary>
        /// Types text on a new line at the end with the keys as Mono hands them on (KeyValue with the modifier
        /// bits): PreviewKeyDown and KeyDown of each key, then its character.
        /// </summary>
        public static void TypeOnNewLine(ICSharpCode.TextEditor.TextArea area, string text)
        {
            // Moves the caret to the document end so the new line and every typed key land after
            // the existing text.
            area.Caret.Position = area.Document.OffsetToPosition(area.Document.TextLength);
            area.InsertString("\r\n");
            foreach (char c in text)
            {
                // Shifted digits map by position: ')' is index 0 and gives D0 with Shift, '(' is
                // index 9 and gives D9 with Shift.
                int digit = ")!@#$%^&*(".IndexOf(c);      // a shifted digit key
                // Other characters use their upper-case code as the key value, with Shift added
                // for capitals: 'T' becomes Keys.T with Shift, 'h' becomes Keys.H, and a space
                // stays 32, which is Keys.Space.
                Keys key = digit >= 0 ? (Keys.D0 + digit) | Keys.Shift : (Keys)char.ToUpper(c) | (char.IsUpper(c) ? Keys.Shift : Keys.None);
                Press(area, key);
                // The character is inserted directly because the key events only run the editor's
                // key handling and insert nothing themselves.
                area.InsertString(c.ToString());
            }
        }

        /// <summary>PreviewKeyDown and KeyDown of one key; what the key inserts is the caller's.</summary>
        static void Press(ICSharpCode.TextEditor.TextArea area, Keys key)
        {
            // Both handlers are protected members of Control, which is why they are invoked
            // reflectively on the TextArea.
            typeof(Control).GetMethod("OnPreviewKeyDown", All).Invoke(area, new object[] { new PreviewKeyDownEventArgs(key) });
            typeof(Control).GetMethod("OnKeyDown", All).Invoke(area, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>Presses Enter at the end of the text: its PreviewKeyDown, then the KeyDown that inserts nothing more.</summary>
        public static void PressEnterAtEnd(ICSharpCode.TextEditor.TextArea area)
        {
            area.Caret.Position = area.Document.OffsetToPosition(area.Document.TextLength);
            Press(area, Keys.Enter);
        }

        /// <summary>Runs act with file moved aside (a missing compile reference), then puts it back.</summary>
        public static void WithoutFile(string file, Action act)
        {
            // Renaming instead of deleting, and restoring in finally, keeps the shared Build
            // folder intact for later facts even when act throws.
            File.Move(file, file + ".off");
            try { act(); }
            finally { File.Move(file + ".off", file); }
        }

        static IStrategy LoadStrategy(string dll)
        {
            // Loading from the bytes leaves the file unlocked so later builds can overwrite it,
            // and each call gets a fresh assembly holding the current build.
            Assembly a = Assembly.Load(File.ReadAllBytes(dll));
            // Creates the first type implementing IStrategy through its parameterless constructor.
            return (IStrategy)Activator.CreateInstance(a.GetTypes().First(t => typeof(IStrategy).IsAssignableFrom(t)));
        }

        /// <summary>
        /// Saving clears the unsaved flag, New then empties the editor without asking, reloading
        /// brings the saved text back, and undo and Enter work on that text.
        /// </summary>
        [Fact]
        public void R1_ScriptSavedNewAndReopened()
        {
            // The file exists but is empty before the form uses it.
            string file = Path.Combine(TempDir(), "Pump.ioss");
            File.WriteAllText(file, "");
            using (frmRenraVik frm = new frmRenraVik())
            {
                frm.txtCode.FileName = file;
                frm.txtCode.ActiveTextAreaControl.TextArea.InsertString("int a = 1;\r\nop.IOWrite(\"H\", a);");
                // Inserting text marks the editor as having unsaved edits.
                Assert.True((bool)Get(frm, "bSaveFlag"));
                Click(frm, "toolProjectSave_Click");
                // Saving to the FileName already set needs no dialog, since none is answered here,
                // and clears the flag.
                Assert.False((bool)Get(frm, "bSaveFlag"));

                // With no unsaved edits left, New asks nothing.
                Click(frm, "toolNew_Click");
                Assert.Equal("", frm.txtCode.Text);
                frm.txtCode.LoadFile(file);
                Assert.Equal("int a = 1;\r\nop.IOWrite(\"H\", a);", frm.txtCode.Text);

                // Undo through the edit command takes back the last edit.
                frm.txtCode.ActiveTextAreaControl.TextArea.InsertString("x");
                Click(frm, "toolProjectResume_Click");
                Assert.Equal("int a = 1;\r\nop.IOWrite(\"H\", a);", frm.txtCode.Text);

                // Enter after an indented line that starts with '}' takes one indent off that line.
                frm.txtCode.Text = "do {\r\n    } while (a < 3);";
                // Trace: the last line "    } while (a < 3);" loses its four-space indent, and
                // Enter adds an empty line after it.
                PressEnterAtEnd(frm.txtCode.ActiveTextAreaControl.TextArea);
                Assert.Equal("do {\r\n} while (a < 3);\r\n", frm.txtCode.Text);
            }
        }

        /// <summary>
        /// Answering Yes to the save prompt and then cancelling the save dialog must keep both the
        /// text and the unsaved flag.
        /// </summary>
        [Fact]
        public void R1_CancelledSaveDialogKeepsTheEdits()
        {
            using (frmRenraVik frm = new frmRenraVik())
            {
                frm.txtCode.ActiveTextAreaControl.TextArea.InsertString("int a = 1;");
                // New: "save?" Yes, then the save dialog is cancelled: nothing is discarded.
                List<string> seen = Answer(() => Click(frm, "toolNew_Click"), DialogResult.Yes, DialogResult.Cancel);
                // Exactly the prompt and the save dialog appear; a third window would mean New
                // went on.
                Assert.Equal(2, seen.Count);
                Assert.Equal("int a = 1;", frm.txtCode.Text);
                Assert.True((bool)Get(frm, "bSaveFlag"));
                // A cancelled Save As likewise leaves the edits marked unsaved.
                Answer(() => Click(frm, "MenuSaveFileAs_Click"), DialogResult.Cancel);
                Assert.True((bool)Get(frm, "bSaveFlag"));
            }
        }

        [Fact]
        public void R2_CommandTreeAndCompletionFromShippedConfig()
        {
            // The form reads this same CSharpConfig.xml from the output folder, so the tree can be
            // compared with it item by item.
            CSharpConfig cfg = CSharpConfig.XMLDeserialize(Path.Combine(Application.StartupPath, "CSharpConfig.xml"));
            Assert.NotNull(cfg);
            using (frmRenraVik frm = new frmRenraVik())
            {
                TreeView tv = (TreeView)Get(frm, "tvCommand");
                TreeNode root = tv.Nodes[0];
                // The root's children follow the config's items by name and in order.
                Assert.Equal(cfg.Item.Select(i => i.Name), root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                TreeNode node = root.Nodes[0].Nodes[0];
                CSharpCommand cmd = cfg.Item[0].Commands[0];
                Assert.Equal(cmd.Name, node.Text);
                Assert.NotEqual("", cmd.Command);

                // Double-click inserts the command's text.
                Call(frm, "tvCommand_NodeMouseDoubleClick", tv, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
                Assert.Equal(cmd.Command, frm.txtCode.Text);

                // Completion: class names and plain commands at a word start, members only after a dot.
                List<string> keys = ((frmOnlineKey)Get(frm, "OnlineKey")).lstKey.Items.Cast<string>().ToList();
                Assert.Contains("op", keys);
                Assert.Contains("if", keys);
                Assert.DoesNotContain("IORead", keys);
                // Members of op come from GetObjectInfo, not from the top-level list.
                Assert.Contains("IORead", (string[])Call(frm, "GetObjectInfo", "op"));

                // "(" after "if " leaves the list closed; "Thr" typed on a new line opens it on Thread.
                frm.Show();
                TypeOnNewLine(frm.txtCode.ActiveTextAreaControl.TextArea, "if (");
                Assert.False(((frmOnlineKey)Get(frm, "OnlineKey")).Visible);
                TypeOnNewLine(frm.txtCode.ActiveTextAreaControl.TextArea, "Thr");
                Assert.True(((frmOnlineKey)Get(frm, "OnlineKey")).Visible);
                // Thread is the entry selected for the typed prefix.
                Assert.Equal("Thread", ((frmOnlineKey)Get(frm, "OnlineKey")).lstKey.Text);
            }
        }

        [Fact]
        public void R3_ScriptBuildsToPe_BrokenScriptReportsItsLine()
        {
            string dir = TempDir();
            string file = Path.Combine(dir, "Pump.ioss");
            using (frmRenraVik frm = new frmRenraVik())
            {
                // Build writes its messages here; the text is also the assertion message, so a
                // failure shows the compiler output.
                TextBox output = (TextBox)Get(frm, "txtOutput");
                // '#' header lines are members of the strategy class, the rest is OnRun.
                // The unused local only warns: a warning still builds the .pe.
                frm.txtCode.Text = "# int count;\r\ncount++;\r\nop.IOWrite(\"H\", op.IOReadInt(\"H\") + count);\r\nint w = 0;";
                // The .pe is expected beside the saved file, in the temp folder.
                frm.txtCode.SaveFile(file);
                Call(frm, "Build", "Pump");
                Assert.True(File.Exists(Path.Combine(dir, "Pump.pe")), output.Text);
                Assert.Contains("编译完毕", output.Text);

                // The built class is the script's IStrategy: OnRun is the script.
                Runtime rt = new Runtime { Out = new StringWriter() };
                rt.AddIO("H", "I", "41", "RW");
                // The compiled class lands in a fixed dll in the Build folder, not in the temp
                // folder.
                IStrategy s = LoadStrategy(Path.Combine(Application.StartupPath, "Build", "YFUserStrategy.dll"));
                Assert.Equal("Pump", s.GetStrategyInfo().Name);
                s.OnRun(rt, new StrategyMode(), null);
                Assert.Equal("42", rt.IORead("H"));

                // Deleting the old .pe first means its absence after the failed build shows that
                // nothing was written.
                File.Delete(Path.Combine(dir, "Pump.pe"));
                frm.txtCode.Text = "# int count;\r\nop.IOWrite(\"H\", 1);\r\nint b = ;";
                Call(frm, "Build", "Pump");
                Assert.Contains("行号3", output.Text);
                Assert.Contains("error", output.Text);
                Assert.Equal(2, frm.txtCode.Document.CustomLineManager.CustomLines.Single().StartLineNr);
                Assert.False(File.Exists(Path.Combine(dir, "Pump.pe")));

                // A message without a line (a missing reference) is shown and counted as an error.
                frm.txtCode.Text = "op.IOWrite(\"H\", 1);";
                // Without this reference the compiler fails with CS0006, metadata file not found,
                // which carries no source line.
                WithoutFile(Path.Combine(Application.StartupPath, "Build", "JaldeDor.Utility.dll"), () => Call(frm, "Build", "Pump"));
                Assert.Contains("CS0006", output.Text);
                Assert.Contains("error: 1", output.Text);
                Assert.False(File.Exists(Path.Combine(dir, "Pump.pe")));
            }
        }

        static MI.ItemConfig Point(string id, int addr, MI.ModbusType type, int byteOrder, string code = "")
        {
            // Every point lies in area V at addr with the given type, byte order and optional
            // value expression; ValueID is the id and ValueName adds a suffix to it.
            return new MI.ItemConfig(addr, MI.ModbusArea.V, type, "", byteOrder, 1, code) { ValueID = id, ValueName = id + "值" };
        }

        [Fact]
        public void R4_ModbusPointTableExportedAndCompiledToDriver()
        {
            string dir = TempDir();
            using (frmModbusDriver frm = new frmModbusDriver())
            {
                frm.Show();
                ((TextBox)Get(frm, "txtDriverName")).Text = "PumpMeter";
                // Register decoding per data type and byte order (registers in Reply below).
                MI.ItemConfig[] points = {
                    Point("A", 0, MI.ModbusType.Int16, 1),      // "21": as read
                    Point("B", 1, MI.ModbusType.Int16, 0),      // "12": bytes swapped
                    Point("C", 2, MI.ModbusType.UInt16, 1),
                    Point("D0", 3, MI.ModbusType.Int32, 0),     // 1234
                    Point("D1", 3, MI.ModbusType.Int32, 1),     // 2143
                    Point("D2", 3, MI.ModbusType.Int32, 2),     // 3412
                    Point("D3", 3, MI.ModbusType.Int32, 3),     // 4321
                    Point("F", 5, MI.ModbusType.Float, 1),
                    Point("G", 7, MI.ModbusType.Int16, 1, "$Value/10.0"),
                };
                foreach (MI.ItemConfig p in points)
                    Call(frm, "AddItem", p, true);
                // "T": the expression run with $Value = 1.
                Assert.Equal(0.1, Call(frm, "RunCode", "$Value/10.0", "1", false));
                // Sends the export to the temp folder instead of the form's default location.
                Set(frm, "DefaultDir", dir);

                // Export opens two windows, and both are accepted.
                Answer(() => Click(frm, "btnOK_Click"), DialogResult.OK, DialogResult.OK);
                Assert.True(File.Exists(Path.Combine(dir, "PumpMeter", "PumpMeter.sln")));
                // Nine points are indexed 0 to 8, so the generated code reaches a case for the
                // ninth.
                Assert.Contains("case 8:", File.ReadAllText(Path.Combine(dir, "PumpMeter", "PumpMeter", "Driver.cs")));
                Assert.True(File.Exists(Path.Combine(dir, "PumpMeter", "PumpMeter_Interface", "PumpMeter_Interface.csproj")));
                // Export also copies the protocol library into Driver_Library beside the project.
                Assert.True(File.Exists(Path.Combine(dir, "Driver_Library", "JaldeDor.Protocol.ModbusRTU.dll")));

                // The captions are joined into the failure message to show which windows the
                // compile raised.
                List<string> seen = Answer(() => Click(frm, "btnCompile_Click"), DialogResult.OK, DialogResult.OK);
                Assert.True(File.Exists(Path.Combine(dir, "PumpMeter.pe")), string.Join("|", seen));
                IDriver info = YFIOS_Application.GetDriverAssembly(Path.Combine(dir, "PumpMeter.dll"));
                // ItemValue[0] lists the point ids and ItemValue[1] their kinds: the Float point
                // is F, and every integer type is I.
                Assert.Equal("A|B|C|D0|D1|D2|D3|F|G", info.GetDriverInfo().ItemValue[0]);
                Assert.Equal("I|I|I|I|I|I|I|F|I", info.GetDriverInfo().ItemValue[1]);

                // The compiled driver on a simulated slave.
                LinkedRuntime rt = new LinkedRuntime { Out = new StringWriter() };
                // Trace: A reads 0xFF38 signed, -200; B swaps bytes to 0x1234, 4660; C reads
                // 0xFFFF unsigned, 65535; D0 to D3 combine 0x1234 and 0x5678 as 0x34127856,
                // 0x12345678, 0x56781234 and 0x78563412; F joins 0x3FC0 and 0x0000 into 1.5; G is
                // 123/10.0, which is 12.3.
                ushort[] regs = { 0xFF38, 0x3412, 0xFFFF, 0x1234, 0x5678, 0x3FC0, 0x0000, 123 };
                // Every request gets all eight registers back as a function 3 answer that echoes
                // the slave address, with byte count 16 and each register high byte first.
                rt.Link.Reply = req =>
                {
                    byte[] pdu = new byte[3 + regs.Length * 2];
                    pdu[0] = req[0]; pdu[1] = 3; pdu[2] = (byte)(regs.Length * 2);
                    for (int i = 0; i < regs.Length; i++) { pdu[3 + 2 * i] = (byte)(regs[i] >> 8); pdu[4 + 2 * i] = (byte)regs[i]; }
                    return DeviceTests.Rtu(pdu);
                };
                Dev dv = new Dev { Name = "M", DeviceAddr = 1, IOItems = new ArrayList() };
                for (int i = 0; i < points.Length; i++)
                {
                    IOItem it = new IOItem { Name = points[i].ValueID };
                    // Param[0] carries each point's position in the table, 0 to 8.
                    it.Param[0] = i;
                    dv.IOItems.Add(it);
                    rt.AddIO(it.Name, "I", "", "R");
                }
                // The compile also leaves PumpMeter.dll in the Build folder; loading it from bytes
                // keeps it unlocked.
                Assembly drv = Assembly.Load(File.ReadAllBytes(Path.Combine(Application.StartupPath, "Build", "PumpMeter.dll")));
                IDriver d = (IDriver)Activator.CreateInstance(drv.GetTypes().First(t => typeof(IDriver).IsAssignableFrom(t)));
                d.OnLoad(dv, rt, null);
                Assert.Equal(0, d.OnRun(dv, rt, null));
                // One read covers the whole table: slave 1, function 3, start 0, count 8 registers
                // (addresses 0 to 7).
                Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 8 }, rt.Link.Sent[0].Take(6).ToArray());
                Assert.Equal(new[] { "-200", "4660", "65535", "873625686", "305419896", "1450709556", "2018915346", "1.5", "12.3" },
                    points.Select(p => rt.IORead(p.ValueID)).ToArray());
            }
        }

        /// <summary>
        /// Points at registers 0 and 200 are more than 120 registers apart, so export stops after
        /// the folder choice.
        /// </summary>
        [Fact]
        public void R4_ExportRefusesPointsSpreadOverMoreThan120Registers()
        {
            string dir = TempDir();
            using (frmModbusDriver frm = new frmModbusDriver())
            {
                frm.Show();
                ((TextBox)Get(frm, "txtDriverName")).Text = "Spread";
                Call(frm, "AddItem", Point("A", 0, MI.ModbusType.Int16, 1), true);
                Call(frm, "AddItem", Point("B", 200, MI.ModbusType.Int16, 1), true);
                Set(frm, "DefaultDir", dir);
                // The folder, then the refusal; no empty Driver.cs and no "done".
                Assert.Equal(2, Answer(() => Click(frm, "btnOK_Click"), DialogResult.OK, DialogResult.OK).Count);
                Assert.False(File.Exists(Path.Combine(dir, "Spread", "Spread", "Driver.cs")));
            }
        }

        /// <summary>
        /// Cancelling the save writes nothing, an accepted save round-trips the table, and a
        /// truncated file loads as null.
        /// </summary>
        [Fact]
        public void R4_PointTableFile_CancelledSaveWritesNothing_BadFileLoadsAsNull()
        {
            string dir = TempDir();
            string file = Path.Combine(dir, "points.xml");
            using (frmModbusDriver frm = new frmModbusDriver())
            {
                frm.Show();
                ((TextBox)Get(frm, "txtDriverName")).Text = "PumpMeter";
                Call(frm, "AddItem", Point("A", 0, MI.ModbusType.Float, 3), true);
                // The target path is preset so an accepted save dialog writes there.
                Set(frm, "MrcFileName", file);
                Answer(() => Click(frm, "btnSave_Click"), DialogResult.Cancel);
                Assert.False(File.Exists(file));

                Answer(() => Click(frm, "btnSave_Click"), DialogResult.OK);
                MI loaded = MI.LoadFromXml(file);
                Assert.Equal("PumpMeter", loaded.DriverName);
                // The test never sets the port, so this is the form's default setting.
                Assert.Equal("9600,n,8,1", loaded.PortConfig);
                Assert.Equal(new[] { "A" }, loaded.Item.Select(i => i.ValueID));
            }
            // The form is already disposed; the file is overwritten with truncated XML.
            File.WriteAllText(file, "<ModbusItems><Item>");
            Assert.Null(MI.LoadFromXml(file));
        }

        /// <summary>
        /// The meter wizard with valve control exports a project, compiles it to a driver, and that
        /// driver is run against a simulated meter.
        /// </summary>
        [Fact]
        public void R5_MeterWizardExportedAndCompiledToDriver()
        {
            string dir = TempDir();
            using (frmSR188Driver frm = new frmSR188Driver())
            {
                frm.Show();
                ((TextBox)Get(frm, "txtDriverName")).Text = "WaterMeter";
                ((CheckBox)Get(frm, "chkValveControl")).Checked = true;
                Set(frm, "DefaultDir", dir);

                Answer(() => Click(frm, "btnOK_Click"), DialogResult.OK, DialogResult.OK);
                Assert.True(File.Exists(Path.Combine(dir, "WaterMeter", "WaterMeter", "WaterMeter.csproj")));
                Assert.Contains("sr118.Control", File.ReadAllText(Path.Combine(dir, "WaterMeter", "WaterMeter", "Driver.cs")));

                List<string> seen = Answer(() => Click(frm, "btnCompile_Click"), DialogResult.OK, DialogResult.OK);
                Assert.True(File.Exists(Path.Combine(dir, "WaterMeter.pe")), string.Join("|", seen));
                DriverInfo info = YFIOS_Application.GetDriverAssembly(Path.Combine(dir, "WaterMeter.dll")).GetDriverInfo();
                Assert.Equal("Flow|Ctl|State", info.ItemValue[0]);
                Assert.Equal("F|I|I", info.ItemValue[1]);
                Assert.Equal("2400,e,8,1", info.PortConfigValue);
            }

            // The compiled driver on a simulated water meter: reads the flow (BCD, 2 decimals) and
            // the valve state, and closes the valve when Ctl is written 0.
            LinkedRuntime rt = new LinkedRuntime { Out = new StringWriter() };
            // req[9] is the control byte: 0x01 gets a read answer, any other value gets a short
            // control answer, and both echo the serial byte req[13].
            rt.Link.Reply = req =>
            {
                // The read answer holds the flow in BCD, low byte first: 0x50 0x23 0x01 0x00 reads
                // 000123.50, which is 123.5.
                byte[] data = req[9] == 0x01
                    ? new byte[] { 0x1F, 0x90, req[13], 0x50, 0x23, 0x01, 0x00, 0x2C, 0, 0, 0, 0, 0x2C, 0, 0, 0, 0, 0, 0, 0, 0x01, 0x00 }
                    : new byte[] { 0x17, 0xA0, req[13] };
                // The reply copies the first nine request bytes, sets the 0x80 bit in the control
                // byte, then adds the length, data, checksum and 0x16: 13 bytes plus the data.
                byte[] f = new byte[13 + data.Length];
                Array.Copy(req, f, 9);
                f[9] = (byte)(req[9] | 0x80);
                f[10] = (byte)data.Length;
                data.CopyTo(f, 11);
                // The checksum is the sum of every byte before it, cut to its low 8 bits by the
                // cast.
                f[11 + data.Length] = (byte)f.Take(11 + data.Length).Sum(b => b);
                f[12 + data.Length] = 0x16;
                return f;
            };
            Dev dv = new Dev { Name = "W", IOItems = new ArrayList() };
            string[] names = { "Flow", "Ctl", "State" };
            for (int i = 0; i < names.Length; i++)
            {
                IOItem it = new IOItem { Name = names[i] };
                it.Param[0] = i;
                dv.IOItems.Add(it);
                // Ctl starts at "0" and is writable, so the first run also sends a control frame.
                rt.AddIO(names[i], "F", names[i] == "Ctl" ? "0" : "", names[i] == "Ctl" ? "W" : "R");
            }
            // The meter compile writes Build\Driver.dll, not a file named after the driver.
            Assembly drv = Assembly.Load(File.ReadAllBytes(Path.Combine(Application.StartupPath, "Build", "Driver.dll")));
            IDriver d = (IDriver)Activator.CreateInstance(drv.GetTypes().First(t => typeof(IDriver).IsAssignableFrom(t)));
            d.OnLoad(dv, rt, null);
            Assert.Equal(0, d.OnRun(dv, rt, null));
            Assert.Equal(new[] { "123.5", "1" }, new[] { rt.IORead("Flow"), rt.IORead("State") });
            // First frame: start byte 0x68, type 0x10, seven 0xAA address bytes, control 0x01,
            // length 3, data id 0x1F 0x90 and serial 0.
            Assert.Equal(new byte[] { 0x68, 0x10, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0x01, 3, 0x1F, 0x90, 0 }, rt.Link.Sent[0].Take(14).ToArray());
            // Second frame from offset 9: control 0x04, length 4, id 0x17 0xA0, serial now 1, then
            // the value byte.
            Assert.Equal(new byte[] { 0x04, 4, 0x17, 0xA0, 1, 0x99 }, rt.Link.Sent[1].Skip(9).Take(6).ToArray());
        }

        /// <summary>
        /// The chosen meter type round-trips through the saved file, and a cancelled load leaves
        /// both the list view and the item model unchanged.
        /// </summary>
        [Fact]
        public void R5_MeterTypeSaved_CancelledLoadKeepsTheList()
        {
            string file = Path.Combine(TempDir(), "meter.xml");
            using (frmSR188Driver frm = new frmSR188Driver())
            {
                frm.Show();
                ((ComboBox)Get(frm, "cmbMeterType")).SelectedIndex = 1;
                Set(frm, "MrcFileName", file);
                Answer(() => Click(frm, "btnSave_Click"), DialogResult.OK);
                // Index 1 comes back from the file.
                Assert.Equal(1, SR188Items.LoadFromXml(file).MeterType);

                // Cancelling the open dialog keeps the one existing item.
                Answer(() => Click(frm, "btnLoad_Click"), DialogResult.Cancel);
                Assert.Equal(1, ((ListView)Get(frm, "lvItem")).Items.Count);
                Assert.Single(((SR188Items)Get(frm, "MdsItems")).Item);
            }
        }
    }
}
