/*
 * Edits a list of Modbus register items and turns it into a C# driver, either as exported projects
 * or as compiled output. Each item is kept twice, as a row of lvItem and as an entry of
 * MdsItems.Item, and add, edit, delete and move all change both at the same index. Header and
 * serial-port settings live only in the controls until UpdateModbusItems copies them into
 * MdsItems, which save, export and compile call before using them. Export fills text templates
 * through GetDriverData and GetDriverInterfaceData and writes a solution folder. Compile writes
 * the same generated text into the Build folder, runs csc on the interface and driver sources,
 * converts the driver DLL with MetaDataProcessor, and copies the interface DLL and .pe file to a
 * chosen folder. User expressions are checked by compiling them in memory with $Value replaced by
 * a number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;

namespace JaldeDor
{
    /// <summary>
    /// Holds one driver configuration at a time in MdsItems, and the button handlers reach its
    /// items through the list view's row indexes.
    /// </summary>
    public class frmModbusDriver : Form
    {
        /// <summary>
        /// Never assigned in the shown code, so Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Columns are added as name, identifier, address, type, byte order and expression, so
        /// SubItems[1] to SubItems[5] in btnEdit_Click follow that order and not the columnHeader
        /// numbering.
        /// </summary>
        private ListView lvItem;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Label label3;
        private TextBox txtValueName;
        private TextBox txtValueID;
        private Label label2;
        private Label label4;
        /// <summary>
        /// Its SelectedIndex is cast directly to ModbusItems.ModbusType and back, so the item order
        /// set in InitializeComponent must stay in step with that enum.
        /// </summary>
        private ComboBox cmbDataType;
        /// <summary>
        /// Holds two entries for 16-bit types and four for 32-bit ones. Only the selected index is
        /// kept, in ItemConfig.ByteOrder.
        /// </summary>
        private ComboBox cmbByteOrder;
        private Label label7;
        private TextBox txtDataAddr;
        private Label label5;
        private Button btnEdit;
        private Button btnDown;
        private Button btnUP;
        private Button btnDel;
        private Button btnAdd;
        private Label lblFlag;
        private ComboBox cmbParity;
        /// <summary>
        /// Filled in the Load handler with the texts "1" to "254". Its index plus one is the device
        /// address.
        /// </summary>
        private ComboBox tscDeviceAddr;
        private Label label1;
        private ComboBox cmbDataBits;
        private Label label6;
        private Label label8;
        private ComboBox cmbStopBits;
        private ComboBox cmbBaudRate;
        private Label label9;
        private GroupBox groupBox1;
        /// <summary>
        /// When checked, ModbusRTU is replaced by ModbusASCII in the generated Driver.cs and in
        /// both csproj files, and the state is saved as IsAscII.
        /// </summary>
        private CheckBox chkAscII;
        private GroupBox groupBox2;
        /// <summary>
        /// Its index is cast to ModbusItems.ModbusArea, and AddItem turns the same index into the
        /// 00000 to 40000 display prefix.
        /// </summary>
        private ComboBox cmbDataArea;
        private Label label16;
        private Button btnOK;
        private Button btnTestRun;
        /// <summary>
        /// The text is editable. The expression uses $Value, which RunCode replaces with a number
        /// and GetDriverData replaces with the typed local v.
        /// </summary>
        private ComboBox cmbCode;
        private Label label10;
        private Button btnLoad;
        private Button btnSave;
        private Label label12;
        private TextBox txtDriverExplain;
        private Label label11;
        /// <summary>
        /// The driver name becomes the export folder and the project and output file names. With
        /// "." and "-" changed to "_", it also becomes the namespace.
        /// </summary>
        private TextBox txtDriverName;
        private Label label15;
        private TextBox txtDriverDeviceType;
        private Label label17;
        private TextBox txtDriverManufacturer;
        private Label label14;
        private TextBox txtDriverDeveloper;
        private Label label13;
        private TextBox txtDriverVer;
        private Button btnCompile;

        /// <summary>
        /// Used as the caption of every message box and as the start of the window title after a
        /// load or save.
        /// </summary>
        private String AppName = "Modbus驱动开发向导";
        /// <summary>
        /// Replaced by a new instance on load. Every other handler changes it in place.
        /// </summary>
        private ModbusItems MdsItems = new ModbusItems();
        /// <summary>
        /// Empty until a file is loaded or saved. It is used as the initial name in the save
        /// dialog.
        /// </summary>
        private String MrcFileName = "";

        /// <summary>
        /// Remembers the last folder chosen for both export and compile during this session.
        /// </summary>
        private String DefaultDir = "";

        /// <summary>
        /// Empty until the first compile picks a compiler path.
        /// </summary>
        private String CSCFile = "";
        /// <summary>
        /// Taken from a connection string named "CSC" in the application configuration when
        /// present, otherwise from the fixed v4 framework compiler path. It is read once, when the
        /// form is constructed.
        /// </summary>
        private String CSCFile4 = System.Configuration.ConfigurationManager.ConnectionStrings["CSC"] != null ? System.Configuration.ConfigurationManager.ConnectionStrings["CSC"].ConnectionString : @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\csc.exe";
        /// <summary>
        /// Fixed v2 framework compiler path, tried only when the CSCFile4 path does not exist.
        /// </summary>
        private String CSCFile2 = @"C:\Windows\Microsoft.NET\Framework\v2.0.50727\csc.exe";

        /// <summary>
        /// Only creates the controls. Selections and the device address list are set in the Load
        /// handler.
        /// </summary>
        public frmModbusDriver()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the starting selections before the user can act, because UpdateModbusItems and the
        /// byte-order list depend on them.
        /// </summary>
        private void frmModbusDriver_Load(object sender, EventArgs e)
        {
            // These indexes select 9600 baud, no parity, 8 data bits and 1 stop bit from the
            // designer lists.
            this.cmbBaudRate.SelectedIndex = 3;
            this.cmbParity.SelectedIndex = 0;
            this.cmbDataBits.SelectedIndex = 1;
            this.cmbStopBits.SelectedIndex = 1;

            // The device addresses run from 1 to 254, so the combo index is always the address
            // minus one. UpdateModbusItems and btnLoad_Click rely on this.
            for (int i = 1;i < 255;i++)
            {
                this.tscDeviceAddr.Items.Add(i.ToString());
            }
            // Index 0 selects device address 1.
            this.tscDeviceAddr.SelectedIndex = 0;

            // Index 3 is the holding register entry, so new items default to that area.
            this.cmbDataArea.SelectedIndex = 3;
            // Moving from no selection to index 0 raises SelectedIndexChanged, which fills
            // cmbByteOrder before first use.
            this.cmbDataType.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the byte-order choices for the selected type. The case numbers follow the
        /// cmbDataType items Int16, UInt16, Int32, UInt32, Float, and the defaults are "21" and
        /// "4321".
        /// </summary>
        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int nDataType = this.cmbDataType.SelectedIndex;

            // With no selection the index is -1, which matches no case and leaves the current
            // byte-order list as it is.
            switch (nDataType)
            {
                case 0:
                case 1:
                    // Clearing drops the old list and its selection, so only the index chosen
                    // afterwards has meaning for the new type.
                    cmbByteOrder.Items.Clear();
                    cmbByteOrder.Items.Add("12");
                    cmbByteOrder.Items.Add("21");
                    // This runs on every type change, so switching between Int16 and UInt16 also
                    // resets a chosen "12" back to "21".
                    cmbByteOrder.SelectedIndex = 1;                    
                    break;

                case 2:
                case 3:
                case 4:
                    cmbByteOrder.Items.Clear();
                    cmbByteOrder.Items.Add("1234");
                    cmbByteOrder.Items.Add("2143");
                    cmbByteOrder.Items.Add("3412");
                    cmbByteOrder.Items.Add("4321");
                    // Likewise, any change among Int32, UInt32 and Float rebuilds the list and
                    // resets the selection to "4321".
                    cmbByteOrder.SelectedIndex = 3;
                    break;
            }
        }

        /// <summary>
        /// Every handler uses the list view row index to index MdsItems.Item, so the two lists must
        /// stay aligned one-to-one. IsAdd is false only when the item is already in MdsItems, as
        /// when loading from XML.
        /// </summary>
        private void AddItem(ModbusItems.ItemConfig item,bool IsAdd = true)
        {
            if (IsAdd)
            {
                MdsItems.Item.Add(item);
            }

            // Rows are only appended here, so a new row's index equals the item's position in
            // MdsItems.Item as long as both lists were aligned before.
            ListViewItem itemNew = this.lvItem.Items.Add(item.ValueName);
            itemNew.SubItems.Add(item.ValueID);
            // Area indexes 0 and 1 keep their value, while 2 and 3 move up to 3 and 4, matching
            // the 00000/10000/30000/40000 labels in cmbDataArea.
            int dataArea = (int)item.DataArea < 2 ? (int)item.DataArea : (int)item.DataArea + 1;
            // The stored address is 0-based and the shown one is 1-based. Example: holding
            // register (index 3) at DataAddr 9 shows 40010, and area 0 at DataAddr 4 shows
            // "00005".
            itemNew.SubItems.Add((dataArea * 10000 + item.DataAddr + 1).ToString("D5"));
            // Shows the enum member name, such as Float.
            itemNew.SubItems.Add(item.DataType.ToString());
            String sByteOrder = "";
            switch (item.DataType)
            {
                case ModbusItems.ModbusType.Int16:
                case ModbusItems.ModbusType.UInt16:
                    // ByteOrder is an index into the list built in
                    // cmbDataType_SelectedIndexChanged. For 16-bit types, any value other than 0
                    // shows "21".
                    if (item.ByteOrder == 0) { sByteOrder = "12"; } else { sByteOrder = "21"; }
                    break;
                case ModbusItems.ModbusType.Int32:
                case ModbusItems.ModbusType.UInt32:
                case ModbusItems.ModbusType.Float:
                    if (item.ByteOrder == 0){sByteOrder = "1234";}
                    else if (item.ByteOrder == 1){sByteOrder = "2143";}
                    else if (item.ByteOrder == 2){sByteOrder = "3412";}
                    else{ sByteOrder = "4321";}
                    break;
            }
            // A DataType outside the switch cases leaves this column empty.
            itemNew.SubItems.Add(sByteOrder);
            itemNew.SubItems.Add(item.Code);
        }

        /// <summary>
        /// Validates the identifier and the expression, builds a new ItemConfig from the editor
        /// controls, and appends it to both lists through AddItem.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.txtValueID.Text.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("标识符不能为空！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtValueID.Focus();
                    return;
                }

                // The empty check above guarantees that index 0 exists.
                if (this.txtValueID.Text.ToUpper()[0] < 'A' || this.txtValueID.Text.ToUpper()[0] > 'Z')
                {
                    System.Windows.Forms.MessageBox.Show("标识符不合法，必须以字母开头！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtValueID.Focus();
                    return;
                }

                // The pattern also keeps "|" and spaces out of identifiers. This matters because
                // GetDriverInterfaceData joins identifiers with "|".
                if (!System.Text.RegularExpressions.Regex.IsMatch(txtValueID.Text,@"^[0-9a-zA-Z]+$"))
                {
                    System.Windows.Forms.MessageBox.Show("标识符不合法，必须字母或数字组成！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtValueID.Focus();
                    return;
                }

                // The expression is checked by compiling and running it with $Value replaced by 1
                // before the item is accepted.
                if (this.cmbCode.Text.Length > 0)
                {
                    // IsTest false keeps the compiler errors hidden, so only the generic warning
                    // below is shown.
                    var result = RunCode(this.cmbCode.Text, "1", false);
                    if (result == null)
                    {
                        System.Windows.Forms.MessageBox.Show("数据处理代码有误，请检查！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.cmbCode.Focus();
                        return;
                    }
                }

                // A new object is created for each add, so two rows never refer to the same item.
                ModbusItems.ItemConfig item = new ModbusItems.ItemConfig();
                item.ValueName = this.txtValueName.Text;
                item.ValueID = this.txtValueID.Text;
                // When the text does not parse, TryParse writes 0, so the item is stored with
                // address 0.
                int.TryParse(this.txtDataAddr.Text, out item.DataAddr);
                // Index 3 becomes the fourth ModbusArea member. lvItem_MouseClick undoes the same
                // cast.
                item.DataArea = (ModbusItems.ModbusArea)this.cmbDataArea.SelectedIndex;
                item.DataType = (ModbusItems.ModbusType)this.cmbDataType.SelectedIndex;
                // The index is stored rather than the text, and its meaning depends on DataType.
                item.ByteOrder = this.cmbByteOrder.SelectedIndex;
                item.Code = this.cmbCode.Text;

                // IsAdd true appends the item to MdsItems.Item as well as to lvItem, so both lists
                // keep the same length.
                this.AddItem(item,true);
            }
            catch (System.Exception ex)
            {
                // An exception from running the expression in RunCode ends here, before any item
                // is built.
                System.Windows.Forms.MessageBox.Show(ex.Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the expression with $Value as 1 and shows the result. For example, "$Value / 10.0"
        /// gives 0.1 and "$Value * 10" gives 10.
        /// </summary>
        private void btnTestRun_Click(object sender, EventArgs e)
        {
            if (this.cmbCode.Text.Length > 0)
            {
                var result = RunCode(this.cmbCode.Text, "1",true);
                // null means compilation failed. RunCode has already shown the errors, because
                // IsTest is true.
                if (result != null)
                {
                    System.Windows.Forms.MessageBox.Show(result.ToString(), AppName, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
        }

        /// <summary>
        /// Compiles the expression as the return value of a one-method class in memory, with only
        /// System.dll referenced, and runs it once. Returns null when compilation fails. The errors
        /// are shown only when IsTest is true.
        /// </summary>
        private object RunCode(string code,string value,Boolean IsTest = false)
        {
            // A new provider and a new in-memory assembly are made on each call, including every
            // Add and Edit that has an expression.
            Microsoft.CSharp.CSharpCodeProvider compiler = new Microsoft.CSharp.CSharpCodeProvider();
            CompilerParameters parameters = new CompilerParameters();
            // System.dll is the only assembly added to the references the provider uses by itself.
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.GenerateExecutable = false;
            // The assembly is a library loaded into the current process, not an executable written
            // to disk.
            parameters.GenerateInMemory = true;
            // The substitution is textual. With value "1", "$Value / 10.0" becomes "1 / 10.0" and
            // yields 0.1, and "$Value * 10" yields 10. In the generated driver the same text is
            // compiled against a typed v instead.
            code = code.Replace("$Value", value);
            // The class name here must match the name passed to CreateInstance below.
            string resultCode = "public class YFModbusRTU{ public object Operation(){return ("  + code + ");}}";

            CompilerResults results = compiler.CompileAssemblyFromSource(parameters, resultCode);

            // Only errors count. Warnings alone still let the expression run.
            if (results.Errors.HasErrors)
            {
                // All error texts are joined one per line, so several errors appear together in
                // one message box.
                String errstr = string.Join(Environment.NewLine,

                            results.Errors.Cast<CompilerError>()
                                          .Select(err => err.ErrorText)
                                          .ToArray());

                if (IsTest)
                {
                    System.Windows.Forms.MessageBox.Show(errstr, AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
                return null;
            }

            var ass = results.CompiledAssembly;
            // The generated class has no namespace, so its bare name is enough for CreateInstance.
            var myType = ass.CreateInstance("YFModbusRTU");
            // Operation takes no parameters, so Invoke below passes null for the arguments.
            var medth = myType.GetType().GetMethod("Operation");
            // An exception thrown by the expression comes out of Invoke. Add and Edit show it
            // through their own catch blocks.
            object data = medth.Invoke(myType, null);

            // A ToString expression returns a string. An arithmetic one returns a boxed number,
            // such as the double 0.1.
            return data;

        }

        /// <summary>
        /// Removes the first selected row and its item, then restores the scroll position and a
        /// selection.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.lvItem.SelectedItems != null && this.lvItem.SelectedItems.Count > 0)
            {
                // The first visible row is restored after removal when it still exists, so the
                // list does not jump.
                int topIndex = this.lvItem.TopItem.Index;
                int index = this.lvItem.SelectedItems[0].Index;
                // The row and the item are removed at the same index, which keeps the two lists
                // aligned.
                this.lvItem.Items.RemoveAt(index);
                this.MdsItems.Item.RemoveAt(index);

                if (topIndex < this.lvItem.Items.Count)
                {
                    this.lvItem.TopItem = this.lvItem.Items[topIndex];
                }
                // The row that took the removed row's place is selected, or the previous row when
                // the last one was removed.
                if (index > -1)
                {
                    if (index < this.lvItem.Items.Count)
                    {
                        this.lvItem.Items[index].Selected = true;
                    }
                    else
                    {
                        // Example: deleting the only row leaves index 0 with an empty list, so
                        // nothing is selected.
                        if ((index - 1) >= 0)
                            this.lvItem.Items[index - 1].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the editor controls back into the selected item and refreshes its row cell by
        /// cell.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.lvItem.SelectedItems != null && this.lvItem.SelectedItems.Count > 0)
            {
                try
                {

                    if (this.cmbCode.Text.Length > 0)
                    {
                        // IsTest defaults to false here, so compiler errors are replaced by the
                        // generic warning below.
                        var result = RunCode(this.cmbCode.Text, "1");
                        if (result == null)
                        {
                            System.Windows.Forms.MessageBox.Show("数据处理代码有误，请检查！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // The row index selects the item. This relies on the rows and MdsItems.Item
                    // being aligned.
                    int index = this.lvItem.SelectedItems[0].Index;
                    ModbusItems.ItemConfig item = this.MdsItems.Item[index];

                    item.ValueName = this.txtValueName.Text;
                    item.ValueID = this.txtValueID.Text;
                    // Text that does not parse stores address 0, as in Add.
                    int.TryParse(this.txtDataAddr.Text, out item.DataAddr);
                    item.DataArea = (ModbusItems.ModbusArea)this.cmbDataArea.SelectedIndex;
                    item.DataType = (ModbusItems.ModbusType)this.cmbDataType.SelectedIndex;
                    item.ByteOrder = this.cmbByteOrder.SelectedIndex;
                    item.Code = this.cmbCode.Text;

                    this.lvItem.Items[index].Text = item.ValueName;
                    this.lvItem.Items[index].SubItems[1].Text = item.ValueID;

                    // Uses the same area mapping as AddItem, so an edited row shows the same
                    // address text that a freshly added one would.
                    int dataArea = (int)item.DataArea < 2 ? (int)item.DataArea : (int)item.DataArea + 1;
                    this.lvItem.Items[index].SubItems[2].Text = (dataArea * 10000 + item.DataAddr + 1).ToString("D5");
                    // SubItems[1] to SubItems[5] follow the column order: identifier, address,
                    // type, byte order, expression.
                    this.lvItem.Items[index].SubItems[3].Text = item.DataType.ToString();

                    String sByteOrder = "";
                    switch (item.DataType)
                    {
                        case ModbusItems.ModbusType.Int16:
                        case ModbusItems.ModbusType.UInt16:
                            // This switch repeats the one in AddItem, so any change to the
                            // byte-order labels must be made in both places.
                            if (item.ByteOrder == 0) { sByteOrder = "12"; } else { sByteOrder = "21"; }
                            break;
                        case ModbusItems.ModbusType.Int32:
                        case ModbusItems.ModbusType.UInt32:
                        case ModbusItems.ModbusType.Float:
                            if (item.ByteOrder == 0) { sByteOrder = "1234"; }
                            else if (item.ByteOrder == 1) { sByteOrder = "2143"; }
                            else if (item.ByteOrder == 2) { sByteOrder = "3412"; }
                            else { sByteOrder = "4321"; }
                            break;
                    }

                    this.lvItem.Items[index].SubItems[4].Text = sByteOrder;
                    this.lvItem.Items[index].SubItems[5].Text = item.Code;
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Moves the selected row up one place and moves its item the same way in MdsItems.Item.
        /// </summary>
        private void btnUP_Click(object sender, EventArgs e)
        {
            if (this.lvItem.SelectedItems != null && this.lvItem.SelectedItems.Count > 0)
            {
                int index = this.lvItem.SelectedItems[0].Index;
                // The first row has nowhere to move.
                if(index == 0)
                {
                    return;
                }

                // Moving the ListViewItem object keeps its subitems. MdsItems is moved the same
                // way to stay aligned.
                ListViewItem item = this.lvItem.SelectedItems[0];
                this.lvItem.Items.RemoveAt(index);
                this.lvItem.Items.Insert(index-1, item);

                ModbusItems.ItemConfig mbsItem = this.MdsItems.Item[index];
                this.MdsItems.Item.RemoveAt(index);
                this.MdsItems.Item.Insert(index - 1, mbsItem);

            }
        }

        /// <summary>
        /// Mirrors btnUP_Click, moving the selected row and its item one place down.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (this.lvItem.SelectedItems != null && this.lvItem.SelectedItems.Count > 0)
            {
                int index = this.lvItem.SelectedItems[0].Index;
                // The last row has nowhere to move.
                if (index == this.lvItem.Items.Count - 1)
                {
                    return;
                }

                ListViewItem item = this.lvItem.SelectedItems[0];
                this.lvItem.Items.RemoveAt(index);
                this.lvItem.Items.Insert(index +1, item);

                // Same move applied to MdsItems so row and item indexes still match.
                ModbusItems.ItemConfig mbsItem = this.MdsItems.Item[index];
                this.MdsItems.Item.RemoveAt(index);
                this.MdsItems.Item.Insert(index + 1, mbsItem);
            }
        }

        /// <summary>
        /// Replaces the whole configuration with one read from an XML file and shows it in the
        /// controls.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog sfd = new OpenFileDialog();
            sfd.Filter = "Modbus Config（*.xml)|*.xml";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // A null result is treated as an unreadable file. The current list and model are
                // then left untouched.
                ModbusItems items = ModbusItems.LoadFromXml(sfd.FileName);
                if (items == null)
                {
                    System.Windows.Forms.MessageBox.Show("配置文件打开失败（文件内容有可能被破坏）",AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The model is swapped before the rows are cleared and rebuilt from it.
                this.MdsItems = items;
                this.lvItem.Items.Clear();

                MrcFileName = sfd.FileName;
                this.Text = AppName + " - " + MrcFileName;

                for (int i = 0;i < this.MdsItems.Item.Count;i++)
                {
                    // IsAdd is false because the items are already in the loaded MdsItems.Item.
                    // Adding them again would double the list.
                    this.AddItem(this.MdsItems.Item[i], false);
                }

                // These fields reach MdsItems again only through UpdateModbusItems, which save,
                // export and compile call.
                this.txtDriverName.Text = this.MdsItems.DriverName;
                this.txtDriverVer.Text = this.MdsItems.DriverVer;
                this.txtDriverDeveloper.Text = this.MdsItems.DriverDeveloper;
                this.txtDriverExplain.Text = this.MdsItems.DriverExplain;
                this.txtDriverManufacturer.Text = this.MdsItems.DriverManufacturer;
                this.txtDriverDeviceType.Text = this.MdsItems.DriverDeviceType;

                // DeviceAddr is stored as the address, so it is shifted down to the 0-based combo
                // index.
                this.tscDeviceAddr.SelectedIndex = MdsItems.DeviceAddr - 1;
                this.chkAscII.Checked = MdsItems.IsAscII;

                // The format is "baud,parity,databits,stopbits", for example "9600,n,8,1". The
                // parity letter is the lowercase first letter of the cmbParity text.
                String[] portConfigs = MdsItems.PortConfig.Split(',');
                // Setting Text on a drop-down list selects an item only when the text matches one
                // of its entries exactly.
                this.cmbBaudRate.Text = portConfigs[0];
                // A letter not listed here leaves the earlier parity selection in place.
                switch(portConfigs[1])
                {
                    case "n":
                        this.cmbParity.SelectedIndex = 0;
                        break;
                    case "o":
                        this.cmbParity.SelectedIndex = 1;
                        break;
                    case "e":
                        this.cmbParity.SelectedIndex = 2;
                        break;
                    case "m":
                        this.cmbParity.SelectedIndex = 3;
                        break;
                    case "s":
                        this.cmbParity.SelectedIndex = 4;
                        break;
                }
                this.cmbDataBits.Text = portConfigs[2];
                this.cmbStopBits.Text = portConfigs[3];
            }
        }

        /// <summary>
        /// Validates the driver name and the item list, asks for a parent folder, makes sure
        /// Driver_Library is there, and writes the C# projects through CopyTemplate.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Runs before validation, so even a refused export leaves MdsItems holding the values
            // on screen.
            this.UpdateModbusItems();

            if (this.txtDriverName.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("驱动名不能为空！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDriverName.Focus();
                return;
            }

            // ToUpper lets a lowercase first letter pass the range check, as in "meter".
            if (this.txtDriverName.Text.ToUpper()[0] < 'A' || this.txtDriverName.Text.ToUpper()[0] > 'Z')
            {
                System.Windows.Forms.MessageBox.Show("驱动名不合法，必须以字母开头！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDriverName.Focus();
                return;
            }

            // "." and "-" are allowed here because the generators turn them into "_" for the
            // namespace. For example "My.Drv-1" becomes "My_Drv_1".
            if (!System.Text.RegularExpressions.Regex.IsMatch(this.txtDriverName.Text, @"^[0-9a-zA-Z._-]+$"))
            {
                System.Windows.Forms.MessageBox.Show("驱动名不合法，必须字母、数字、-、.和_组成！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDriverName.Focus();
                return;
            }

            // At least one item is required, because the generated lists and switch are built per
            // item.
            if (MdsItems.Item.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("变量个数至少要有一个！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FolderBrowserDialog sfd = new FolderBrowserDialog();
            sfd.Description = "请选择输出的C#项目文件夹";
            // DefaultDir is shared with btnCompile_Click, so each dialog starts in the folder the
            // other last used.
            if (DefaultDir.Length > 0)
            {
                sfd.SelectedPath = DefaultDir;
            }
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Stored as soon as a folder is chosen, even if the export is then refused.
                DefaultDir  = sfd.SelectedPath;

                // This is the same folder that CopyTemplate later creates as prjPath, for example
                // C:\out\Meter.
                String exportPath = sfd.SelectedPath + "\\" + this.txtDriverName.Text;
                // An existing project folder is refused, so generated files never overwrite
                // earlier ones.
                if (Directory.Exists(exportPath))
                {
                    System.Windows.Forms.MessageBox.Show(exportPath + "目录已经存在，请重新选定目录或修改驱动名称",AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtDriverName.Focus();
                    return;
                }
                // Driver_Library is copied only when it is missing, so all projects exported into
                // one folder share it. An existing copy is not refreshed.
                String libPath = sfd.SelectedPath + "\\Driver_Library";
                if (!Directory.Exists(libPath))
                {
                    CopyDirectory(Application.StartupPath + "\\Driver_Library", libPath);
                }
                // CopyTemplate shows its own success or error message.
                CopyTemplate(this.txtDriverName.Text, sfd.SelectedPath);
            }
        }

        /// <summary>
        /// Fills the Driver.cs template. $DriverName$ gets the raw name and #DriverName# gets the
        /// namespace form. Returns "" when the V addresses span more than 120.
        /// </summary>
        private String GetDriverData(String tempPath ,String DriverName)
        {
            // Replace substitutes every occurrence of each placeholder, not just the first.
            String data = System.IO.File.ReadAllText(tempPath +"\\Driver\\Driver.cs");
            data = data.Replace("$DriverName$", DriverName);
            String NameSpace = DriverName.Replace('.', '_');
            NameSpace = NameSpace.Replace('-', '_');
            data = data.Replace("#DriverName#", NameSpace);

            // The item count is written as decimal text, such as "3".
            data = data.Replace("$ValueCount$", MdsItems.Item.Count.ToString());

            // c001 becomes the read call, c002 the switch over the items, and c002Size the buffer
            // declaration. Note that c002Size fills #CommandLine003#.
            String c001 ="";
            String c002 ="";
            String c002Size = "";

            // These start values make nMaxAddr < nMinAddr when no item qualifies, so c001, c002
            // and c002Size all stay empty.
            int nMinAddr = 0xFFFF;
            int nMaxAddr = -1;

            for(int i = 0;i < MdsItems.Item.Count;i++)
            {
                // Only items in ModbusArea.V count toward the read window.
                if ((MdsItems.Item[i].DataArea != ModbusItems.ModbusArea.V))
                    continue;

                // Example: V items at 12, 5 and 10 leave nMinAddr at 5 after the loop.
                if (MdsItems.Item[i].DataAddr < nMinAddr)
                    nMinAddr = MdsItems.Item[i].DataAddr;

                if (MdsItems.Item[i].DataAddr > nMaxAddr)
                {
                    nMaxAddr = MdsItems.Item[i].DataAddr;
                    // 32-bit types take two consecutive registers, so the window is stretched by
                    // one. Example: an Int16 at 5 and a Float at 10 give min 5 and max 11, so 7
                    // registers are read.
                    if ((MdsItems.Item[i].DataType == ModbusItems.ModbusType.Int32) || (MdsItems.Item[i].DataType == ModbusItems.ModbusType.UInt32) || (MdsItems.Item[i].DataType == ModbusItems.ModbusType.Float))
                        nMaxAddr += 1;
                }
            }

            // This is false exactly when no item is in ModbusArea.V.
            if (nMaxAddr >= nMinAddr)
            {
                // The limit applies to the span, so at most 121 registers are read at once.
                // Example: min 0 and max 120 passes with a count of 121, while max 121 is refused.
                // The empty return value is what both callers check for.
                if (nMaxAddr - nMinAddr > 120)
                {
                    System.Windows.Forms.MessageBox.Show("暂不支持地址太离散数据读取（两数据地址偏差超过120）!", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return "";
                }

                // With min 5 and max 11 this emits "ReturnValue = mbus.Read((byte)dv.DeviceAddr,
                // ModbusRTU.ModbusType.V, 5 , buffer, 7 );".
                c001 = "ReturnValue = mbus.Read((byte)dv.DeviceAddr, ModbusRTU.ModbusType.V, " + (nMinAddr)  + 
                    " , buffer, " + (nMaxAddr - nMinAddr + 1) + " );";
                // The buffer length matches the count passed to Read, which is 7 in that example.
                c002Size = "UInt16[] buffer = new ushort[" + (nMaxAddr - nMinAddr + 1) + "];";


                // The case label is the item's position in MdsItems.Item, so moving an item up or
                // down renumbers it. The interface lists built in GetDriverInterfaceData use the
                // same order, so the two generated files must always come from the same item list.
                c002 = "switch (item.Param[0])\r\n";
                c002 += "                        {\r\n";
                // One case is written for every item in MdsItems.Item, numbered by its position.
                for (int i = 0;i < MdsItems.Item.Count;i++)
                {
                    // Offset of this item inside the block read by c001. It must be computed from
                    // the same nMinAddr used in that read.
                    int nWriteData = MdsItems.Item[i].DataAddr - nMinAddr;

                    // Example: item 0 with identifier T1 and name Temp gives the line "case 0:
                    // //T1 - Temp".
                    c002 += "                            case " + i + ":  //" + MdsItems.Item[i].ValueID + " - " + MdsItems.Item[i].ValueName + "\r\n";
                    // Each case gets its own braces so the v, uv and bytBuffer declarations do not
                    // collide between cases.
                    c002 += "                                 {\r\n";

                    // With no expression, the value written is the decoded v itself.
                    String writeCmd = "v";
                    Boolean IsFloat = false;
                    if (MdsItems.Item[i].Code != null && MdsItems.Item[i].Code.Length>0)
                    {
                        // $Value in the user expression becomes the local v that each case
                        // declares with the item's own type.
                        writeCmd = MdsItems.Item[i].Code.Replace("$Value", "v");
                        // A "/" at any index above 0 marks the result as fractional, so it is
                        // written through GetFloat below.
                        if (writeCmd.IndexOf("/") > 0)
                        {
                            // Example: "$Value / 10.0" becomes "v / 10.0". Its "/" is at index 2,
                            // so IsFloat is set.
                            IsFloat = true;
                        }
                    }

                    // A 16-bit item occupies one register, buffer[nWriteData].
                    if (MdsItems.Item[i].DataType == ModbusItems.ModbusType.Int16 || MdsItems.Item[i].DataType == ModbusItems.ModbusType.UInt16)
                    {
                        // ByteOrder 0 ("12") swaps the two bytes of the register, for example
                        // 0x1234 becomes 0x3412. ByteOrder 1 ("21") uses the register exactly as
                        // it was read.
                        if (MdsItems.Item[i].ByteOrder == 0)
                        {
                            c002 += "                                    byte[] bytBuffer= new byte[2];\r\n";
                            c002 += "                                    bytBuffer[0] = (byte)(buffer[" + nWriteData + "] & 0xFF);\r\n";
                            c002 += "                                    bytBuffer[1] = (byte)(buffer[" + nWriteData + "]>>8 & 0xFF);\r\n";
                            c002 += "                                    buffer[" + nWriteData + "] = (UInt16)(bytBuffer[0] << 8 | bytBuffer[1]);\r\n";
                        }

                        if (MdsItems.Item[i].DataType == ModbusItems.ModbusType.Int16)
                        {
                            // The cast reinterprets the 16 bits, so a register holding 0xFFFF
                            // reads as -1 for Int16 and as 65535 for UInt16.
                            c002 += "                                    Int16 v = (Int16)buffer[" + nWriteData + "];\r\n";
                        }
                        else
                        {
                            c002 += "                                    UInt16 v = (UInt16)buffer[" + nWriteData + "];\r\n";
                        }
                    }
                    else
                    {
                        // A 32-bit item reads buffer[nWriteData] and buffer[nWriteData + 1]. This
                        // is why the V window's maximum is stretched by one for these types.
                        c002 += "                                    byte[] bytBuffer= new byte[4];\r\n";

                        // Each nBytIndex[k] is the bytBuffer slot for the k-th byte read: low then
                        // high byte of the first register, then low then high byte of the second.
                        // bytBuffer[3] ends up most significant. With registers 0x1234, 0x5678 the
                        // results are: case 0 gives 0x34127856, case 1 gives 0x12345678, case 2
                        // gives 0x56781234, and case 3 gives 0x78563412. The initial {3,2,1,0}
                        // matches case 0, so a ByteOrder outside 0..3 decodes like case 0.
                        int[] nBytIndex = new int[4] { 3, 2, 1, 0 } ;

                        // Only the slot numbers change per case. The four emitted byte lines below
                        // have the same shape for every order.
                        switch (MdsItems.Item[i].ByteOrder)
                        {
                            case 0:  // 1234
                                nBytIndex[0] = 3;
                                nBytIndex[1] = 2;
                                nBytIndex[2] = 1;
                                nBytIndex[3] = 0;
                                break;
                            case 1:  // 2143
                                nBytIndex[0] = 2;
                                nBytIndex[1] = 3;
                                nBytIndex[2] = 0;
                                nBytIndex[3] = 1;
                                break;
                            case 2:  // 3412
                                nBytIndex[0] = 0;
                                nBytIndex[1] = 1;
                                nBytIndex[2] = 2;
                                nBytIndex[3] = 3;
                                break;
                            case 3:  // 4321
                                nBytIndex[0] = 1;
                                nBytIndex[1] = 0;
                                nBytIndex[2] = 3;
                                nBytIndex[3] = 2;
                                break;
                        }

                        // The nBytIndex values are written into the generated code as constants,
                        // so the driver does no reordering beyond these four assignments.
                        c002 += "                                    bytBuffer[" + nBytIndex[0] + "] = (byte)(buffer[" + nWriteData + "] & 0xFF);\r\n";
                        c002 += "                                    bytBuffer[" + nBytIndex[1] + "] = (byte)(buffer[" + nWriteData + "]>>8 & 0xFF);\r\n";
                        c002 += "                                    bytBuffer[" + nBytIndex[2] + "] = (byte)(buffer[" + (nWriteData + 1) + "] & 0xFF);\r\n";
                        c002 += "                                    bytBuffer[" + nBytIndex[3] + "] = (byte)(buffer[" + (nWriteData + 1) + "]>>8 & 0xFF);\r\n";

                        
                        if (MdsItems.Item[i].DataType == ModbusItems.ModbusType.UInt32)
                        {
                            // The bytes are promoted to int for the shifts, and the cast produces
                            // the final type.
                            c002 += "                                    UInt32 v = (UInt32)(bytBuffer[3] << 24 | bytBuffer[2]<<16 | bytBuffer[1] << 8 | bytBuffer[0]);\r\n";
                        }
                        else if (MdsItems.Item[i].DataType == ModbusItems.ModbusType.Int32)
                        {
                            // For Int32, a top byte of 0x80 or more gives a negative value through
                            // the sign bit.
                            c002 += "                                    Int32 v = (Int32)(bytBuffer[3] << 24 | bytBuffer[2]<<16 | bytBuffer[1] << 8 | bytBuffer[0]);\r\n";
                        }
                        else if (MdsItems.Item[i].DataType == ModbusItems.ModbusType.Float)
                        {
                            // Example: bytes that combine to 0x41200000 give 10.0f once
                            // reinterpreted as an IEEE 754 single.
                            c002 += "                                    UInt32 uv = (UInt32)(bytBuffer[3] << 24 | bytBuffer[2]<<16 | bytBuffer[1] << 8 | bytBuffer[0]);\r\n";
                            c002 += "                                    float v= 0;\r\n";
                            // The raw 32-bit pattern is reinterpreted as a float through a
                            // pointer. This only compiles because Driver.cs is built with /unsafe
                            // in btnCompile_Click.
                            c002 += "                                    unsafe{ v = *((float*)&uv);}\r\n";
                            // Every Float item takes the fractional path, whatever its expression.
                            IsFloat = true;
                        }
                    }

                    // Fractional results are wrapped in GetFloat((float)(...)). An expression
                    // containing ToString is written unchanged because it already yields text.
                    if (IsFloat)
                    {
                        if (writeCmd.IndexOf("ToString") < 0)
                        {
                            // Example: a Float with no expression gives "op.IOWrite(item.Name,
                            // GetFloat((float)(v)));".
                            c002 += "                                    op.IOWrite(item.Name, GetFloat((float)("+ writeCmd + ")));\r\n";
                        }
                        else
                        {
                            // Example: "($Value / 100.0).ToString(\"F2\")" is written as
                            // "op.IOWrite(item.Name, (v / 100.0).ToString("F2"));".
                            c002 += "                                    op.IOWrite(item.Name, " + writeCmd + ");\r\n";
                        }
                    }else
                    {
                        // Integer items are wrapped in GetFloat only when the expression has at
                        // least two decimal literals, as in "$Value * 0.1 + 2.5".
                        if (matchDecimals(writeCmd) > 1 && writeCmd.IndexOf("ToString") < 0)
                        {
                            c002 += "                                    op.IOWrite(item.Name, GetFloat((float)(" + writeCmd + ")));\r\n";
                        }
                        else
                        {
                            // Example: an Int16 with "$Value * 10" has no decimal literal and
                            // gives "op.IOWrite(item.Name, v * 10);".
                            c002 += "                                    op.IOWrite(item.Name, " + writeCmd + ");\r\n";
                        }
                    }

                    // Closes the braces opened for this case, before its break.
                    c002 += "                                 }\r\n";

                    c002 += "                                 break;\r\n";
                }

                // Closes the switch. The trailing semicolon is an empty statement in the generated
                // code.
                c002 += "                         };\r\n"; 
            }

            // Without any V item the three placeholders are replaced with empty text, so the
            // generated driver has no read call, buffer or switch.
            data = data.Replace("#CommandLine001#",c001);
            data = data.Replace("#CommandLine002#", c002);
            data = data.Replace("#CommandLine003#", c002Size);

            // ASCII mode works by replacing every "ModbusRTU" in the generated text, including the
            // ModbusRTU.ModbusType.V written into c001. The compile step references both protocol
            // libraries, so either variant builds.
            if (chkAscII.Checked)
            {
                data = data.Replace("ModbusRTU", "ModbusASCII");
            }

            return data;
        }

        /// <summary>
        /// Counts decimal literals with digits on both sides of the point. "$Value * 0.1 + 2.5"
        /// gives 2, "$Value / 10.0" gives 1, and ".5" gives 0.
        /// </summary>
        int matchDecimals(string data)
        {
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\d+\.\d+");
            // GetDriverData uses this count only to decide on the GetFloat wrapping for
            // non-fractional items.
            return r.Matches(data).Count;
        }

        /// <summary>
        /// Fills the interface template. Each DriverConfig list has one "|"-terminated entry per
        /// item, in MdsItems order. Example: two items, a Float "A" and an Int16 "B", give "A|B|"
        /// and "F|I|".
        /// </summary>
        private String GetDriverInterfaceData(String tempPath, String DriverName)
        {
            // The template path mirrors the one in GetDriverData, but under Driver_Interface.
            String data = System.IO.File.ReadAllText(tempPath + "\\Driver_Interface\\Driver.cs");
            data = data.Replace("$DriverName$", DriverName);
            String NameSpace = DriverName.Replace('.', '_');
            NameSpace = NameSpace.Replace('-', '_');
            data = data.Replace("#DriverName#", NameSpace);

            // These values come from MdsItems, so they match the controls only after
            // UpdateModbusItems has run.
            data = data.Replace("$DriverVer$", MdsItems.DriverVer);
            data = data.Replace("$DriverExplain$", MdsItems.DriverExplain);
            data = data.Replace("$DriverDeveloper$", MdsItems.DriverDeveloper);
            // The build date is written as yyyy-MM-dd at generation time.
            data = data.Replace("$DriverDate$", DateTime.Now.ToString("yyyy-MM-dd"));
            data = data.Replace("$DriverManufacturer$", MdsItems.DriverManufacturer);
            data = data.Replace("$DriverDeviceType$", MdsItems.DriverDeviceType);

            // PortConfig is written as UpdateModbusItems built it, for example "9600,n,8,1".
            data = data.Replace("$PortConfig$", MdsItems.PortConfig);
            // Written as a plain decimal address, such as "1".
            data = data.Replace("$DeviceAddr$", MdsItems.DeviceAddr.ToString());

            String DriverConfig01 = "";
            String DriverConfig02 = "";
            String DriverConfig03 = "";
            String DriverConfig04 = "";
            String DriverConfig05 = "";

            for (int i = 0; i < MdsItems.Item.Count; i++)
            {
                // Entries follow MdsItems.Item order, which is the same order as the case numbers
                // in GetDriverData.
                DriverConfig01 += MdsItems.Item[i].ValueID + "|";
                // Only Float is marked F. Int16, UInt16, Int32 and UInt32 are all marked I.
                if (MdsItems.Item[i].DataType == ModbusItems.ModbusType.Float)
                {
                    DriverConfig02 += "F|";
                }
                else
                {
                    DriverConfig02 += "I|";
                }
                // Every item gets 0 in both the third and the fourth list.
                DriverConfig03 += "0|";
                DriverConfig04 += "0|";
                DriverConfig05 += MdsItems.Item[i].ValueName + "|";
            }

            data = data.Replace("$DriverConfig01$", DriverConfig01);
            data = data.Replace("$DriverConfig02$", DriverConfig02);
            data = data.Replace("$DriverConfig03$", DriverConfig03);
            data = data.Replace("$DriverConfig04$", DriverConfig04);
            data = data.Replace("$DriverConfig05$", DriverConfig05);
            return data;
        }

        /// <summary>
        /// Writes Name.sln into objPath\Name, Name.csproj and Driver.cs into objPath\Name\Name, and
        /// the _Interface project beside them. Any exception is shown and returns false, and files
        /// already written are left in place.
        /// </summary>
        private Boolean CopyTemplate(String DriverName,String objPath)
        {
            // Writes five files in this order: the solution, the core csproj, Driver.cs, the
            // interface csproj and the interface Driver.cs.
            try
            {
                // Refreshes MdsItems again before any template is filled.
                this.UpdateModbusItems();

                // Template/Modbus
                String templatePath = Application.StartupPath + "\\Template\\Modbus";
                // Driver.Name/Driver.Name/Driver.Name.csproj  .cs
                String prjPath = objPath + "\\" + DriverName;
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(prjPath);
                // Example: DriverName Meter under C:\out gives C:\out\Meter\Meter for the core
                // project and C:\out\Meter\Meter_Interface for the interface project.
                String coreProjPath = prjPath + "\\" + DriverName;
                Directory.CreateDirectory(coreProjPath);
                String interfaceProjPath = coreProjPath + "_Interface";
                Directory.CreateDirectory(interfaceProjPath);
                
                // Only $DriverName$ is replaced in the solution template.
                String driverData = System.IO.File.ReadAllText(templatePath + "\\Driver.sln");
                driverData = driverData.Replace("$DriverName$", DriverName);
                
                String driverFile = prjPath + "\\" + DriverName + ".sln";
                // Each output file is overwritten and written as UTF-8.
                using (StreamWriter outfile = new StreamWriter(driverFile, false, System.Text.Encoding.UTF8))
                {
                    outfile.Write(driverData);
                }

                driverData = System.IO.File.ReadAllText(templatePath + "\\Driver\\Driver.csproj");
                driverData = driverData.Replace("$DriverName$", DriverName);
                // The core csproj gets the same ModbusRTU to ModbusASCII swap as Driver.cs, so its
                // references stay in step with the generated code.
                if (chkAscII.Checked)
                {
                    driverData = driverData.Replace("ModbusRTU", "ModbusASCII");
                }

                driverFile = coreProjPath + "\\" + DriverName + ".csproj";
                using (StreamWriter outfile = new StreamWriter(driverFile, false, System.Text.Encoding.UTF8))
                {
                    outfile.Write(driverData);
                }

                // An empty result means GetDriverData has already warned about the address span.
                // The solution and core csproj stay written.
                driverData = this.GetDriverData(templatePath, DriverName);
                if (driverData.Length == 0)
                {
                    return false;
                }

                driverFile = coreProjPath + "\\Driver.cs";
                using (StreamWriter outfile = new StreamWriter(driverFile, false, System.Text.Encoding.UTF8))
                {
                    outfile.Write(driverData);
                }

                driverData = System.IO.File.ReadAllText(templatePath + "\\Driver_Interface\\Driver_Interface.csproj");
                driverData = driverData.Replace("$DriverName$", DriverName);
                if (chkAscII.Checked)
                {
                    driverData = driverData.Replace("ModbusRTU", "ModbusASCII");
                }
                driverFile = interfaceProjPath + "\\" + DriverName + "_Interface.csproj";
                using (StreamWriter outfile = new StreamWriter(driverFile, false, System.Text.Encoding.UTF8))
                {
                    outfile.Write(driverData);
                }

                driverData = this.GetDriverInterfaceData(templatePath, DriverName);

                driverFile = interfaceProjPath + "\\Driver.cs";
                using (StreamWriter outfile = new StreamWriter(driverFile, false, System.Text.Encoding.UTF8))
                {
                    outfile.Write(driverData);
                }

                // Reached only when all five files were written.
                System.Windows.Forms.MessageBox.Show("创建C#项目完毕!", AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (System.Exception ex)
            {
                // Any file or template read failure ends here with the exception message.
                System.Windows.Forms.MessageBox.Show(ex.Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Sorts ascending in place by swapping neighbours, and after pass i the largest i+1 values
        /// sit at the end. Example: {3,1,2} becomes {1,3,2} and then {1,2,3} within the first pass.
        /// An empty or one-element array runs no pass at all.
        /// </summary>
        private void BubbleSort(ref int[] values)
        {
            for (int i = 0; i < values.Length - 1; i++)
            {
                for (int j = 0; j < values.Length - 1 - i; j++)
                {
                    if (values[j] > values[j + 1])
                    {
                        int k;
                        k = values[j + 1];
                        values[j + 1] = values[j];
                        values[j] = k;
                    }
                }
            }
        }

        /// <summary>
        /// Copies recursively and overwrites existing files. An exception is shown and stops the
        /// copy at that level.
        /// </summary>
        private void CopyDirectory(String srcPath, String objPath)
        {
            try
            {
                // 检查目标目录是否以目录分割字符结束如果不是则添加之
                if (objPath[objPath.Length - 1] != Path.DirectorySeparatorChar)
                    objPath += Path.DirectorySeparatorChar;
                // 判断目标目录是否存在如果不存在则新建之
                if (!Directory.Exists(objPath))
                    Directory.CreateDirectory(objPath);
                // 得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组
                String[] fileList = Directory.GetFileSystemEntries(srcPath);
                foreach (String file in fileList) //遍历文件列表
                {
                    // Each recursive call has its own try, so a failure inside a subfolder shows a
                    // message and the parent continues with its next entry.
                    if (Directory.Exists(file)) //先当作目录处理如果存在这个目录就递归Copy该目录
                        CopyDirectory(file, objPath + Path.GetFileName(file));
                    else  //否则直接Copy文件
                        File.Copy(file, objPath + Path.GetFileName(file), true);
                }
            }
            catch (Exception ex)
            { System.Windows.Forms.MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Loads the item behind the selected row into the editor controls, so Edit can write
        /// changes back to it.
        /// </summary>
        private void lvItem_MouseClick(object sender, MouseEventArgs e)
        {
            int index = this.lvItem.SelectedItems[0].Index;
            ModbusItems.ItemConfig item = this.MdsItems.Item[index];

            this.txtValueName.Text = item.ValueName;
            this.txtValueID.Text = item.ValueID;
            this.txtDataAddr.Text = item.DataAddr.ToString();
            // The stored enum goes back to a combo index through the same cast used when the item
            // was built.
            this.cmbDataArea.SelectedIndex = (int)item.DataArea;
            // When the type index changes, the byte-order list is rebuilt. When it does not
            // change, the list already fits this type.
            this.cmbDataType.SelectedIndex = (int)item.DataType;
            // This must come after DataType is set, because changing DataType clears and refills
            // cmbByteOrder and resets its selection.
            cmbByteOrder.SelectedIndex = item.ByteOrder;
            this.cmbCode.Text = item.Code;
        }

        /// <summary>
        /// Asks for a file name and then writes the model as XML through SaveToXml.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            // Starts from the last loaded or saved name.
            sfd.FileName = this.MrcFileName;
            sfd.Filter = "Modbus Config（*.xml)|*.xml";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                MrcFileName = sfd.FileName;
            }
            else
            {
                return;
            }

            // Nothing is written while the list is empty. The header fields are refreshed before
            // saving.
            if (MdsItems.Item.Count > 0)
            {
                UpdateModbusItems();
                MdsItems.SaveToXml(this.MrcFileName);
                // The title shows the saved path only when a write happened.
                this.Text = AppName + " - " + MrcFileName;
            }
        }
        /// <summary>
        /// Copies the header and port fields from the controls into MdsItems. Save, export and
        /// compile call it first so the generated files match what is on screen.
        /// </summary>
        public void UpdateModbusItems()
        {
            MdsItems.DriverName = this.txtDriverName.Text;
            MdsItems.DriverVer = this.txtDriverVer.Text;
            MdsItems.DriverDeveloper = this.txtDriverDeveloper.Text;
            MdsItems.DriverExplain = this.txtDriverExplain.Text;
            MdsItems.DriverManufacturer = this.txtDriverManufacturer.Text;
            MdsItems.DriverDeviceType = this.txtDriverDeviceType.Text;
            // Index 0 becomes address 1, the inverse of the shift in btnLoad_Click.
            MdsItems.DeviceAddr = this.tscDeviceAddr.SelectedIndex + 1;
            // Substring(0, 1) needs parity text, which the selection made in Load provides.
            MdsItems.PortConfig = this.cmbBaudRate.Text + "," + this.cmbParity.Text.Substring(0, 1).ToLower() +
                "," + this.cmbDataBits.Text + "," + this.cmbStopBits.Text;
            MdsItems.IsAscII = this.chkAscII.Checked;
        }

        /// <summary>
        /// Validates the driver name and items, then generates the interface and driver sources
        /// into Build. Each source is compiled with csc, the driver DLL is converted with
        /// MetaDataProcessor, and the results are copied to a chosen folder.
        /// </summary>
        private void btnCompile_Click(object sender, EventArgs e)
        {
            // Runs before validation, as in btnOK_Click.
            this.UpdateModbusItems();

            if (this.txtDriverName.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("驱动名不能为空！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDriverName.Focus();
                return;
            }

            if (this.txtDriverName.Text.ToUpper()[0] < 'A' || this.txtDriverName.Text.ToUpper()[0] > 'Z')
            {
                System.Windows.Forms.MessageBox.Show("驱动名不合法，必须以字母开头！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDriverName.Focus();
                return;
            }

            if (!System.Text.RegularExpressions.Regex.IsMatch(this.txtDriverName.Text, @"^[0-9a-zA-Z._-]+$"))
            {
                System.Windows.Forms.MessageBox.Show("驱动名不合法，必须字母、数字、-、.和_组成！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDriverName.Focus();
                return;
            }
            
            if (MdsItems.Item.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show("变量个数至少要有一个！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The v4 compiler is preferred and v2 is the fallback. CSCFile is chosen again on
            // every compile.
            if (System.IO.File.Exists(this.CSCFile4))
            {
                CSCFile = CSCFile4;
            }
            else if (System.IO.File.Exists(this.CSCFile2))
            {
                CSCFile = CSCFile2;
            }
            else
            {
                MessageBox.Show("CSC.exe文件不存在,请安装.NET Framework 4 SDK 或 .NET Framework 2 SDK!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Every early return below restores the working directory and the cursor. Any new exit
            // path must do the same.
            System.Windows.Forms.Cursor cursor = this.Cursor;
            // The wait cursor stays on through both csc runs and the conversion.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            string currentPath = Directory.GetCurrentDirectory();
            // The csc and MetaDataProcessor arguments use bare file names, so they resolve against
            // Build. With /nostdlib, mscorlib.dll and the other references are taken from there as
            // well.
            Directory.SetCurrentDirectory(Application.StartupPath + "\\Build\\");

            // The interface is generated and compiled first. Any failure stops before Driver.cs is
            // produced.
            String infaceData = this.GetDriverInterfaceData(Application.StartupPath + "\\Template\\Modbus", this.txtDriverName.Text);

            if (infaceData.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("[编译失败]驱动接口文件为空", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Directory.SetCurrentDirectory(currentPath);
                this.Cursor = cursor;
                return;
            }
            String driverName = this.txtDriverName.Text;

            String autoFile = Application.StartupPath + "\\Build\\Driver_Interface.cs";
            // Deleting first and then writing leaves only the freshly generated text in the file
            // csc compiles.
            if (System.IO.File.Exists(autoFile))
            {
                System.IO.File.Delete(autoFile);
            }
            // A StreamWriter built from a path alone writes UTF-8 without a byte order mark.
            System.IO.TextWriter textForComp = new System.IO.StreamWriter(autoFile);
            textForComp.Write(infaceData);
            textForComp.Close();
            proc.StartInfo.FileName = this.CSCFile;
            // Example: driver name Meter gives /out:Meter_Interface.dll from Driver_Interface.cs.
            // The references are mscorlib and two libraries, all resolved in Build.
            proc.StartInfo.Arguments = "/nologo /nostdlib /debug /r:mscorlib.dll;JaldeDor.IOI.dll;JaldeDor.Utility.dll  /target:library /out:" + driverName + "_Interface.dll Driver_Interface.cs";
            proc.StartInfo.ErrorDialog = true;
            proc.StartInfo.RedirectStandardOutput = true;  //重定向控制台输出
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.UseShellExecute = false;  //禁用操作系统外壳程序启动程序
            proc.StartInfo.CreateNoWindow = true;
            proc.Start();
            // Both streams are read fully into one string, and any text in it counts as failure
            // below.
            string info = proc.StandardError.ReadToEnd() + proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();


            // Because /nologo removes the banner, any output from csc, including a warning, is
            // treated as a failed build.
            if (info.Length != 0)
            {
                MessageBox.Show("[编译失败]" + info, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Directory.SetCurrentDirectory(currentPath);
                this.Cursor = cursor;
                return;
            }

            // For an over-wide V span, GetDriverData shows its own warning and this failure
            // message follows it.
            infaceData = this.GetDriverData(Application.StartupPath + "\\Template\\Modbus", this.txtDriverName.Text);
            if (infaceData.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("[编译失败]驱动文件为空", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Directory.SetCurrentDirectory(currentPath);
                this.Cursor = cursor;
                return;
            }

            autoFile = Application.StartupPath + "\\Build\\Driver.cs";
            if (System.IO.File.Exists(autoFile))
            {
                System.IO.File.Delete(autoFile);
            }
            textForComp = new System.IO.StreamWriter(autoFile);
            textForComp.Write(infaceData);
            textForComp.Close();

            // The same Process object is reused, so the redirect and no-shell settings from the
            // first run carry over.
            proc.StartInfo.FileName = this.CSCFile;
            // Example: driver name Meter gives /out:Meter.dll. The protocol, serial port and
            // interface libraries are all referenced from Build.
            proc.StartInfo.Arguments = "/nologo /nostdlib /debug  /unsafe /r:mscorlib.dll;JaldeDor.IOI.dll;JaldeDor.Utility.dll;CydeVo.SerialPort.dll;JaldeDor.Protocol.Interface.dll;JaldeDor.Protocol.ModbusRTU.dll;JaldeDor.Protocol.ModbusASCII.dll /target:library /out:"
                + driverName + ".dll Driver.cs";
            proc.StartInfo.ErrorDialog = true;
            proc.StartInfo.RedirectStandardOutput = true;  //重定向控制台输出
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.UseShellExecute = false;  //禁用操作系统外壳程序启动程序
            proc.StartInfo.CreateNoWindow = true;
            proc.Start();
            info = proc.StandardError.ReadToEnd() + proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();


            if (info.Length != 0)
            {
                MessageBox.Show("[编译失败]" + info, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Directory.SetCurrentDirectory(currentPath);
                this.Cursor = cursor;
                return;
            }

            // StandardOutput can only be read here because RedirectStandardOutput was already set
            // on proc by the earlier csc runs.
            proc.StartInfo.FileName = Application.StartupPath + "\\Build\\MetaDataProcessor.exe";
            String pedoc = "Driver.pe";
            // Example: driver name Meter parses Meter.dll and writes Driver.pe, with the -endian
            // le and -minimize options.
            proc.StartInfo.Arguments = "-parse " + driverName + ".dll -endian le -minimize -compile \"" + pedoc + "\""; //310主控的大小端是 le
            proc.Start();
            // Only standard output is read here, and any text in it is treated as failure.
            info = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            if (info.Length > 0)
            {
                MessageBox.Show("[编译失败]" + info, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Directory.SetCurrentDirectory(currentPath);
                this.Cursor = cursor;
                return;
            }

            // Restored before the folder dialog. The copy below uses full paths under StartupPath,
            // so it does not depend on the working directory.
            Directory.SetCurrentDirectory(currentPath);
            this.Cursor = cursor;

            FolderBrowserDialog sfd = new FolderBrowserDialog();
            sfd.Description = "请选择输出驱动的文件夹";
            if (DefaultDir.Length > 0)
            {
                sfd.SelectedPath = DefaultDir;
            }
            // If the folder dialog is cancelled, the outputs stay only in Build, and the
            // completion message below still appears.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                DefaultDir = sfd.SelectedPath;

                // The interface library is delivered under the plain driver name, and Driver.pe is
                // renamed to match it. Existing files at the target are overwritten.
                String driverInterlaceFile = Application.StartupPath + "\\Build\\" + driverName + "_Interface.dll";
                String InterlacePEFile = Application.StartupPath + "\\Build\\Driver.pe";
                // Example: folder C:\out and name Meter copy Meter_Interface.dll to
                // C:\out\Meter.dll and Driver.pe to C:\out\Meter.pe.
                String driverInterlaceObjFile = DefaultDir + "\\" + this.txtDriverName.Text + ".dll";
                String InterlaceObjPEFile = DefaultDir + "\\" + this.txtDriverName.Text + ".pe";

                try
                {
                    System.IO.File.Copy(driverInterlaceFile, driverInterlaceObjFile, true);
                    System.IO.File.Copy(InterlacePEFile, InterlaceObjPEFile, true);
                }
                catch (Exception copyFail)
                {
                    System.Windows.Forms.MessageBox.Show("[拷贝文件失败]" + copyFail.Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // A copy failure returns before the completion message.
                    return;
                }
            }

            System.Windows.Forms.MessageBox.Show("编译完毕", AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Disposes the designer container when there is one, then lets the base Form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. The list contents set here fix index
        /// meanings that the handlers rely on: cmbDataType order maps to ModbusType, cmbDataArea
        /// order to ModbusArea, cmbBaudRate index 3 is 9600, and the first letters of the cmbParity
        /// items give n, o, e, m and s. The lvItem columns are added with the address column third.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvItem = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.label3 = new Label();
            this.txtValueName = new TextBox();
            this.txtValueID = new TextBox();
            this.label2 = new Label();
            this.label4 = new Label();
            this.cmbDataType = new ComboBox();
            this.cmbByteOrder = new ComboBox();
            this.label7 = new Label();
            this.txtDataAddr = new TextBox();
            this.label5 = new Label();
            this.btnEdit = new Button();
            this.btnDown = new Button();
            this.btnUP = new Button();
            this.btnDel = new Button();
            this.btnAdd = new Button();
            this.lblFlag = new Label();
            this.cmbParity = new ComboBox();
            this.tscDeviceAddr = new ComboBox();
            this.label1 = new Label();
            this.cmbDataBits = new ComboBox();
            this.label6 = new Label();
            this.label8 = new Label();
            this.cmbStopBits = new ComboBox();
            this.cmbBaudRate = new ComboBox();
            this.label9 = new Label();
            this.groupBox1 = new GroupBox();
            this.label15 = new Label();
            this.txtDriverDeviceType = new TextBox();
            this.label17 = new Label();
            this.txtDriverManufacturer = new TextBox();
            this.label14 = new Label();
            this.txtDriverDeveloper = new TextBox();
            this.label13 = new Label();
            this.txtDriverVer = new TextBox();
            this.label12 = new Label();
            this.txtDriverExplain = new TextBox();
            this.label11 = new Label();
            this.txtDriverName = new TextBox();
            this.chkAscII = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.btnTestRun = new Button();
            this.cmbCode = new ComboBox();
            this.label10 = new Label();
            this.cmbDataArea = new ComboBox();
            this.label16 = new Label();
            this.btnOK = new Button();
            this.btnLoad = new Button();
            this.btnSave = new Button();
            this.btnCompile = new Button();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvItem
            // 
            this.lvItem.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader6,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5});
            this.lvItem.FullRowSelect = true;
            this.lvItem.Location = new Point(12, 258);
            this.lvItem.Name = "lvItem";
            this.lvItem.Size = new Size(622, 315);
            this.lvItem.TabIndex = 2;
            this.lvItem.UseCompatibleStateImageBehavior = false;
            this.lvItem.View = View.Details;
            this.lvItem.MouseClick += new MouseEventHandler(this.lvItem_MouseClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "变量名称";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "标识符";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "数据地址";
            this.columnHeader6.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "数据类型";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "字节序";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "运算表达式";
            this.columnHeader5.Width = 120;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1});
            this.statusStrip1.Location = new Point(0, 583);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(710, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(35, 17);
            this.toolStripStatusLabel1.Text = "就绪.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(21, 27);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "变量名称";
            // 
            // txtValueName
            // 
            this.txtValueName.Location = new Point(79, 21);
            this.txtValueName.Name = "txtValueName";
            this.txtValueName.Size = new Size(126, 21);
            this.txtValueName.TabIndex = 10;
            // 
            // txtValueID
            // 
            this.txtValueID.Location = new Point(274, 21);
            this.txtValueID.Name = "txtValueID";
            this.txtValueID.Size = new Size(126, 21);
            this.txtValueID.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(215, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "标识符";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(215, 58);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "数据类型";
            // 
            // cmbDataType
            // 
            this.cmbDataType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Items.AddRange(new object[] {
                "Int16",
                "UInt16",
                "Int32",
                "UInt32",
                "Float"});
            this.cmbDataType.Location = new Point(274, 55);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new Size(126, 20);
            this.cmbDataType.TabIndex = 40;
            this.cmbDataType.SelectedIndexChanged += new EventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // cmbByteOrder
            // 
            this.cmbByteOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbByteOrder.FormattingEnabled = true;
            this.cmbByteOrder.Location = new Point(468, 54);
            this.cmbByteOrder.Name = "cmbByteOrder";
            this.cmbByteOrder.Size = new Size(126, 20);
            this.cmbByteOrder.TabIndex = 45;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(412, 58);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 12);
            this.label7.TabIndex = 44;
            this.label7.Text = "字节顺序";
            // 
            // txtDataAddr
            // 
            this.txtDataAddr.Location = new Point(79, 54);
            this.txtDataAddr.MaxLength = 4;
            this.txtDataAddr.Name = "txtDataAddr";
            this.txtDataAddr.Size = new Size(126, 21);
            this.txtDataAddr.TabIndex = 47;
            this.txtDataAddr.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(20, 58);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 12);
            this.label5.TabIndex = 46;
            this.label5.Text = "数据地址";
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEdit.Location = new Point(644, 318);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(53, 27);
            this.btnEdit.TabIndex = 65;
            this.btnEdit.Text = "更新";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDown.Location = new Point(644, 378);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(53, 27);
            this.btnDown.TabIndex = 64;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnUP
            // 
            this.btnUP.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnUP.Location = new Point(644, 348);
            this.btnUP.Name = "btnUP";
            this.btnUP.Size = new Size(53, 27);
            this.btnUP.TabIndex = 63;
            this.btnUP.Text = "上移";
            this.btnUP.UseVisualStyleBackColor = true;
            this.btnUP.Click += new EventHandler(this.btnUP_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDel.Location = new Point(644, 288);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(53, 27);
            this.btnDel.TabIndex = 62;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAdd.Location = new Point(644, 258);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(53, 27);
            this.btnAdd.TabIndex = 61;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // lblFlag
            // 
            this.lblFlag.AutoSize = true;
            this.lblFlag.Location = new Point(20, 92);
            this.lblFlag.Name = "lblFlag";
            this.lblFlag.Size = new Size(53, 12);
            this.lblFlag.TabIndex = 67;
            this.lblFlag.Text = "设备地址";
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Items.AddRange(new object[] {
                "None",
                "Odd",
                "Even",
                "Mark",
                "Space"});
            this.cmbParity.Location = new Point(320, 88);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new Size(54, 20);
            this.cmbParity.TabIndex = 74;
            // 
            // tscDeviceAddr
            // 
            this.tscDeviceAddr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tscDeviceAddr.FormattingEnabled = true;
            this.tscDeviceAddr.Location = new Point(76, 88);
            this.tscDeviceAddr.Name = "tscDeviceAddr";
            this.tscDeviceAddr.Size = new Size(66, 20);
            this.tscDeviceAddr.TabIndex = 66;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(276, 92);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 75;
            this.label1.Text = "校验位";
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDataBits.FormattingEnabled = true;
            this.cmbDataBits.Items.AddRange(new object[] {
                "7",
                "8"});
            this.cmbDataBits.Location = new Point(437, 88);
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Size = new Size(42, 20);
            this.cmbDataBits.TabIndex = 72;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(388, 92);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 12);
            this.label6.TabIndex = 73;
            this.label6.Text = "数据位";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(152, 92);
            this.label8.Name = "label8";
            this.label8.Size = new Size(41, 12);
            this.label8.TabIndex = 69;
            this.label8.Text = "波特率";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Items.AddRange(new object[] {
                "0",
                "1",
                "2",
                "1.5"});
            this.cmbStopBits.Location = new Point(534, 88);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new Size(44, 20);
            this.cmbStopBits.TabIndex = 70;
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[] {
                "1200",
                "2400",
                "4800",
                "9600",
                "19200",
                "38400",
                "57600",
                "115200"});
            this.cmbBaudRate.Location = new Point(195, 88);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new Size(71, 20);
            this.cmbBaudRate.TabIndex = 68;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(489, 92);
            this.label9.Name = "label9";
            this.label9.Size = new Size(41, 12);
            this.label9.TabIndex = 71;
            this.label9.Text = "停止位";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtDriverDeviceType);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.txtDriverManufacturer);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtDriverDeveloper);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.txtDriverVer);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtDriverExplain);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtDriverName);
            this.groupBox1.Controls.Add(this.chkAscII);
            this.groupBox1.Controls.Add(this.lblFlag);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cmbParity);
            this.groupBox1.Controls.Add(this.cmbBaudRate);
            this.groupBox1.Controls.Add(this.tscDeviceAddr);
            this.groupBox1.Controls.Add(this.cmbStopBits);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cmbDataBits);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new Point(12, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(686, 123);
            this.groupBox1.TabIndex = 76;
            this.groupBox1.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(412, 60);
            this.label15.Name = "label15";
            this.label15.Size = new Size(53, 12);
            this.label15.TabIndex = 87;
            this.label15.Text = "设备类型";
            // 
            // txtDriverDeviceType
            // 
            this.txtDriverDeviceType.Location = new Point(468, 58);
            this.txtDriverDeviceType.Name = "txtDriverDeviceType";
            this.txtDriverDeviceType.Size = new Size(126, 21);
            this.txtDriverDeviceType.TabIndex = 88;
            this.txtDriverDeviceType.Text = "YFDevice";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(215, 60);
            this.label17.Name = "label17";
            this.label17.Size = new Size(41, 12);
            this.label17.TabIndex = 85;
            this.label17.Text = "制造商";
            // 
            // txtDriverManufacturer
            // 
            this.txtDriverManufacturer.Location = new Point(274, 55);
            this.txtDriverManufacturer.Name = "txtDriverManufacturer";
            this.txtDriverManufacturer.Size = new Size(126, 21);
            this.txtDriverManufacturer.TabIndex = 86;
            this.txtDriverManufacturer.Text = "JaldeDor(叶帆科技)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(412, 28);
            this.label14.Name = "label14";
            this.label14.Size = new Size(53, 12);
            this.label14.TabIndex = 83;
            this.label14.Text = "驱动作者";
            // 
            // txtDriverDeveloper
            // 
            this.txtDriverDeveloper.Location = new Point(468, 26);
            this.txtDriverDeveloper.Name = "txtDriverDeveloper";
            this.txtDriverDeveloper.Size = new Size(126, 21);
            this.txtDriverDeveloper.TabIndex = 84;
            this.txtDriverDeveloper.Text = "dalvitro";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(215, 28);
            this.label13.Name = "label13";
            this.label13.Size = new Size(53, 12);
            this.label13.TabIndex = 81;
            this.label13.Text = "驱动版本";
            // 
            // txtDriverVer
            // 
            this.txtDriverVer.Location = new Point(274, 23);
            this.txtDriverVer.Name = "txtDriverVer";
            this.txtDriverVer.Size = new Size(126, 21);
            this.txtDriverVer.TabIndex = 82;
            this.txtDriverVer.Text = "1.0.0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(18, 61);
            this.label12.Name = "label12";
            this.label12.Size = new Size(53, 12);
            this.label12.TabIndex = 79;
            this.label12.Text = "驱动说明";
            // 
            // txtDriverExplain
            // 
            this.txtDriverExplain.Location = new Point(76, 55);
            this.txtDriverExplain.Name = "txtDriverExplain";
            this.txtDriverExplain.Size = new Size(126, 21);
            this.txtDriverExplain.TabIndex = 80;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(19, 28);
            this.label11.Name = "label11";
            this.label11.Size = new Size(53, 12);
            this.label11.TabIndex = 77;
            this.label11.Text = "驱动名称";
            // 
            // txtDriverName
            // 
            this.txtDriverName.Location = new Point(77, 23);
            this.txtDriverName.Name = "txtDriverName";
            this.txtDriverName.Size = new Size(126, 21);
            this.txtDriverName.TabIndex = 78;
            // 
            // chkAscII
            // 
            this.chkAscII.AutoSize = true;
            this.chkAscII.Location = new Point(616, 90);
            this.chkAscII.Name = "chkAscII";
            this.chkAscII.Size = new Size(54, 16);
            this.chkAscII.TabIndex = 76;
            this.chkAscII.Text = "AscII";
            this.chkAscII.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnTestRun);
            this.groupBox2.Controls.Add(this.cmbCode);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.cmbDataArea);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtValueName);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtValueID);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtDataAddr);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.cmbByteOrder);
            this.groupBox2.Controls.Add(this.cmbDataType);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new Point(12, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(686, 128);
            this.groupBox2.TabIndex = 77;
            this.groupBox2.TabStop = false;
            // 
            // btnTestRun
            // 
            this.btnTestRun.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnTestRun.Location = new Point(599, 88);
            this.btnTestRun.Name = "btnTestRun";
            this.btnTestRun.Size = new Size(25, 22);
            this.btnTestRun.TabIndex = 66;
            this.btnTestRun.Text = "T";
            this.btnTestRun.UseVisualStyleBackColor = true;
            this.btnTestRun.Click += new EventHandler(this.btnTestRun_Click);
            // 
            // cmbCode
            // 
            this.cmbCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbCode.FormattingEnabled = true;
            this.cmbCode.Items.AddRange(new object[] {
                "$Value / 10.0",
                "$Value * 10",
                "($Value / 100.0).ToString(\"F2\")"});
            this.cmbCode.Location = new Point(79, 89);
            this.cmbCode.Name = "cmbCode";
            this.cmbCode.Size = new Size(515, 20);
            this.cmbCode.TabIndex = 65;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(8, 93);
            this.label10.Name = "label10";
            this.label10.Size = new Size(65, 12);
            this.label10.TabIndex = 64;
            this.label10.Text = "运算表达式";
            // 
            // cmbDataArea
            // 
            this.cmbDataArea.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDataArea.FormattingEnabled = true;
            this.cmbDataArea.Items.AddRange(new object[] {
                "开关量输出(00000)",
                "开关量输入(10000)",
                "模拟量输入(30000)",
                "保持寄存器(40000)"});
            this.cmbDataArea.Location = new Point(468, 22);
            this.cmbDataArea.Name = "cmbDataArea";
            this.cmbDataArea.Size = new Size(126, 20);
            this.cmbDataArea.TabIndex = 49;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(411, 27);
            this.label16.Name = "label16";
            this.label16.Size = new Size(53, 12);
            this.label16.TabIndex = 48;
            this.label16.Text = "数据区域";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.Location = new Point(644, 524);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(53, 49);
            this.btnOK.TabIndex = 78;
            this.btnOK.Text = "导出为C#工程";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnLoad.Location = new Point(644, 421);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new Size(53, 27);
            this.btnLoad.TabIndex = 79;
            this.btnLoad.Text = "导入";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSave.Location = new Point(645, 451);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(53, 27);
            this.btnSave.TabIndex = 80;
            this.btnSave.Text = "导出";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCompile
            // 
            this.btnCompile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCompile.Location = new Point(645, 481);
            this.btnCompile.Name = "btnCompile";
            this.btnCompile.Size = new Size(53, 27);
            this.btnCompile.TabIndex = 81;
            this.btnCompile.Text = "编译";
            this.btnCompile.UseVisualStyleBackColor = true;
            this.btnCompile.Click += new EventHandler(this.btnCompile_Click);
            // 
            // frmModbusDriver
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(710, 605);
            this.Controls.Add(this.btnCompile);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUP);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lvItem);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmModbusDriver";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Modbus驱动开发向导";
            this.Load += new EventHandler(this.frmModbusDriver_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
