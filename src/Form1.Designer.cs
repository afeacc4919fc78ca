namespace ConfigApp
{
    partial class Form1
    {
        private System.IO.Ports.SerialPort serialport = new System.IO.Ports.SerialPort();
        private System.Collections.Generic.List<byte> recvDataList = new System.Collections.Generic.List<byte>();
        private System.Collections.Generic.List<byte> sendDataList = new System.Collections.Generic.List<byte>();
        private bool AAReadInfoFirst = false;
        private bool AAReadInfoSecond = false;
        private bool HRReadInfoFirst = false;
        private bool HRReadInfoSecond = false;
        private bool HTReadInfoFirst = false;
        private bool HTReadInfoSecond = false;
        private bool AHReadInfoFirst = false;
        private bool HAReadInfoFirst = false;
        private bool HAReadInfoSecond = false;
        private bool AAAReadInfoFirst = false;
        private bool HHReadInfoFirst = false;



        private byte[] back_data = new byte[32];//共有的回复内容




        /// <summary>
        /// The designer adds every timer to this container so they are disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbSerial;
        private System.Windows.Forms.Button btnSwitch;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnClearRecvTxt;
        /// <summary>
        /// This box is read-only and holds at most 100000 characters.
        /// </summary>
        private System.Windows.Forms.RichTextBox txtReceive;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.RadioButton HRNoAlarmFirst;
        private System.Windows.Forms.RadioButton HRHighAlarmFirst;
        private System.Windows.Forms.RadioButton HRLowAlarmFirst;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.RadioButton HRTypeG53First;
        private System.Windows.Forms.RadioButton HRTypePT100First;
        private System.Windows.Forms.RadioButton HRTypeCU50First;
        private System.Windows.Forms.RadioButton HRTypePT1000First;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        /// <summary>
        /// These boxes are hidden and accept two characters at most.
        /// </summary>
        private System.Windows.Forms.TextBox HRZeroChangeFirst;
        private System.Windows.Forms.TextBox HRMaxChangeFirst;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Button btnHRSendFirst;
        private System.Windows.Forms.RadioButton HRTypeNi1000First;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.RadioButton HRNoAlarmSecond;
        private System.Windows.Forms.RadioButton HRHighAlarmSecond;
        private System.Windows.Forms.RadioButton HRLowAlarmSecond;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.RadioButton HRTypeNi1000Second;
        private System.Windows.Forms.RadioButton HRTypeG53Second;
        private System.Windows.Forms.RadioButton HRTypePT100Second;
        private System.Windows.Forms.RadioButton HRTypeCU50Second;
        private System.Windows.Forms.RadioButton HRTypePT1000Second;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox HRZeroChangeSecond;
        private System.Windows.Forms.TextBox HRMaxChangeSecond;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Button btnHRSendSecond;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.RadioButton HTNoAlarmFirst;
        private System.Windows.Forms.RadioButton HTHighAlarmFirst;
        private System.Windows.Forms.RadioButton HTLowAlarmFirst;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.RadioButton HTTypeBFirst;
        private System.Windows.Forms.RadioButton HTTypeJFirst;
        private System.Windows.Forms.RadioButton HTTypeKFirst;
        private System.Windows.Forms.RadioButton HTTypeEFirst;
        private System.Windows.Forms.RadioButton HTTypeSFirst;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox HTZeroChangeFirst;
        private System.Windows.Forms.TextBox HTMaxChangeFirst;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox HTInputMaxFirst;
        private System.Windows.Forms.TextBox HTInputZeroFirst;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Button btnHTSendFirst;
        private System.Windows.Forms.RadioButton HTTypeNFirst;
        private System.Windows.Forms.RadioButton HTTypeRFirst;
        private System.Windows.Forms.RadioButton HTTypeTFirst;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.RadioButton HTNoAlarmSecond;
        private System.Windows.Forms.RadioButton HTHighAlarmSecond;
        private System.Windows.Forms.RadioButton HTLowAlarmSecond;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.RadioButton HTTypeNSecond;
        private System.Windows.Forms.RadioButton HTTypeRSecond;
        private System.Windows.Forms.RadioButton HTTypeTSecond;
        private System.Windows.Forms.RadioButton HTTypeBSecond;
        private System.Windows.Forms.RadioButton HTTypeJSecond;
        private System.Windows.Forms.RadioButton HTTypeKSecond;
        private System.Windows.Forms.RadioButton HTTypeESecond;
        private System.Windows.Forms.RadioButton HTTypeSSecond;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.TextBox HTZeroChangeSecond;
        private System.Windows.Forms.TextBox HTMaxChangeSecond;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.TextBox HTInputMaxSecond;
        private System.Windows.Forms.TextBox HTInputZeroSecond;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Button btnHTSendSecond;
        private System.Windows.Forms.Button btnAAReadInfo;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.RadioButton HRSecondOutput0First;
        private System.Windows.Forms.RadioButton HRSecondOutput1First;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.RadioButton HRFirstOutput0First;
        private System.Windows.Forms.RadioButton HRFirstOutput1First;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.RadioButton HRSecondOutput0Second;
        private System.Windows.Forms.RadioButton HRSecondOutput1Second;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.RadioButton HTFirstOutput2First;
        private System.Windows.Forms.RadioButton HTFirstOutput0First;
        private System.Windows.Forms.RadioButton HTFirstOutput1First;
        private System.Windows.Forms.Panel panel30;
        private System.Windows.Forms.RadioButton HTSecondOutput2Second;
        private System.Windows.Forms.RadioButton HTSecondOutput0Second;
        private System.Windows.Forms.RadioButton HTSecondOutput1Second;
        private System.Windows.Forms.Panel panel29;
        private System.Windows.Forms.RadioButton HTSecondOutput2First;
        private System.Windows.Forms.RadioButton HTSecondOutput0First;
        private System.Windows.Forms.RadioButton HTSecondOutput1First;


        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnHRReadInfo;
        private System.Windows.Forms.Button btnHTReadInfo;
        private System.Windows.Forms.Button btnHAReadInfo;
        private System.Windows.Forms.Button btnHRReadInfoSecond;
        private System.Windows.Forms.Button btnHRReadInfoFirst;
        private System.Windows.Forms.Button btnHTReadInfoSecond;
        private System.Windows.Forms.Button btnHTReadInfoFirst;




        private System.Windows.Forms.Panel panel39;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton10;

        private System.Windows.Forms.RichTextBox sendToUart;
        private System.Windows.Forms.Button clearSendData;
        private System.Windows.Forms.Button FlashSecu;
        private System.Windows.Forms.Button FlashUnsecu;
        private System.Windows.Forms.TextBox Temp_box;
        private System.Windows.Forms.Button Stop_flash;
        private System.Windows.Forms.Button Timer_flash;
        /// <summary>
        /// This timer ticks once per second and is not enabled at start.
        /// </summary>
        private System.Windows.Forms.Timer Timer_tick_Flash;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Device type choices are 1:1, 1:2 and 2:2, and 1:1 is checked by default.
        /// </summary>
        private System.Windows.Forms.RadioButton dev_model3;
        private System.Windows.Forms.RadioButton dev_model2;
        private System.Windows.Forms.RadioButton dev_model1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The designer sets a 10 ms interval on this timer, and it starts disabled.
        /// </summary>
        private System.Windows.Forms.Timer wait_1S;
        /// <summary>
        /// Each delay timer runs at 10 ms and stays off until code starts it.
        /// </summary>
        private System.Windows.Forms.Timer delay_timer1;
        private System.Windows.Forms.Timer delay_timer2;
        private System.Windows.Forms.Timer delay_timer3;
        private System.Windows.Forms.Timer delay_timer4;
        private System.Windows.Forms.Timer delay_timer5;
        private System.Windows.Forms.Timer delay_timer6;
        private System.Windows.Forms.Timer delay_timer7;
        private System.Windows.Forms.Timer delay_timer8;
        private System.Windows.Forms.Button clear;
        private System.Windows.Forms.Label command_finish;
        private System.Windows.Forms.Label green_led2;
        private System.Windows.Forms.Label yellow_led2;
        /// <summary>
        /// Each green and yellow indicator pair shares one position and starts hidden, so only one
        /// of the pair should be made visible at a time.
        /// </summary>
        private System.Windows.Forms.Label green_led;
        private System.Windows.Forms.Label yellow_led;
        private System.Windows.Forms.Label green_led4;
        private System.Windows.Forms.Label yellow_led4;
        private System.Windows.Forms.Label yellow_led3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// The designer enables this timer at start with a 2 ms interval. A Windows Forms timer
        /// ticks on the UI thread and cannot fire faster than the system timer resolution.
        /// </summary>
        public System.Windows.Forms.Timer recvDataTimer;
        private System.Windows.Forms.RadioButton HRSecondOutput2Second;
        private System.Windows.Forms.RadioButton HRSecondOutput2First;
        private System.Windows.Forms.RadioButton HRFirstOutput2First;
        private System.Windows.Forms.Label infobox;
        private System.Windows.Forms.RadioButton HRTypeNi100_R0Second;
        private System.Windows.Forms.RadioButton HRTypeCU100_R1Second;
        private System.Windows.Forms.RadioButton HRTypePT100_R1Second;
        private System.Windows.Forms.RadioButton HRTypeCU100_R0Second;
        private System.Windows.Forms.RadioButton HRTypeCU50_R0Second;
        private System.Windows.Forms.RadioButton HRTypeNi100_R0First;
        private System.Windows.Forms.RadioButton HRTypeCU100_R1First;
        private System.Windows.Forms.RadioButton HRTypePT100_R1First;
        private System.Windows.Forms.RadioButton HRTypeCU100_R0First;
        private System.Windows.Forms.RadioButton HRTypeCU50_R0First;
        private System.Windows.Forms.RadioButton HTTypeLSecond;
        private System.Windows.Forms.RadioButton HTTypeLFirst;
        private System.Windows.Forms.RadioButton HRTypeCU50_R1First;
        private System.Windows.Forms.RadioButton HRTypePT1000_R0First;
        private System.Windows.Forms.RadioButton HRTypeCU50_R1Second;
        private System.Windows.Forms.RadioButton HRTypePT1000_R0Second;
        /// <summary>
        /// This timer is enabled from start and keeps the default 100 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer recv_timer;
        /// <summary>
        /// These boxes stay hidden. The range the user actually sees and edits is in the matching
        /// _T rich text boxes.
        /// </summary>
        public System.Windows.Forms.TextBox HRInputMaxFirst;
        public System.Windows.Forms.TextBox HRInputZeroFirst;
        public System.Windows.Forms.TextBox HRInputMaxSecond;
        public System.Windows.Forms.TextBox HRInputZeroSecond;
        /// <summary>
        /// The range entry boxes accept up to four characters on one line. They start at 0 and 200.
        /// </summary>
        private System.Windows.Forms.RichTextBox HTInputZeroSecond_T;
        private System.Windows.Forms.RichTextBox HTInputMaxSecond_T;
        private System.Windows.Forms.RichTextBox HTInputZeroFirst_T;
        private System.Windows.Forms.RichTextBox HTInputMaxFirst_T;
        private System.Windows.Forms.RichTextBox HRInputZeroSecond_T;
        private System.Windows.Forms.RichTextBox HRInputMaxSecond_T;
        private System.Windows.Forms.RichTextBox HRInputZeroFirst_T;
        private System.Windows.Forms.RichTextBox HRInputMaxFirst_T;
        /// <summary>
        /// The cold-junction temperature display accepts at most five characters.
        /// </summary>
        private System.Windows.Forms.RichTextBox Temp_box_T;

        /// <summary>
        /// The combo lists for both channels hold the same twelve sensor entries in the same order.
        /// Keep the two lists identical if entries are added or reordered.
        /// </summary>
        private System.Windows.Forms.ComboBox RTD_list1;
        private System.Windows.Forms.ComboBox RTD_list2;
        /// <summary>
        /// Both thermocouple lists run K, S, E, J, B, T, R, N, L, the same top-to-bottom order as
        /// the type radio buttons.
        /// </summary>
        private System.Windows.Forms.ComboBox TC_list1;
        private System.Windows.Forms.ComboBox TC_list2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button reset_all;
        private System.Windows.Forms.Button open_cold;
        private System.Windows.Forms.Button close_cold;
        private System.Windows.Forms.RadioButton HTTypeL;
        private System.Windows.Forms.RadioButton HTTypeN;
        private System.Windows.Forms.RadioButton HTTypeR;
        private System.Windows.Forms.RadioButton HTTypeT;
        private System.Windows.Forms.RadioButton HTTypeB;
        private System.Windows.Forms.RadioButton HTTypeJ;
        private System.Windows.Forms.RadioButton HTTypeK;
        private System.Windows.Forms.RadioButton HTTypeE;
        private System.Windows.Forms.RadioButton HTTypeS;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.RadioButton HRFirstOutput2;
        private System.Windows.Forms.RadioButton HRFirstOutput0;
        private System.Windows.Forms.RadioButton HRFirstOutput1;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.RadioButton HRSecondOutput2;
        private System.Windows.Forms.RadioButton HRSecondOutput0;
        private System.Windows.Forms.RadioButton HRSecondOutput1;
        private System.Windows.Forms.Label green_led3;
        #endregion
    }
}
