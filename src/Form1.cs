/*
 * Configures a device over a serial port. The user picks a port and opens it at 56000 baud. Each
 * DataReceived read goes through BeginInvoke to the UI thread and is added to recvDataList.
 * recv_timer then turns on recvDataTimer once a tick finds no new bytes. The constructor records
 * every control's starting geometry so Form1_Resize can scale the layout, and the type combo boxes
 * drive hidden radio buttons. The remaining helpers check numeric text and split it into digit
 * strings plus a decimal-shift count, and crcCheck builds a one-byte sum over a frame.
 */
using System;
using System.IO.Ports;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using LibSys;

namespace ConfigApp
{
    /// <summary>
    /// Hands bytes read from the serial port to the UI thread.
    /// </summary>
    public delegate void updateReceiveText(byte[] recvData);

    public partial class Form1 : Form
    {
        
        /// <summary>
        /// 接收数据线程回调函数
        /// </summary>
        /// 

        private updateReceiveText updateReceiveTextHandle;

        /// <summary>
        /// 修改首通道的类型，报警开始时间
        /// </summary>
        private DateTime AAStartDTFirst; 
        /// <summary>
        /// 修改第二通道的类型，报警开始时间
        /// </summary>
        private DateTime AAStartDTSecond;
        /// <summary>
        /// 修改首通道电阻类型，报警开始时间
        /// </summary>
        private DateTime HRStartDTFirst;
        /// <summary>
        /// 修改第二通道电阻类型，报警开始时间
        /// </summary>
        private DateTime HRStartDTSecond;
        /// <summary>
        /// 修改首通道的热电偶类型，报警开始时间
        /// </summary>
        private DateTime HTStartDTFirst;
        /// <summary>
        /// 修改第二通道的热电偶类型，报警开始时间
        /// </summary>
        private DateTime HTStartDTSecond;
        /// <summary>
        /// 修改首通道的电阻输出电压类型，报警开始时间
        /// </summary>
        private DateTime AHStartDTFirst;
        /// <summary>
        /// 修改首通道的热偶输出电压类型，报警开始时间
        /// </summary>
        private DateTime HAStartDTFirst;
        /// <summary>
        /// 修改第二通道的热偶输出电压类型，报警开始时间
        /// </summary>
        private DateTime HAStartDTSecond;
        /// <summary>
        /// 修改首通道的电压输出电压类型，报警开始时间
        /// </summary>
        private DateTime AAAStartDTFirst;
        /// <summary>
        /// 修改首通道的电阻输出热偶类型，报警开始时间
        /// </summary>
        private DateTime HHStartDTFirst;

        /// <summary>
        /// 根据父亲窗体宽，高 修改控件大小
        /// </summary>
        private float X;
        private float Y;

        /// <summary>
        /// 按回车 一次计算设置几个点的
        /// </summary>
        private int kn;

        public Form1()
        {
            // The designer builds every control first, so the settings below override its values.
            // Controls must exist before setTag can walk them.
            InitializeComponent();
            // Turns off the WinForms check that throws when a control is used from a thread other
            // than the one that created it.
            CheckForIllegalCrossThreadCalls = false;
            // A FixedSingle border with no maximize or minimize box means the user cannot drag the
            // size, so Form1_Resize only rescales when the code itself changes the size.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new Size(1156, 810);
            // With automatic scaling off, the sizes setTag records are the ones set here and are
            // not altered by display-scaling adjustments.
            this.AutoScaleMode = AutoScaleMode.None;
            // X and Y keep the starting form size for later scaling.
            X = this.Width;
            Y = this.Height;//记录原始大小；
            // Must run after the size is fixed and before any real resize, because setControls
            // reads the Tag strings written here.
            setTag(this);

        }

        //自定义设置控件大小方法
        private void setTag(Control cons)
        {
            // Recurses into containers so nested panels and group boxes are tagged too. Each Tag
            // holds "width;height;left;top;fontsize", e.g. "120;23;10;40;9".
            foreach (Control con in cons.Controls)
            {
                con.Tag = con.Width + ";" + con.Height + ";" + con.Left + ";" + con.Top + ";" + con.Font.Size;
                if (con.Controls.Count > 0)
                    setTag(con);
            }
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Resize also fires inside InitializeComponent and when the constructor sets the size,
            // before X, Y and the tags exist.
            if (X == 0 || Y == 0)
                return;
            // The ratios compare the current size with the size kept at startup. For example,
            // widening from 1156 to 1387 gives newx ≈ 1.2, so a control tagged 100 wide becomes
            // 120.
            setControls(this.Width / X, this.Height / Y, this);
        }

        // Scales each control from the size that setTag kept in its Tag.
        private void setControls(float newx, float newy, Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                // Expects every nested control to carry the Tag written by setTag; a control
                // without one would throw on ToString.
                string[] mytag = con.Tag.ToString().Split(';');
                // Each value is computed from the stored original rather than the current one, so
                // repeated resizes do not accumulate rounding drift.
                con.Width = Convert.ToInt32(Convert.ToSingle(mytag[0]) * newx);
                con.Height = Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy);
                con.Left = Convert.ToInt32(Convert.ToSingle(mytag[2]) * newx);
                con.Top = Convert.ToInt32(Convert.ToSingle(mytag[3]) * newy);
                // The font size follows only the vertical ratio. A new Font is built each time
                // from the stored size, so the scaling does not compound.
                con.Font = new Font(con.Font.Name, Convert.ToSingle(mytag[4]) * newy, con.Font.Style, con.Font.Unit);
                if (con.Controls.Count > 0)
                    setControls(newx, newy, con);
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            //获取所有串口列表
            string[] allPortNames = SerialPort.GetPortNames();//获取可用的串口
            // With no ports, the method returns before any of the setup below, so the channel
            // defaults, the receive handler and the round picture clip are left as the designer
            // set them.
            if (allPortNames == null || allPortNames.Length == 0)
            {
                MessageBox.Show("本机没有串口！", PSData.errMark);
                return;
            }
            //添加到串口选择列表项中
            foreach (string portName in SerialPort.GetPortNames())
            {
                cbSerial.Items.Add(portName);//列出所有可用的串口                
            }
            // Index 0 is always valid here, because the early return guarantees at least one port
            // name.
            cbSerial.SelectedIndex = 0;//设置默认串口项

            //串口设置初始化 波特率缺省值为 9600 奇偶校验无设置 字节大小为8 停止位为1
            initCom();


            // recvDataTimer stays off until recv_timer sees a pause after data has been collected.
            recvDataTimer.Enabled = false;
            // At start, only the AA read button can be used; the HR, HT and HA read buttons are
            // disabled.
            btnAAReadInfo.Enabled = true;
            btnHRReadInfo.Enabled = false;
            btnHTReadInfo.Enabled = false;
            btnHAReadInfo.Enabled = false;

            setDefaults();

            // The second-channel groups are disabled, and the first-channel second-output radios
            // with their label are hidden.
            groupBox6.Enabled = false;//默认通道二不可用
            label46.Visible = false;//一电阻一通道差分输出不可见
            HRSecondOutput0First.Visible = false;
            HRSecondOutput1First.Visible = false;
            HRSecondOutput2First.Visible = false;

            groupBox14.Enabled = false;//默认通道二不可用
            label62.Visible = false;//一热电偶一通道差分输出不可见
            HTSecondOutput0First.Visible = false;
            HTSecondOutput1First.Visible = false;
            HTSecondOutput2First.Visible = false;
            

            // Created before any port can be opened. btnSwitch_Click is the only place that opens
            // the port, so DataReceived never runs before this handler exists.
            updateReceiveTextHandle = new updateReceiveText(updateReceiveTextMethod);//更新回调函数

            GraphicsPath p = new GraphicsPath();
            // Clips pictureBox3 to an ellipse inscribed in its client rectangle as it is at load
            // time.
            p.AddEllipse(pictureBox3.ClientRectangle);
            Region r = new Region(p);
            pictureBox3.Region = r;
            p.Dispose();
        }

        /// <summary>
        /// The settings every channel starts with; reset_all_Click brings them back.
        /// </summary>
        private void setDefaults()
        {
            // Checking one radio button unchecks its siblings in the same container. The defaults
            // are therefore PT100 and no alarm for the resistance channels, type K for the
            // thermocouple channels, and output option 0 for each output group.
            HRTypePT100First.Checked = true;
            HRNoAlarmFirst.Checked = true;

            HRTypePT100Second.Checked = true;
            HRNoAlarmSecond.Checked = true;

            HRFirstOutput0First.Checked = true;

            HRSecondOutput0First.Checked = true;
            HRSecondOutput0Second.Checked = true;

            HTTypeKFirst.Checked = true;
            HTNoAlarmFirst.Checked = true;

            HTTypeKSecond.Checked = true;
            HTFirstOutput0First.Checked = true;

            HTSecondOutput0First.Checked = true;
            HTSecondOutput0Second.Checked = true;

            HTNoAlarmSecond.Checked = true;
        }

        private void reset_all_Click(object sender, EventArgs e)
        {
            setDefaults();
            // Besides the radio defaults, each zero box goes back to "0" and each max box to
            // "200".
            HRInputZeroFirst_T.Text = HRInputZeroSecond_T.Text = HTInputZeroFirst_T.Text = HTInputZeroSecond_T.Text = "0";
            HRInputMaxFirst_T.Text = HRInputMaxSecond_T.Text = HTInputMaxFirst_T.Text = HTInputMaxSecond_T.Text = "200";
            foreach (ComboBox list in new ComboBox[] { RTD_list1, RTD_list2, TC_list1, TC_list2 })
            {
                // Setting the index to -1 raises SelectedIndexChanged, but checkType ignores -1,
                // so the radios chosen by setDefaults stay checked.
                list.SelectedIndex = -1;
                list.Text = "";
            }
        }

        private void initCom()
        {
            // The handler is attached once here; initCom is only called from Form1_Load, so it is
            // not added twice.
            serialport.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(serialport_DataReceived);
            // This 9600 is replaced by 56000 in btnSwitch_Click before the port is ever opened.
            serialport.BaudRate = 9600;
            serialport.DtrEnable = true;
            serialport.RtsEnable = true;
            // A Read that waits longer than 1000 ms throws TimeoutException, which
            // serialport_DataReceived catches and drops.
            serialport.ReadTimeout = 1000;
            serialport.Close();
        }

        /// <summary>
        /// SerialPort raises this on a worker thread. recv_timer_Tick also calls it directly on the
        /// UI thread, with null event args. In both cases the bytes reach recvDataList only through
        /// BeginInvoke, so the list is only touched on the UI thread.
        /// </summary>
        private void serialport_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (serialport.IsOpen)
            {
                // The buffer size is taken from BytesToRead at this moment and cut to what Read
                // returns. Bytes that arrive later raise another DataReceived event.
                byte[] data = new byte[serialport.BytesToRead];
                try
                {
                    // Read can return fewer bytes than were requested, so the array is shrunk to
                    // the count actually read before it is handed on.
                    Array.Resize(ref data, serialport.Read(data, 0, data.Length));
                    this.BeginInvoke(updateReceiveTextHandle, new object[] { data });
                }
                catch (TimeoutException)
                {

                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, PSData.errMark);
                }
            }
        }

        private void updateReceiveTextMethod(byte[] recvData)
        {

           
            // Switching the timer off and on again restarts its interval. recv_timer therefore
            // ticks only after a full interval with no new chunk, which marks the end of a reply.
            recv_timer.Enabled = false;
            for (int i = 0; i < recvData.Length; i++)
            {
                recvDataList.Add(recvData[i]);
            }
            recv_timer.Enabled = true;
        }

        /// <summary>
        /// Mono never raises DataReceived, so bytes waiting in the open port are read here as well.
        /// A tick with nothing new comes after a pause in the data and hands the reply on.
        /// </summary>
        private void recv_timer_Tick(object sender, EventArgs e)
        {
            // The tick does one of two things. If bytes are still waiting, it reads them, and the
            // resulting append restarts the timer. If nothing is waiting and bytes have been
            // collected, it enables recvDataTimer to process them.
            if (serialport.IsOpen && serialport.BytesToRead > 0)
                serialport_DataReceived(serialport, null);
            else if (recvDataList.Count > 0)
                recvDataTimer.Enabled = true;
        }

        private void Delay(int ms)
        {
            // Blocks the calling thread. On the UI thread this also holds back timer ticks and the
            // BeginInvoke deliveries of received bytes for the whole sleep.
            System.Threading.Thread.Sleep(ms);
        }

        /// <summary>
        /// The type lists are what the user sees; the hidden radio buttons behind them are what
        /// the writes send. Item n checks radio n.
        /// </summary>
        private void checkType(ComboBox list, params RadioButton[] types)
        {
            // Ignores -1 (nothing selected, as after reset_all_Click) and any index past the
            // array. For example, RTD_list1 item 2 checks HRTypeCU50First.
            if (list.SelectedIndex >= 0 && list.SelectedIndex < types.Length)
                types[list.SelectedIndex].Checked = true;
        }

        private RadioButton[] HRTypesFirst()
        {
            // The array order is the mapping from list item to radio button, so the combo box
            // items must be in the same order. For example, item 5 maps to HRTypePT1000_R0First.
            return new RadioButton[] { HRTypePT100First, HRTypePT1000First, HRTypeCU50First, HRTypeG53First, HRTypeNi1000First, HRTypePT1000_R0First, HRTypePT100_R1First, HRTypeCU50_R0First, HRTypeCU50_R1First, HRTypeCU100_R0First, HRTypeCU100_R1First, HRTypeNi100_R0First };
        }

        private RadioButton[] HRTypesSecond()
        {
            // Same order as HRTypesFirst, so a given item index picks the same type on both
            // channels.
            return new RadioButton[] { HRTypePT100Second, HRTypePT1000Second, HRTypeCU50Second, HRTypeG53Second, HRTypeNi1000Second, HRTypePT1000_R0Second, HRTypePT100_R1Second, HRTypeCU50_R0Second, HRTypeCU50_R1Second, HRTypeCU100_R0Second, HRTypeCU100_R1Second, HRTypeNi100_R0Second };
        }

        // Thermocouple codes start at 1: item n is code n + 1.
        private RadioButton[] HTTypesFirst()
        {
            return new RadioButton[] { HTTypeKFirst, HTTypeSFirst, HTTypeEFirst, HTTypeJFirst, HTTypeBFirst, HTTypeTFirst, HTTypeRFirst, HTTypeNFirst, HTTypeLFirst };
        }

        private RadioButton[] HTTypesSecond()
        {
            return new RadioButton[] { HTTypeKSecond, HTTypeSSecond, HTTypeESecond, HTTypeJSecond, HTTypeBSecond, HTTypeTSecond, HTTypeRSecond, HTTypeNSecond, HTTypeLSecond };
        }

        /// <summary>
        /// Each handler builds a fresh array per call and passes it to checkType with its own list.
        /// </summary>
        private void RTD_list1_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkType(RTD_list1, HRTypesFirst());
        }

        private void RTD_list2_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkType(RTD_list2, HRTypesSecond());
        }

        private void TC_list1_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkType(TC_list1, HTTypesFirst());
        }

        private void TC_list2_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkType(TC_list2, HTTypesSecond());
        }

        private void Timer_flash_MouseHover(object sender, EventArgs e)
        {
            // The hint shows only while the pointer is over Timer_flash; MouseLeave empties it.
            infobox.Text = "Читает температуру CJC каждую секунду до нажатия «Остановить»";
        }

        private void Timer_flash_MouseLeave(object sender, EventArgs e)
        {
            infobox.Text = "";
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
        }

        private void yellow_led4_Click(object sender, EventArgs e)
        {
        }

        private void clear_Click(object sender, EventArgs e)
        {
        }

        private void HRSecondOutput2First_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void txtReceive_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnClearRecvTxt_Click(object sender, EventArgs e)
        {
            // Clears only the receive log and the command_finish label; bytes already gathered in
            // recvDataList are kept.
            txtReceive.Text = "";
            command_finish.Text = "";
            
        }

        /// <summary>
        /// Only logs bytes; nothing is written to the port here. The first length bytes become
        /// two-digit uppercase hex with no separators, e.g. {0xAA, 0x05} gives the line "AA05".
        /// length must not exceed data.Length.
        /// </summary>
        public void send_data(int length, byte[] data)
        {
            string got = "";
            for (int i = 0; i < length; i++)
            {
                got += data[i].ToString("X2");

            }
            sendToUart.Text = sendToUart.Text + got + "\r\n";
        }

        private void btnSwitch_Click(object sender, EventArgs e)
        {
            // One button toggles the connection: open when closed, close when open.
            if (!this.serialport.IsOpen)
            {

                try
                {
                    string sSerial = cbSerial.SelectedItem.ToString();
                    if (sSerial == null)
                    {
                        MessageBox.Show("Нет Серийный！", PSData.errMark);
                        return;
                    }

                    //设置串口出厂默认设置
                    // 波特率56000 
                    // 数据位：8
                    // 停止位：1
                    // 校验：无
                    this.serialport.PortName = sSerial;
                    this.serialport.BaudRate = 56000; //修改的波特率为56000 
                    this.serialport.DataBits = 8;
                    this.serialport.StopBits = StopBits.One;
                    this.serialport.Parity = Parity.None;

                    if (this.serialport.IsOpen)
                    {
                        this.serialport.Close();
                    }
                    
                    // The port list is locked before Open so the selection cannot change while
                    // connected; the catch unlocks it again if Open fails.
                    cbSerial.Enabled = false;
                    this.serialport.Open();
                    btnSwitch.Text = "Отключить";

                }
                catch (Exception ex)
                {
                    this.cbSerial.Enabled = true;
                    MessageBox.Show(ex.Message, PSData.errMark);
                }
            }
            else
            {
                // Unlocks the port list and closes the port; the button text switches back to
                // connect.
                cbSerial.Enabled = true;
                this.serialport.Close();
                btnSwitch.Text = "Подключить ";
                
            }
        }

        /// <summary>
        /// Adds data[1] through data[len-1], skipping byte 0, and keeps the low byte. For example,
        /// {0xAA, 0x01, 0x02, 0xFF} with len 4 gives 1+2+255=258, returned as 2. A len of 0 or 1
        /// returns 0.
        /// </summary>
        private byte crcCheck(byte[] data, int len)
        {
            int i;
            int sum = 0;
            for (i = 1; i < len; i++)
                sum += data[i];
            return (byte)(sum % 256);
        }

        /// <summary>
        /// 计算零点的方法
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool calValue(string value, ref string integerVal, ref string DecimalVal, ref int pmVal)
        {
            bool isNegative = false;
            //获取符号
            string valueT = null;
            // Only one leading '-' is stripped. "+5" or "--5" then fails both number checks.
            if (value.StartsWith("-"))
            {
                isNegative = true;
                valueT = value.Substring(1);//提取整数部分
            }
            else
            {
                isNegative = false;
                valueT = value; //提取整数部分
            }

            bool isNum = false;
            int valueType = 0;
            // A string cannot match both patterns, so at most one of these two checks sets
            // valueType.
            if (isIntegerNumberic(valueT))//是否是数字
            {
                isNum = true;
                valueType = PSData.integerType;//是整数
            }
            if (isDecimalNumberic(valueT))//是否是数字
            {
                isNum = true;
                valueType = PSData.DecimalType;//是小数
            }
            if (!isNum)
            {
                MessageBox.Show("输入零点需要为数字类型", PSData.errMark);
                return false;
            }
            else
            {
                if (valueType == PSData.integerType)
                {
                    //验证范围是否正确
                    if (valueT.Length > PSData.maxNumLen)
                    {
                        MessageBox.Show("输入零点数值超出范围", PSData.errMark);
                        return false;
                    }
                }
                else if (valueType == PSData.DecimalType)
                {
                    // The integer digits before the '.' are held to PSData.maxNumLen, as an
                    // integer is.
                    if (valueT.IndexOf('.') > PSData.maxNumLen)
                    {
                        MessageBox.Show("输入零点数值超出范围", PSData.errMark);
                        return false;
                    }
                }

                int pointMove = 0;
                if (valueType == PSData.integerType)
                {
                    if ((valueT.Length == 1) || (valueT.Length == 2))//是1 2位数
                    {
                        pointMove = 0;
                        integerVal = valueT;
                    }
                    else if (valueT.Length == 3)//是3位数
                    {
                        pointMove = valueT.Length - 1;
                        integerVal = valueT.Substring(0, 1);
                        DecimalVal = valueT.Substring(1, 2);
                    }
                    else
                    {
                        // From four integer digits on, only the first four count. If
                        // PSData.maxNumLen allows it, "12345" gives "12", "34" and shift 3, and
                        // the last digit is dropped.
                        pointMove = valueT.Length - 2;
                        integerVal = valueT.Substring(0, 2);
                        DecimalVal = valueT.Substring(2, 2);
                    }
                }
                else if (valueType == PSData.DecimalType)
                {
                    string[] valueDe = valueT.Split('.');
                    if (valueDe[0].Length == 0)
                    {
                        MessageBox.Show("小数点前面不存在整数", PSData.errMark);
                        return false;
                    }

                    if ((valueDe[0].Length == 1) || (valueDe[0].Length == 2))//是1 2位数
                    {
                        pointMove = 0;
                        integerVal = valueDe[0];
                        // The fraction is padded or cut to two digits without rounding: "1.5"
                        // gives "50", and "1.239" gives "23".
                        if (valueDe[1].Length == 1)
                        {
                            DecimalVal = valueDe[1] + "0";//小数部分不足两位补0
                        }
                        else
                        {
                            DecimalVal = valueDe[1].Substring(0, 2);
                        }
                    }
                    else if (valueDe[0].Length == 3)//是3位数
                    {
                        // With three or more integer digits, the fraction is discarded. For
                        // example, "123.4" gives "1", "23" and shift 2.
                        pointMove = valueDe[0].Length - 1;
                        integerVal = valueDe[0].Substring(0, 1);
                        DecimalVal = valueDe[0].Substring(1, 2);
                    }
                    else
                    {
                        pointMove = valueDe[0].Length - 2;
                        integerVal = valueDe[0].Substring(0, 2);
                        DecimalVal = valueDe[0].Substring(2, 2);
                    }
                }


                if (isNegative)
                    pmVal = 16 + pointMove;//表面是个负数
                else
                    pmVal = pointMove;

                return true;
            }

        }

        /// <summary>
        /// 计算频率4hz的方法
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool calFourHzValue(string value, ref string integerHighVal, ref string integerLowVal, ref int pmVal)
        {
            bool isNegative = false;
            //获取符号
            string valueT = null;
            if (value.StartsWith("-"))
            {
                MessageBox.Show("频率不能为负数", PSData.errMark);
                return false;
            }
            else
            {
                valueT = value; //提取整数部分
            }
            if (isDecimalNumberic(valueT))//是否是数字
            {
                MessageBox.Show("频率不能为分数", PSData.errMark);
                return false;
            }
            else if (!isIntegerNumberic(valueT))
            {
                MessageBox.Show("频率需要为数字类型", PSData.errMark);
                return false;
            }
            else
            {
                int pointMove = 0;
                if (valueT.Length > 4)//是多余4位数
                {
                    // Above four digits, the first four are kept and the rest become the shift.
                    // For example, "123456" gives high "12", low "34" and shift 2.
                    pointMove = valueT.Length - 4;
                    integerHighVal = valueT.Substring(0, 2);
                    integerLowVal = valueT.Substring(2, 2);

                }
                else
                {
                    if (valueT.Length == 1)
                    {
                        // Short values are padded so the low part always has two digits: "7" gives
                        // high "0" and low "07", while "250" gives high "2" and low "50".
                        integerHighVal = "0";
                        integerLowVal = "0" + valueT;
                    }
                    else if (valueT.Length == 2)
                    {
                        integerHighVal = "0";
                        integerLowVal = valueT;
                    }
                    else if (valueT.Length == 3)
                    {
                        integerHighVal = valueT.Substring(0, 1);
                        integerLowVal = valueT.Substring(1, 2);
                    }
                    else if (valueT.Length == 4)
                    {
                        integerHighVal = valueT.Substring(0, 2);
                        integerLowVal = valueT.Substring(2, 2);
                    }
                }


                // Negative input has already returned, so pmVal here always equals pointMove.
                if (isNegative)
                    pmVal = 16 + pointMove;//表面是个负数
                else
                    pmVal = pointMove;

                return true;
            }

        }
        /// <summary>
        /// 计算频率hz的方法
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool calHzValue(string value, ref string integerVal, ref int pmVal)
        {
            bool isNegative = false;
            //获取符号
            string valueT = null;
            if (value.StartsWith("-"))
            {
                MessageBox.Show("频率不能为负数", PSData.errMark);
                return false;
            }
            else
            {
                valueT = value; //提取整数部分
            }
            if (isDecimalNumberic(valueT))//是否是数字
            {
                MessageBox.Show("频率不能为分数", PSData.errMark);
                return false;
            }
            else if (!isIntegerNumberic(valueT))
            {
                MessageBox.Show("频率需要为数字类型", PSData.errMark);
                return false;
            }
            else
            {
                int pointMove = 0;
                if ((valueT.Length == 1) || (valueT.Length == 2))//是1 2位数
                {
                    pointMove = 0;
                    integerVal = valueT;
                }
                else//是3位数
                {
                    // This branch covers every length of three or more, not just three. For
                    // example, "4800" keeps "48" with shift 2.
                    pointMove = valueT.Length - 2;
                    integerVal = valueT.Substring(0, 2);
                }


                if (isNegative)
                    pmVal = 16 + pointMove;//表面是个负数
                else
                    pmVal = pointMove;

                return true;
            }

        }

        /// <summary>
        /// Uses the same rules as calHzValue: it rejects negatives and fractions, then keeps up to
        /// two leading digits plus a shift. For example, "150" gives "15" and 1.
        /// </summary>
        private bool calmHzValue(string value, ref string integerVal, ref int pmVal)
        {
            bool isNegative = false;
            //获取符号
            string valueT = null;
            if (value.StartsWith("-"))
            {
                MessageBox.Show("频率不能为负数", PSData.errMark);
                return false;
            }
            else
            {
                valueT = value; //提取整数部分
            }
            if (isDecimalNumberic(valueT))//是否是数字
            {
                MessageBox.Show("频率不能为分数", PSData.errMark);
                return false;
            }
            else if (!isIntegerNumberic(valueT))
            {
                MessageBox.Show("频率需要为数字类型", PSData.errMark);
                return false;
            }
            else
            {
                int pointMove = 0;
                if ((valueT.Length == 1) || (valueT.Length == 2))//是1 2位数
                {
                    pointMove = 0;
                    integerVal = valueT;
                }
                else//是3位数
                {
                    pointMove = valueT.Length - 2;
                    integerVal = valueT.Substring(0, 2);
                }


                if (isNegative)
                    pmVal = 16 + pointMove;//表面是个负数
                else
                    pmVal = pointMove;

                return true;
            }

        }
        /// <summary>
        /// 验证字符串是否为正数
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool isIntegerNumberic(string message)
        {
            // Requires one or more digits and nothing else, so "", "-3" and "1.0" all fail. In
            // .NET, \d also matches non-ASCII decimal digits.
            System.Text.RegularExpressions.Regex rex = new System.Text.RegularExpressions.Regex(@"^\d+$");
            if (rex.IsMatch(message))
                return true;
            else
                return false;
        }
        
        /// <summary>
        /// 验证字符串是否为小数
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool isDecimalNumberic(string message)
        {
            // Needs at least one digit on each side of a single dot: "1.5" matches, while ".5",
            // "5." and "1.2.3" do not.
            System.Text.RegularExpressions.Regex rex = new System.Text.RegularExpressions.Regex(@"^(\d+)(\.\d+)$");
            if (rex.IsMatch(message))
                return true;
            else
                return false;
        }
        

    }
}
