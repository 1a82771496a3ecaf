/*
 * Holds one YFIOS project (header, IO data, devices and strategies) and turns it into an XML
 * project file, a packed binary runtime image, or a semicolon-joined parameter summary. Static
 * state shared by all instances holds the driver plug-ins found by EnumDriver and the device
 * descriptions found by EnumDevice. For drivers this means their metadata, .pe runtime paths and
 * optional config plug-ins. CreatePEX depends on EnumDriver having run first, because it resolves
 * each device's DriverID through dicDriverPath. Plug-ins are loaded by reflection, and the first
 * exported type implementing the wanted interface is instantiated. The path helpers convert
 * between stored relative strategy paths and absolute ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace JaldeDor {
    /// <summary>
    /// 应用信息事件委托
    /// </summary>
    /// <param name="info">事件信息</param>
    public delegate void ApplicationEventHandler(object sender,string info);
    /// <summary>
    /// YFIOS 应用程序
    /// </summary>
    public class YFIOS_Application
    {
        /// <summary>
        /// 应用程序信息事件
        /// </summary>
        public event ApplicationEventHandler ApplicationEvent;
        /// <summary>
        /// 主版本，每次升级该参数必须+1
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static uint g_Versions=1;
        /// <summary>
        /// 应用程序固定地址 0X00
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static uint g_ApplicationAddr=0X00000000;
        /// <summary>
        /// 设备最大信道数
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public readonly static int g_MaxChannelCount=128;
        /// <summary>
        /// YFIOS支持的最大策略数
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public readonly static int g_MaxStrategyCount=32;
        /// <summary>
        /// 应用程序头大小
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public readonly static uint g_ApplicationHeadSize=228;
        /// <summary>
        /// 通道头大小
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public readonly static uint g_ChannelHeadSize=52;
        /// <summary>
        /// 设备头大小
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public readonly static uint g_DeviceHeadSize=164;
        /// <summary>
        /// 策略头大小
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public readonly static uint g_StrategyHeadSize=52;
        /// <summary>
        /// 策略模型大小
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public readonly static uint g_StrategyModeSize=40;
        /// <summary>
        /// 多IO数据大小
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public readonly static uint g_IOItemSize=64;
        /// <summary>
        /// IO数据大小
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public readonly static uint g_IODataSize=128;
        /// <summary>
        /// 应用程序配置数据
        /// </summary>
        public byte[] Config;
        /// <summary>
        /// 应用程序配置接口
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IConfig iConfig;
        /// <summary>
        /// 应用程序配置参数
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ConfigParameter g_ConfigParameter
        {
            get
            {
                // Rebuilt from the current lists on every get, so the arrays belong to the caller
                // and editing them does not change lstIOData, lstDevice or lstStrategy.
                ConfigParameter cp=new ConfigParameter();
                cp.IODataNames=new string[lstIOData.Count];
                int index=0;
                foreach(IOData d in lstIOData)
                {
                    // Eight fields in the fixed order Name;Type;Value;Comment;RWMode;RWFlag;LO;HO.
                    // A null field contributes an empty string, because string concatenation
                    // treats null as empty.
                    cp.IODataNames[index++]=d.Name+";"+d.Type+";"+d.Value+";"+d.Comment+";"+d.RWMode+";"+d.RWFlag+";"+d.LO+";"+d.HO;
                }
                // The index is reset before each array so every array is filled from slot 0.
                index=0;
                cp.DeviceNames=new string[lstDevice.Count];
                foreach(YFIOS_Device dev in lstDevice)
                {
                    cp.DeviceNames[index++]=dev.head.Name+";"+dev.DriverID+";"+dev.Explanation;
                }
                index=0;
                cp.StrategyNames=new string[lstStrategy.Count];
                foreach(YFIOS_Strategy ss in lstStrategy)
                {
                    cp.StrategyNames[index++]=ss.head.Name+";"+ss.InternalName+";"+ss.FileName+";"+ss.Explanation;
                }
                return cp;
            }
        }
        /// <summary>
        /// 应用程序信息
        /// </summary>
        public ApplicationHead head=new ApplicationHead();
        /// <summary>
        /// 应用程序说明
        /// </summary>
        public string Explanation="";
        /// <summary>
        /// 总设备清单
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static List<DeviceDescriptions> lstDeviceDescriptions=new List<DeviceDescriptions>();
        /// <summary>
        /// 用户设备清单
        /// </summary>
        public List<YFIOS_Device> lstDevice= new List<YFIOS_Device>();
        /// <summary>
        /// 用户策略清单
        /// </summary>
        public List<YFIOS_Strategy> lstStrategy=new List<YFIOS_Strategy>();
        /// <summary>
        /// 用户IO数据清单
        /// </summary>
        public List<IOData> lstIOData=new List<IOData>();
        /// <summary>
        /// 驱动动态库清单
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static Dictionary<string,DriverInfo> dicDriver=new Dictionary<string, DriverInfo>();
        /// <summary>
        /// 用户策略内容
        /// </summary>
        public string UserStrategy="";
        /// <summary>
        /// 构造函数
        /// </summary>
        public YFIOS_Application()
        {
            // Stamps the current format version. XmlSerializer runs this constructor before
            // filling members, so a loaded project ends up with the Ver stored in its XML if that
            // element is present.
            head.Ver=g_Versions;
        }
        /// <summary>
        /// 保存项目
        /// </summary>
        /// <param name="strXmlFile"></param>
        /// <returns></returns>
        public bool XMLSerializer(string strXmlFile)
        {
            // Extra types handed to XmlSerializer so that the nested header and list element types
            // are known when the serializer is built. XMLDeserialize passes the same array so both
            // directions agree.
            Type[] types=new Type[]{typeof(ApplicationHead),typeof(YFIOS_Device),typeof(DeviceHead),typeof(IOItem),typeof(YFIOS_Strategy),typeof(IOData)};
            try
            {
                // FileMode.Create truncates an existing file. Static members and members marked
                // XmlIgnore, such as iConfig and the driver tables, are not written.
                using (Stream stream = new FileStream(strXmlFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(YFIOS_Application),types);
                    xs.Serialize(stream, this);
                    stream.Close();
                    return true;
                }
            }
            catch(Exception ex)
            {
                // Any failure in opening, writing or serializing is shown in a warning box instead
                // of being thrown, so callers only see false.
                MessageBox.Show("项目保存失败:"+ex.Message.ToString(),"YFIOs",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return false;
            }                        
        }
        /// <summary>
        /// 打开项目
        /// </summary>
        /// <param name="strXmlFile"></param>
        /// <returns></returns>
        public static YFIOS_Application XMLDeserialize(string strXmlFile)
        {
            Type[] types=new Type[]{typeof(ApplicationHead),typeof(YFIOS_Device),typeof(DeviceHead),typeof(IOItem),typeof(YFIOS_Strategy),typeof(IOData)};
            try
            {
                // Null is returned on any failure, so callers must check the result before use.
                using (Stream stream = new FileStream(strXmlFile, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(YFIOS_Application), types);
                    YFIOS_Application app = (YFIOS_Application)xs.Deserialize(stream);
                    stream.Close();
                    FileInfo fi=new FileInfo(strXmlFile);
                    // Repairs strategy paths after loading. If a FileName does not exist when
                    // resolved against the project folder by AbsolutePath, and contains no ":\",
                    // the folder and a backslash are prepended. For example, project folder D:\P
                    // and FileName s.pe becomes D:\P\s.pe. Names that already resolve to an
                    // existing file, or that contain a drive marker, stay as stored.
                    for(int i=0;i<app.lstStrategy.Count;i++)
                    {
                        if((!File.Exists(AbsolutePath(app.lstStrategy[i].FileName,fi.DirectoryName)))&&(app.lstStrategy[i].FileName.IndexOf(":\\")<0))
                        {
                            app.lstStrategy[i].FileName=fi.DirectoryName+@"\"+app.lstStrategy[i].FileName;
                        }
                    }
                    return app;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("项目打开失败:"+ex.Message.ToString(),"YFIOs",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return null;
            }            
        } 

        /// <summary>
        /// 创建可运行版本
        /// </summary>
        /// <param name="file"></param>
        /// <param name="lstBox"></param>
        /// <returns></returns>
        public bool CreatePEX(string file,ListBox lstBox)
        {
            
            // Builds the image in two passes over the same data. The first pass sums the size of
            // every header and config block, so addr ends just past them. The second pass writes
            // those blocks and hands out PeAddr offsets, starting at addr, to each distinct driver
            // and strategy image. The images themselves are then appended in the same order.
            // Progress and errors go to lstBox, and any failure returns false.
            try
            {                
                // The old file is deleted before opening with OpenOrCreate, so no bytes from a
                // longer earlier build remain after the new end.
                if (System.IO.File.Exists(file))
                {
                    System.IO.File.Delete(file);
                }               
                FileInfo fi=new FileInfo(file);
                // Driver images are resolved against the program folder (baseDir1). Strategy
                // images are resolved against the output file's folder (baseDir2).
                string baseDir1=Application.StartupPath;
                string baseDir2=fi.DirectoryName;
                System.IO.Stream stream=new System.IO.FileStream(file,FileMode.OpenOrCreate);
                System.IO.BinaryWriter br = new System.IO.BinaryWriter(stream);
                // This local table hides the static dicDriver. It is keyed by DriverID, so all
                // devices using the same driver share one image.
                Dictionary<string,YFIOS_PeInfo> dicDriver=new Dictionary<string, YFIOS_PeInfo>();
                Dictionary<string,YFIOS_PeInfo> dicStrategy=new Dictionary<string, YFIOS_PeInfo>();
                //统计应用大小
                uint addr=g_ApplicationHeadSize;
                // Scratch buffer for fixed-width string fields. Each string is encoded, copied
                // into the zeroed buffer, and only the field width is written, so short strings
                // are zero-padded and long ones are cut off. A string longer than 256 bytes makes
                // Array.Copy throw, and the outer catch then fails the build.
                byte[] tmp=new byte[256];
                //应用头
                byte[] bName=null;
                //获取配置数据大小
                addr+=Config==null?0:(uint)Config.Length; 
                //IO数据
                addr+=(uint)lstIOData.Count*g_IODataSize;
                //创建通道清单
                List<YFIOS_Channel> node=new List<YFIOS_Channel>();
                // Groups devices into channels by ConnMode plus PortAddr, in first-seen order. A
                // new channel starts disabled and synchronous (ChannelMode 1). A later device on
                // the same port with a different PortConfig switches it to mode 0. Example:
                // devices A and B on port 1 with different PortConfig, and C on port 2, give two
                // channels, the first in mode 0.
                foreach(YFIOS_Device d in lstDevice)
                {
                    bool bFind=false;
                    if(node.Count>0)
                    {
                        foreach(YFIOS_Channel cc in node)
                        {
                            if((cc.head.ConnMode==d.head.ConnMode)&&(cc.head.PortAddr==d.head.PortAddr))
                            {
                                //波特率不相同，则设置信道为异步信道
                                if(cc.head.PortConfig!=d.head.PortConfig)
                                {
                                    cc.head.ChannelMode=0;
                                }
                                cc.lstItem.Add(d);
                                bFind=true;
                                break;
                            }
                        }
                    }
                    //如果没有找到信道则创建一个
                    if((node.Count==0)||(!bFind))
                    {
                        YFIOS_Channel cc=new YFIOS_Channel();
                        cc.lstItem=new List<YFIOS_Device>();
                        
                        cc.lstItem.Add(d);
                        cc.head.Disabled=1;
                        cc.head.ConnMode=d.head.ConnMode;
                        cc.head.PortAddr=d.head.PortAddr;
                        cc.head.PortConfig=d.head.PortConfig;
                        cc.head.ChannelMode=1;//先定义为同步信道，后续再修改
                        cc.head.DeviceCount=0;
                        node.Add(cc);
                    }
                    //一个设备只要启用都启用设备
                    if((d.head.Scantime>0)&&(d.head.Disabled==0))
                    {
                        // Find returns the channel that just received d, whether it was found
                        // above or newly created. Any one active device (Scantime above zero,
                        // Disabled 0) enables its whole channel.
                        node.Find(c=>c.lstItem.Contains(d)).head.Disabled=0;
                    }
                }
                //信道头
                addr+=(uint)(g_ChannelHeadSize*node.Count);
                //设备头
                addr+=(uint)(g_DeviceHeadSize*lstDevice.Count);
                //IO设备
                foreach(YFIOS_Device d in lstDevice)
                {
                    addr+=(uint)(d.lstItem.Count*g_IOItemSize);
                    addr+=(uint)(d.Config==null?0:d.Config.Length);
                }
                //策略
                addr+=(uint)(lstStrategy.Count*g_StrategyHeadSize);
                // ModeCount is fixed here so the size pass and the strategy records written later
                // use the same count.
                foreach(YFIOS_Strategy ss in lstStrategy)
                {
                    ss.head.ModeCount=(uint)ss.lstMode.Count;
                    addr+=ss.head.ModeCount*g_StrategyModeSize;
                    addr+=(uint)(ss.Config==null?0:ss.Config.Length);
                }

                //>>>>>>>>>>>>>>>写运行文件<<<<<<<<<<<<<<<
                //写文件头
                lstBox.Items.Add(">>> 添加应用信息头");
                // Size-pass example: no application config, 2 IO data, 1 channel, and 1 device
                // with 3 items and no config gives 228+2*128+52+164+3*64 = 892. The first driver
                // image is then placed at offset 892. Everything written from here on must match
                // those sizes byte for byte.
                bName=System.Text.Encoding.ASCII.GetBytes(head.Flag);
                Array.Clear(tmp,0,tmp.Length);
                Array.Copy(bName,0,tmp,0,bName.Length);
                // The Flag field is 8 bytes wide.
                br.Write(tmp,0,8);
                br.Write(head.Ver);
                // Each size is stored in head as it is written, so head records the layout used by
                // this build.
                br.Write(head.ApplicationHeadSize=g_ApplicationHeadSize);
                br.Write(head.ChannelHeadSize=g_ChannelHeadSize);
                br.Write(head.DeviceHeadSize=g_DeviceHeadSize);
                br.Write(head.StrategyHeadSize=g_StrategyHeadSize);
                br.Write(head.StrategyModeSize=g_StrategyModeSize);
                br.Write(head.IOItemSize=g_IOItemSize);
                br.Write(head.IODataSize=g_IODataSize);
                bName=System.Text.Encoding.ASCII.GetBytes(head.Name);
                Array.Clear(tmp,0,tmp.Length);
                Array.Copy(bName,0,tmp,0,bName.Length);
                br.Write(tmp,0,32);
                byte[] bServer=System.Text.Encoding.ASCII.GetBytes(head.Server);
                Array.Clear(tmp,0,tmp.Length);
                Array.Copy(bServer,0,tmp,0,bServer.Length);
                br.Write(tmp,0,128);
                br.Write(head.MaxDBCount);
                br.Write(head.MaxBCCount);
                br.Write(head.IODataCount=(uint)lstIOData.Count);
                br.Write(head.ChannelCount=(uint)node.Count);
                br.Write(head.StrategyCount=(uint)lstStrategy.Count);
                br.Write(head.DebugMode);
                // A null Config is written as size 0, and no config bytes follow.
                br.Write(head.ConfigSize=Config==null?0:(uint)Config.Length);
                //写配置数据
                if(head.ConfigSize>0)
                {
                    br.Write(Config,0,(int)head.ConfigSize);
                }
                //写IO数据
                foreach(IOData d in lstIOData)
                {                    
                    // IO data record widths are 32+2+32+26+2+2+16+16 = 128, which equals
                    // g_IODataSize. Name, Value and Comment are UTF-8, so non-ASCII text uses more
                    // bytes of its width. The other fields are ASCII.
                    lstBox.Items.Add(">>> 添加IO数据:"+d.Name);
                    bName=System.Text.Encoding.UTF8.GetBytes(d.Name);
                    Array.Clear(tmp,0,tmp.Length);
                    Array.Copy(bName,0,tmp,0,bName.Length);
                    br.Write(tmp,0,32);
                    byte[] bType=System.Text.Encoding.ASCII.GetBytes(d.Type);
                    Array.Clear(tmp,0,tmp.Length);
                    Array.Copy(bType,0,tmp,0,bType.Length);
                    br.Write(tmp,0,2);
                    byte[] bValue=System.Text.Encoding.UTF8.GetBytes(d.Value);
                    Array.Clear(tmp,0,tmp.Length);
                    Array.Copy(bValue,0,tmp,0,bValue.Length);
                    br.Write(tmp,0,32);
                    byte[] bComment=System.Text.Encoding.UTF8.GetBytes(d.Comment);
                    Array.Clear(tmp,0,tmp.Length);
                    Array.Copy(bComment,0,tmp,0,bComment.Length);
                    br.Write(tmp,0,26);
                    byte[] bRW=System.Text.Encoding.ASCII.GetBytes(d.RWMode);
                    Array.Clear(tmp,0,tmp.Length);
                    Array.Copy(bRW,0,tmp,0,bRW.Length);
                    br.Write(tmp,0,2);
                    byte[] bRWFlag=System.Text.Encoding.ASCII.GetBytes(d.RWFlag);
                    Array.Clear(tmp,0,tmp.Length);
                    Array.Copy(bRWFlag,0,tmp,0,bRWFlag.Length);
                    br.Write(tmp,0,2);
                    byte[] bLO=System.Text.Encoding.ASCII.GetBytes(d.LO);
                    Array.Clear(tmp,0,tmp.Length);
                    Array.Copy(bLO,0,tmp,0,bLO.Length);
                    br.Write(tmp,0,16);
                    byte[] bHO=System.Text.Encoding.ASCII.GetBytes(d.HO);
                    Array.Clear(tmp,0,tmp.Length);
                    Array.Copy(bHO,0,tmp,0,bHO.Length);
                    br.Write(tmp,0,16);
                }
                //写信道
                foreach(YFIOS_Channel cc in node)
                {
                    // Each channel record is followed immediately by its devices. Device order in
                    // the image therefore follows channel grouping, not lstDevice order.
                    lstBox.Items.Add(">>> 添加信道");
                    br.Write(cc.head.Disabled);
                    br.Write(cc.head.ChannelMode);
                    br.Write((int)cc.head.ConnMode);
                    br.Write(cc.head.PortAddr);
                    byte[] bCfg=System.Text.Encoding.ASCII.GetBytes(cc.head.PortConfig);
                    Array.Clear(tmp,0,tmp.Length);
                    Array.Copy(bCfg,0,tmp,0,bCfg.Length);
                    br.Write(tmp,0,32);
                    br.Write(cc.head.DeviceCount=(uint)cc.lstItem.Count);
                    //写设备
                    foreach(YFIOS_Device d in cc.lstItem)
                    {
                        lstBox.Items.Add(">>> 添加用户驱动:"+d.head.Name);
                        YFIOS_PeInfo pe=null;                
                        // The first device using a DriverID reserves that image's offset and size.
                        // Later devices with the same DriverID reuse them, so three such devices
                        // share one image and one PeAddr.
                        if(dicDriver.ContainsKey(d.DriverID))
                        {
                            pe=dicDriver[d.DriverID];
                        }
                        else
                        {
                            pe=new YFIOS_PeInfo();
                            // Looks up the static table filled by EnumDriver. An unknown DriverID
                            // throws KeyNotFoundException outside the inner try, and the outer
                            // catch returns false.
                            pe.FileName=dicDriverPath[d.DriverID];
                            try
                            {
                                FileInfo f1=new FileInfo(pe.FileName);
                                // Only the file length is taken here. The bytes are read again
                                // when images are appended, and that data must have this same
                                // length for later offsets to hold.
                                pe.PeSize=(uint)f1.Length;
                                pe.PeAddr=addr;
                                addr+=pe.PeSize;
                            }
                            catch(Exception ex)
                            {
                                lstBox.Items.Add(">>> [ERR]"+ex.Message);
                                return false;
                            }
                            dicDriver.Add(d.DriverID,pe);                     
                        }                        
                        br.Write(d.head.Disabled);
                        bName=System.Text.Encoding.ASCII.GetBytes(d.head.Name);
                        Array.Clear(tmp,0,tmp.Length);
                        Array.Copy(bName,0,tmp,0,bName.Length);
                        br.Write(tmp,0,32);                        
                        br.Write(d.head.AutoFlag);
                        br.Write((int)d.head.ConnMode);
                        br.Write(d.head.PortAddr);
                        bCfg=System.Text.Encoding.ASCII.GetBytes(d.head.PortConfig);
                        Array.Clear(tmp,0,tmp.Length);
                        Array.Copy(bCfg,0,tmp,0,bCfg.Length);
                        br.Write(tmp,0,32);
                        br.Write(d.head.DeviceAddr);
                        byte[] bDevice=System.Text.Encoding.ASCII.GetBytes(d.head.DeviceConfig);
                        Array.Clear(tmp,0,tmp.Length);
                        Array.Copy(bDevice,0,tmp,0,bDevice.Length);
                        br.Write(tmp,0,32);                        
                        br.Write(d.head.Scantime);
                        br.Write(d.head.Overtime);
                        br.Write(d.head.ErrorScantime);
                        br.Write(d.head.ErrorMaxScantime);
                        br.Write(d.head.AcceptBufferLength);
                        br.Write(d.head.SendBufferLength);
                        br.Write(d.head.ReadDataBufferLength);
                        br.Write(d.head.DebugMode);
                        br.Write(d.head.IOItemCount=(uint)d.lstItem.Count);
                        br.Write(d.head.ConfigSize=d.Config==null?0:(uint)d.Config.Length);
                        // PeSize and PeAddr are copied into the device head, so the project
                        // objects keep the values from the last build.
                        br.Write(d.head.PeSize=pe.PeSize);
                        br.Write(d.head.PeAddr=pe.PeAddr);
                        //写配置
                        if(d.head.ConfigSize>0)
                        {
                            br.Write(d.Config,0,(int)d.head.ConfigSize);
                        }                        
                        //写多IO数据名称和配置参数
                        foreach(IOItem oi in d.lstItem)
                        {
                            lstBox.Items.Add(">>> 添加连接变量:"+oi.Name);
                            byte[] ioName=System.Text.Encoding.ASCII.GetBytes(oi.Name);
                            Array.Clear(tmp,0,tmp.Length);
                            Array.Copy(ioName,0,tmp,0,ioName.Length);
                            br.Write(tmp,0,32);
                            // Exactly eight Param values follow the 32-byte item name, so Param
                            // must hold at least eight entries.
                            for(int i=0;i<8;i++)
                            {
                                br.Write(oi.Param[i]);
                            }
                        }                        
                    }                    
                }
                //写策略                
                foreach(YFIOS_Strategy ss in lstStrategy)
                {
                    lstBox.Items.Add(">>> 添加策略:"+ss.head.Name);                    
                    YFIOS_PeInfo pe=null;
                    // Strategy images are keyed by strategy Name. Two strategies with the same
                    // name share the first one's image even if their FileNames differ.
                    if(dicStrategy.ContainsKey(ss.head.Name))
                    {
                        pe=dicStrategy[ss.head.Name];
                    }
                    else
                    {
                        pe=new YFIOS_PeInfo();
                        // The strategy file is resolved against the output file's folder.
                        pe.FileName=AbsolutePath(ss.FileName,baseDir2);
                        try
                        {
                            FileInfo f1=new FileInfo(pe.FileName);
                            pe.PeSize=(uint)f1.Length;
                            pe.PeAddr=addr;
                            addr+=pe.PeSize;
                        }
                        catch(Exception ex)
                        {
                            lstBox.Items.Add(">>> [ERR]"+ex.Message);
                            return false;
                        }
                        dicStrategy.Add(ss.head.Name,pe);                        
                    }                    
                    br.Write(ss.head.Disabled);
                    bName=System.Text.Encoding.ASCII.GetBytes(ss.head.Name);
                    Array.Clear(tmp,0,tmp.Length);
                    Array.Copy(bName,0,tmp,0,bName.Length);
                    br.Write(tmp,0,32);
                    // ModeCount comes from the size pass above.
                    br.Write((int)ss.head.ModeCount);
                    br.Write(ss.head.ConfigSize=ss.Config==null?0:(uint)ss.Config.Length);
                    br.Write(ss.head.PeSize=pe.PeSize);
                    br.Write(ss.head.PeAddr=pe.PeAddr);
                    //写策略配置数据
                    if(ss.head.ConfigSize>0)
                    {
                        br.Write(ss.Config,0,(int)ss.head.ConfigSize);
                    }                    
                    // Each mode record holds the run mode, a 32-byte device name and the scan
                    // time.
                    foreach(StrategyMode sm in ss.lstMode)
                    {
                        br.Write((int)sm.RunMode);
                        bName=System.Text.Encoding.ASCII.GetBytes(sm.DeviceName);
                        Array.Clear(tmp,0,tmp.Length);
                        Array.Copy(bName,0,tmp,0,bName.Length);
                        br.Write(tmp,0,32);
                        br.Write(sm.Scantime);
                    }
                }
                //写驱动文件数据
                foreach(YFIOS_PeInfo pe in dicDriver.Values)
                {
                    lstBox.Items.Add(">>> 添加驱动文件:"+pe.FileName);
                    try
                    {
                        // Reads the whole file into memory before appending it.
                        System.IO.FileStream fs=new FileStream(AbsolutePath(pe.FileName,baseDir1),FileMode.Open);
                        Byte[] data=new Byte[fs.Length];
                        fs.Read(data,0,(int)fs.Length);
                        fs.Close();
                        br.Write(data);
                    }
                    catch(Exception ex)
                    {
                        lstBox.Items.Add(">>> [ERR]"+ex.Message);
                        return false;
                    }
                }
                //写策略文件数据
                foreach(YFIOS_PeInfo pe in dicStrategy.Values)
                {
                    lstBox.Items.Add(">>> 添加策略文件:"+pe.FileName);
                    try
                    {
                        // Strategy files are resolved against the output folder, as when their
                        // sizes were taken.
                        System.IO.FileStream fs=new FileStream(AbsolutePath(pe.FileName,baseDir2),FileMode.Open);
                        Byte[] data=new Byte[fs.Length];
                        fs.Read(data,0,(int)fs.Length);
                        fs.Close();
                        br.Write(data);
                    }
                    catch(Exception ex)
                    {
                        lstBox.Items.Add(">>> [ERR]"+ex.Message);
                        return false;
                    }
                }
                // Closing the writer flushes the buffered bytes to the file.
                br.Close();
                stream.Close(); 
            }
            catch(Exception ex)
            {
                lstBox.Items.Add(">>> [ERR]"+ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Maps a driver identity key built by EnumDriver (ConnMode-Manufacturer-DeviceType) to the
        /// path of its .pe runtime file. CreatePEX looks up device DriverIDs here.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static Dictionary<string,string> dicDriverPath=new Dictionary<string, string>();
        /// <summary>
        /// Maps the same identity key to the driver's optional config plug-in. Drivers without a
        /// config plug-in have no entry.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static Dictionary<string,IConfig> dicDriverConfig=new Dictionary<string, IConfig>();
        /// <summary>
        /// 读取驱动动态链接库实例
        /// </summary>
        /// <param name="file">驱动动态链接库文件</param>
        /// <returns>成功返回驱动动态库类型绑定的实例对象 否则返回null</returns>
        public static IDriver GetDriverAssembly(string file)
        {
            // Returns an instance of the first exported type that has an interface named IDriver;
            // the match is by name only. Any load or creation failure returns null, as does an
            // assembly with no such type.
            if(!File.Exists(file))
            {
                return null;
            }
            try
            {
                System.Reflection.Assembly a=System.Reflection.Assembly.LoadFile(file);
                foreach(System.Type t in a.GetExportedTypes())
                {
                    if(t.GetInterface("IDriver")!=null)
                    {
                        return (IDriver)a.CreateInstance(t.FullName);
                    }
                }
            }
            catch
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// 枚举设备驱动描述文件
        /// </summary>
        /// <returns></returns>
        public static void EnumDevice()
        {            
            // Does not clear lstDeviceDescriptions, so each call appends again. A missing Device
            // folder throws to the caller. Files for which DeviceDescriptions.XMLDeserialize
            // returns null are skipped.
            string[] files=Directory.GetFiles(Application.StartupPath+@"\Device","*.xml");
            if((files!=null)&&(files.Length>0))
            {                
                for(int i=0;i<files.Length;i++)
                {
                    DeviceDescriptions dd=DeviceDescriptions.XMLDeserialize(files[i]);
                    if(dd!=null)
                    {
                        lstDeviceDescriptions.Add(dd);
                    }
                }
            }            
        }

        
        /// <summary>
        /// 枚举驱动库 并加载到字典中 User\Driver下的所有DLL
        /// </summary>
        /// <returns>返回加载错误的驱动文件</returns>
        public static List<string> EnumDriver(ApplicationEventHandler AppEvent=null,string[] DriverEx=null)
        {
            // Rebuilds the three static driver tables from scratch. It returns one message per
            // rejected driver; DLLs that are not driver plug-ins are skipped silently.
            List<string> ret=new List<string>();
            dicDriver.Clear();
            dicDriverPath.Clear();
            dicDriverConfig.Clear();
            // Searches the Driver folder and all its subfolders.
            string[] files=Directory.GetFiles(Application.StartupPath+@"\Driver","*.dll",SearchOption.AllDirectories);
            List<string> allFiles=new List<string>();
            // Extra paths in DriverEx come first, so they win name or identity conflicts against
            // drivers found in the folder.
            if((DriverEx!=null)&&(DriverEx.Length>0))
            {
                for(int i=0;i<DriverEx.Length;i++)
                {
                    allFiles.Add(DriverEx[i]);
                }
            }
            if((files!=null)&&(files.Length>0))
            {                
                for(int i=0;i<files.Length;i++)
                {
                     allFiles.Add(files[i]);
                }
            }
            string iden="";
            foreach(string f in allFiles)
            {
                if(AppEvent!=null)
                {
                    // Reports each file before it is loaded. The sender is always null.
                    AppEvent.Invoke(null,f);
                }
                IDriver drv=GetDriverAssembly(f);
                if(drv!=null)
                {
                    DriverInfo info=drv.GetDriverInfo();
                    // Identity key, for example ConnMode X, manufacturer M and device type T give
                    // "X-M-T". It must be unique among accepted drivers.
                    iden=info.ConnMode.ToString()+"-"+info.Manufacturer+"-"+info.DeviceType;
                    bool flag=true;
                    // Checks against every accepted driver; a duplicate Name is tested before a
                    // duplicate identity key. The message uses the path of the driver that was
                    // accepted earlier.
                    foreach(DriverInfo dif in dicDriver.Values)
                    {
                        string ident=dif.ConnMode.ToString()+"-"+dif.Manufacturer+"-"+dif.DeviceType;
                        //驱动名相同
                        if(dif.Name==info.Name)
                        {
                            ret.Add(f+" 与 "+dicDriverPath[ident]+" 驱动名相同,驱动加载失败!");
                            flag=false;
                            break;
                        }
                        if(ident==iden)
                        {
                            ret.Add(f+" 与 "+dicDriverPath[ident]+" IOID相同,驱动加载失败!");
                            flag=false;
                            break;
                        }
                    }
                    if(flag)
                    {
                        dicDriver.Add(iden,info);
                        // The runtime file sits beside the DLL with the same name and a .pe
                        // extension; it and the config plug-in "<driver>Config.dll" keep the path's case.
                        dicDriverPath.Add(iden,f.Substring(0,f.Length-4)+".pe");
                        // The config plug-in is optional; without one the driver is still
                        // registered.
                        IConfig cig=GetConfigAssembly(f.Substring(0,f.Length-4)+"Config.dll");
                        if(cig!=null)
                        {
                            dicDriverConfig.Add(iden,cig);                            
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 获取设备
        /// </summary>
        /// <param name="name">设备名称</param>
        /// <returns>设备为空返回null否则返回设备对象</returns>
        public YFIOS_Device GetDevice(string name)
        {
            // Returns the first device with a matching name, so later devices with the same name
            // cannot be reached here.
            foreach(YFIOS_Device d in lstDevice)
            {
                if(d.head.Name==name)
                {
                    return d;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据IO数据名查找设备
        /// </summary>
        /// <param name="ioName"></param>
        /// <returns></returns>
        public YFIOS_Device GetIODevice(string ioName)
        {
            // Returns the first device whose item list contains an item with this name.
            foreach(YFIOS_Device d in lstDevice)
            {
                foreach(IOItem oi in d.lstItem)
                {
                    if(oi.Name==ioName)
                    {
                        return d;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 移除设备
        /// </summary>
        /// <param name="name">设备名</param>
        public void RemoveDevice(string name)
        {
            // If no device has the name, Remove(null) finds nothing and the list stays unchanged.
            lstDevice.Remove(GetDevice(name));
        }
        /// <summary>
        /// 获取IO数据
        /// </summary>
        /// <param name="ioName"></param>
        /// <returns></returns>
        public IOData GetIOData(string ioName)
        {
            foreach(IOData oi in lstIOData)
            {
                if(oi.Name==ioName)
                {
                    return oi;
                }
            }
            return null;
        }
        /// <summary>
        /// 移除IO数据
        /// </summary>
        /// <param name="ioName"></param>
        public void RemoveIOData(string ioName)
        {
            // Removes only the first IO data entry with this name.
            IOData oi=GetIOData(ioName);
            if(oi!=null)
            {
                lstIOData.Remove(oi);
            }
        }

        /// <summary>
        /// 获取连接数据
        /// </summary>
        /// <param name="ioName"></param>
        /// <returns></returns>
        public IOItem GetIOItem(string ioName)
        {
            foreach(YFIOS_Device d in lstDevice)
            {
                foreach(IOItem oi in d.lstItem)
                {
                    if(oi.Name==ioName)
                    {
                        return oi;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 移除IO数据
        /// </summary>
        /// <param name="ioName"></param>
        public void RemoveIOItem(string ioName)
        {
            // Both searches walk devices in the same order, so the item removed is the first
            // match, found in the device that owns it.
            YFIOS_Device d=GetIODevice(ioName);
            if(d!=null)
            {
                d.lstItem.Remove(GetIOItem(ioName));
            }            
        }

        /// <summary>
        /// 将IO数据类型转义为列表序号
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int GetDataTypeIndex(string type)
        {
            // Characters above 'a' (lowercase b to z) select the internal group 0 to 3; others add
            // 4. Example: "i" gives 0+1 = 1, "F" gives 4+2 = 6. An unknown letter adds nothing,
            // and an empty string throws.
            int i=(type[0]>'a')?0:4;
            switch(type.ToUpper()[0])
            {
                case'B':
                i+=0;
                break;
                case'I':
                i+=1;
                break;
                case'F':
                i+=2;
                break;
                case'S':
                i+=3;
                break;
            }
            return i;
        }
        /// <summary>
        /// 获取数据类型完整解释
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetDataTypeExplain(string type)
        {
            // The prefix follows the same case test as GetDataTypeIndex. An unknown letter leaves
            // only the prefix.
            string ret=(type[0]>'a')?"[内部]":"[外部]";
            switch(type.ToUpper()[0])
            {
                case'B':
                ret+="布尔型";
                break;
                case'I':
                ret+="整型";
                break;
                case'F':
                ret+="浮点型";
                break;
                case'S':
                ret+="字符串";
                break;
            }
            return ret;
        }
        /// <summary>
        /// 获取读写方式的解释
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string GetDataRWModeExplain(string mode)
        {
            try
            {
                // Only the first character counts. Null or empty input throws, and that is caught.
                // Both that case and any unlisted digit fall through to the automatic read/write
                // label.
                switch(mode[0])
                {
                    case '0':
                    return "只读";
                    case '1':
                    return "只写";
                    case '2':
                    return "读写(自动读)";
                    case '3':
                    return "读写(手动读)";
                    case '4':
                    return "只读(手动)";
                }
            }
            catch
            {                
            }
            return "读写(自动读)";
        }
        /// <summary>
        /// 读取策略动态链接库实例
        /// </summary>
        /// <param name="file">策略动态链接库文件</param>
        /// <returns>成功返回策略动态库类型绑定的实例对象 否则返回null</returns>
        public static IStrategy GetStrategyAssembly(string file)
        {
            // Same reflection lookup as GetDriverAssembly, for a type with an interface named
            // IStrategy.
            if(!File.Exists(file))
            {
                return null;
            }
            try
            {
                System.Reflection.Assembly a=System.Reflection.Assembly.LoadFile(file);
                foreach(System.Type t in a.GetExportedTypes())
                {
                    if(t.GetInterface("IStrategy")!=null)
                    {
                        return (IStrategy)a.CreateInstance(t.FullName);
                    }
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// 获取策略
        /// </summary>
        /// <param name="name">策略名称</param>
        /// <returns>策略为空返回null否则返回策略对象</returns>
        public YFIOS_Strategy GetStrategy(string name)
        {
            // Returns the first strategy whose head Name matches.
            foreach(YFIOS_Strategy d in lstStrategy)
            {
                if(d.head.Name==name)
                {
                    return d;
                }
            }
            return null;
        }
        /// <summary>
        /// 移除策略
        /// </summary>
        /// <param name="name">策略名</param>
        public void RemoveStrategy(string name)
        {
            // An unknown name leaves the list unchanged.
            lstStrategy.Remove(GetStrategy(name));
        }
        //策略用户配置
        [System.Xml.Serialization.XmlIgnore]
        public static Dictionary<string,IConfig> dicStrategyConfig=new Dictionary<string, IConfig>();
        /// <summary>
        /// 读取配置动态链接库实例
        /// </summary>
        /// <param name="file">配置动态链接库文件</param>
        /// <returns>成功返回配置动态库类型绑定的实例对象 否则返回null</returns>
        public static IConfig GetConfigAssembly(string file)
        {
            // Same reflection lookup, for an interface named IConfig. EnumDriver calls it with the
            // "Config.dll" sibling of each driver.
            if(!File.Exists(file))
            {
                return null;
            }
            try
            {
                System.Reflection.Assembly a=System.Reflection.Assembly.LoadFile(file);
                foreach(System.Type t in a.GetExportedTypes())
                {
                    if(t.GetInterface("IConfig")!=null)
                    {
                        return (IConfig)a.CreateInstance(t.FullName);
                    }
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        #region 路径转换
        /// <summary>
        /// Inverse of AbsolutePath. Null input or input shorter than 3 characters gives "".
        /// </summary>
        public static string RelativePath(string absolutePath,string basePath)
        {
            if((absolutePath==null)||(basePath==null))
            {
                return "";
            }
            if((absolutePath.Length<3)||(basePath.Length<3))
            {
                return "";
            }
            // A path with no colon is treated as already relative and returned unchanged.
            if(absolutePath.IndexOf(":")<0)
            {
                return absolutePath;
            }
            //系统目录
            if(absolutePath.ToUpper().IndexOf(@"[SYS]")==0)
            {                
                return absolutePath;
            }
            // Uri treats a base without a trailing backslash as a file, so the backslash keeps the
            // last folder in the base.
            if(basePath[basePath.Length-1]!='\\')
            {
                basePath+=@"\";
            }
            //相对路径
            Uri uriAbs=new Uri(absolutePath);
            Uri uriBase=new Uri(basePath);            
            // Example: base D:\Proj and path D:\Proj\s\a.pe give s\a.pe. Slashes become
            // backslashes, and escapes such as %20 are decoded back to spaces.
            return Uri.UnescapeDataString(uriBase.MakeRelativeUri(uriAbs).ToString().Replace("/","\\"));
        }
        /// <summary>
        /// Null input or input shorter than 3 characters gives "", so very short names do not
        /// resolve.
        /// </summary>
        public static string AbsolutePath(string relativePath,string basePath)
        {
            if((relativePath==null)||(basePath==null))
            {
                return "";
            }
            if((relativePath.Length<3)||(basePath.Length<3))
            {
                return "";
            }
            // A colon at any position past the first character, or a leading '/', counts as an
            // absolute path.
            if(relativePath.IndexOf(":")>0||relativePath[0]=='/')
            {
                return relativePath;
            }
            //系统目录
            if(relativePath.ToUpper().IndexOf("[SYS]")==0)
            {                
                // Drops the five-character [SYS] prefix and places the rest under the Strategy
                // folder of the program directory.
                return Application.StartupPath+@"\Strategy\\"+relativePath.Substring(5);
            }
            if(basePath[basePath.Length-1]!='\\')
            {
                basePath+=@"\";
            }            
            // After ensuring a trailing backslash on the base, appends a further backslash and
            // then the relative path.
            return basePath+@"\"+relativePath;
        }
        #endregion
    }
    
}
