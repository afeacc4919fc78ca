using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Resources;


namespace ConfigApp
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Creates the main window with a fixed, non-resizable layout.
        /// </summary>
        public Form1()
        {
            // The designer builds every control first, so the settings below override its values.
            InitializeComponent();
            CheckForIllegalCrossThreadCalls = false;
            // The controls sit at absolute pixel positions, so resizing and maximizing are turned
            // off.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // This outer size includes the borders and replaces the designer's client size of 1121
            // x 752.
            this.Size = new Size(1156, 810);
            // The designer scales by font (7 x 15). Switching to None after it has run stops any
            // further automatic rescaling of the fixed layout.
            this.AutoScaleMode = AutoScaleMode.None;
        }

        /// <summary>
        /// The designer adds every timer to this container so they are disposed with the form.
        /// </summary>
        public IContainer components;
        private TabControl tabControl;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TextBox Temp_box;
        private Label label2;
        private ComboBox cbSerial;
        private Button btnSwitch;
        private Button clearSendData;
        private Button btnClearRecvTxt;
        /// <summary>
        /// This box is read-only and holds at most 100000 characters.
        /// </summary>
        private RichTextBox txtReceive;
        private RichTextBox sendToUart;
        private Button FlashUnsecu;
        private Button FlashSecu;
        /// <summary>
        /// The designer enables this timer at start with a 2 ms interval. A Windows Forms timer
        /// ticks on the UI thread and cannot fire faster than the system timer resolution.
        /// </summary>
        private System.Windows.Forms.Timer recvDataTimer;
        /// <summary>
        /// These boxes stay hidden. The range the user actually sees and edits is in the matching
        /// _T rich text boxes.
        /// </summary>
        private TextBox HRInputMaxFirst;
        private TextBox HRInputZeroFirst;
        private TextBox HRInputMaxSecond;
        private TextBox HRInputZeroSecond;
        private TextBox HTInputMaxFirst;
        private TextBox HTInputZeroFirst;
        private TextBox HTInputMaxSecond;
        private TextBox HTInputZeroSecond;
        private GroupBox groupBox12;
        private GroupBox groupBox5;
        private Button Timer_flash;
        private Label infobox;
        private TextBox HTMaxChangeFirst;
        private TextBox HTMaxChangeSecond;
        private Button btnHTSendFirst;
        private Button btnHTSendSecond;
        private Button btnHRSendFirst;
        private Button btnHRSendSecond;
        private RadioButton HTFirstOutput2First;
        private RadioButton HTFirstOutput0First;
        private RadioButton HTFirstOutput1First;
        private Panel panel28;
        private Panel panel25;
        private RadioButton HTTypeLFirst;
        private RadioButton HTTypeNFirst;
        private RadioButton HTTypeRFirst;
        private RadioButton HTTypeTFirst;
        private RadioButton HTTypeBFirst;
        private RadioButton HTTypeJFirst;
        private RadioButton HTTypeKFirst;
        private RadioButton HTTypeEFirst;
        private RadioButton HTTypeSFirst;
        private Panel panel12;
        private Panel panel10;
        private RadioButton HTSecondOutput2Second;
        private RadioButton HTSecondOutput0Second;
        private RadioButton HTSecondOutput1Second;
        private RadioButton HTSecondOutput2First;
        private RadioButton HTSecondOutput0First;
        private RadioButton HTSecondOutput1First;
        private Panel panel30;
        private Panel panel29;
        public RadioButton HRSecondOutput2Second;
        public RadioButton HRSecondOutput0Second;
        public RadioButton HRSecondOutput1Second;
        private Panel panel27;
        private RadioButton HRFirstOutput2First;
        private RadioButton HRFirstOutput0First;
        private RadioButton HRFirstOutput1First;
        public Panel panel26;
        public Panel panel16;
        private PictureBox pictureBox1;
        private PictureBox pictureBox3;
        private GroupBox groupBox9;
        private Button btnHRReadInfoFirst;
        private Button btnHRReadInfoSecond;
        private GroupBox groupBox6;
        private RadioButton HTTypeL;
        private RadioButton HTTypeN;
        private RadioButton HTTypeR;
        private RadioButton HTTypeT;
        private RadioButton HTTypeB;
        private RadioButton HTTypeJ;
        private RadioButton HTTypeK;
        private RadioButton HTTypeE;
        private RadioButton HTTypeS;
        private Panel panel23;
        private RadioButton HRFirstOutput2;
        private RadioButton HRFirstOutput0;
        private RadioButton HRFirstOutput1;
        private Label label55;
        private Label label56;
        private Label label52;
        private Label label53;
        private Label label54;
        private Label label50;
        private Label label51;
        private Label label48;
        private Label label49;
        private Label label46;
        private Label label47;
        private Panel panel17;
        private RadioButton HRTypePT1000First;
        private RadioButton HRTypeNi1000First;
        private RadioButton HRTypeG53First;
        private RadioButton HRTypePT100First;
        private RadioButton HRTypeCU50First;
        private Label label30;
        private Label label18;
        private Panel panel13;
        private RadioButton HRNoAlarmFirst;
        private RadioButton HRHighAlarmFirst;
        private RadioButton HRLowAlarmFirst;
        private Panel panel22;
        private RadioButton HRSecondOutput2;
        private RadioButton HRSecondOutput0;
        private RadioButton HRSecondOutput1;
        private RadioButton HRSecondOutput0First;
        private RadioButton HRSecondOutput1First;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label35;
        private Label label36;
        private Panel panel9;
        private RadioButton HRNoAlarmSecond;
        private RadioButton HRHighAlarmSecond;
        private RadioButton HRLowAlarmSecond;
        private GroupBox groupBox10;
        private Button btnHTReadInfoFirst;
        private Button btnHTReadInfoSecond;
        private Label label61;
        private Label label62;
        private Label label63;
        private Label label64;
        private Label label65;
        private Label label66;
        private Label label67;
        private RadioButton HTNoAlarmFirst;
        private RadioButton HTHighAlarmFirst;
        private RadioButton HTLowAlarmFirst;
        private Label label68;
        private Label label69;
        private Label label70;
        private Label label71;
        private Label label34;
        private Label label82;
        private Label label83;
        private Label label84;
        private Label label86;
        private Label label87;
        private Label label88;
        private Label label89;
        private Label label90;
        private Label label91;
        private Label label92;
        private Label label93;
        private Label label10;
        private Panel panel14;
        private RadioButton HTNoAlarmSecond;
        private RadioButton HTHighAlarmSecond;
        private RadioButton HTLowAlarmSecond;
        private Button btnAAReadInfo;
        private Button btnHRReadInfo;
        private Button btnHTReadInfo;
        private Button btnHAReadInfo;
        private Panel panel39;
        private RadioButton radioButton9;
        private RadioButton radioButton10;
        private RadioButton HRTypeCU100_R1First;
        private RadioButton HRTypeCU100_R0First;
        private RadioButton HRTypeNi100_R0First;
        private RadioButton HRTypePT100_R1First;
        private RadioButton HRTypeCU50_R1First;
        private RadioButton HRTypeCU50_R0First;
        private RadioButton HRTypePT1000_R0First;
        public RadioButton HRSecondOutput2First;
        /// <summary>
        /// These boxes are hidden and accept two characters at most.
        /// </summary>
        internal TextBox HRZeroChangeFirst;
        internal TextBox HRMaxChangeFirst;
        internal TextBox HRZeroChangeSecond;
        internal TextBox HRMaxChangeSecond;
        /// <summary>
        /// This timer ticks once per second and is not enabled at start.
        /// </summary>
        private System.Windows.Forms.Timer Timer_tick_Flash;
        private Button Stop_flash;
        private RadioButton HTTypeLSecond;
        private RadioButton HTTypeNSecond;
        private RadioButton HTTypeRSecond;
        private RadioButton HTTypeTSecond;
        private RadioButton HTTypeBSecond;
        private RadioButton HTTypeJSecond;
        private RadioButton HTTypeKSecond;
        private RadioButton HTTypeESecond;
        private RadioButton HTTypeSSecond;
        private RadioButton HRTypeCU50_R1Second;
        private RadioButton HRTypeCU50_R0Second;
        private RadioButton HRTypeNi100_R0Second;
        private RadioButton HRTypeCU100_R1Second;
        private RadioButton HRTypePT100_R1Second;
        private RadioButton HRTypeCU100_R0Second;
        private RadioButton HRTypePT1000_R0Second;
        public Panel panel15;
        private Panel panel11;
        private TextBox HTZeroChangeFirst;
        private TextBox HTZeroChangeSecond;
        private Label label37;
        private Label label38;
        private Label label39;
        private Label label40;
        private Label label41;
        public RadioButton HRTypeNi1000Second;
        public RadioButton HRTypeG53Second;
        public RadioButton HRTypePT100Second;
        public RadioButton HRTypeCU50Second;
        public RadioButton HRTypePT1000Second;
        private Button button1;
        private Panel panel1;
        /// <summary>
        /// Device type choices are 1:1, 1:2 and 2:2, and 1:1 is checked by default.
        /// </summary>
        private RadioButton dev_model3;
        private RadioButton dev_model2;
        private RadioButton dev_model1;
        private Label label1;
        private GroupBox groupBox14;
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
        private Button clear;
        private Label label7;
        /// <summary>
        /// The range entry boxes accept up to four characters on one line. They start at 0 and 200.
        /// </summary>
        private RichTextBox HTInputZeroSecond_T;
        private RichTextBox HTInputMaxSecond_T;
        private RichTextBox HTInputZeroFirst_T;
        private RichTextBox HTInputMaxFirst_T;
        private Label command_finish;
        /// <summary>
        /// Each green and yellow indicator pair shares one position and starts hidden, so only one
        /// of the pair should be made visible at a time.
        /// </summary>
        private Label green_led;
        private Label yellow_led;
        private Label green_led2;
        private Label yellow_led2;
        private Label green_led3;
        private Label yellow_led3;
        private Label green_led4;
        private Label yellow_led4;
        /// <summary>
        /// The combo lists for both channels hold the same twelve sensor entries in the same order.
        /// Keep the two lists identical if entries are added or reordered.
        /// </summary>
        private ComboBox RTD_list1;
        private Label label3;
        /// <summary>
        /// The cold-junction temperature display accepts at most five characters.
        /// </summary>
        private RichTextBox Temp_box_T;
        private RichTextBox HRInputZeroSecond_T;
        private RichTextBox HRInputMaxSecond_T;
        private RichTextBox HRInputZeroFirst_T;
        private RichTextBox HRInputMaxFirst_T;
        /// <summary>
        /// This timer is enabled from start and keeps the default 100 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer recv_timer;
        private ComboBox RTD_list2;
        /// <summary>
        /// Both thermocouple lists run K, S, E, J, B, T, R, N, L, the same top-to-bottom order as
        /// the type radio buttons.
        /// </summary>
        private ComboBox TC_list1;
        private ComboBox TC_list2;
        private Button reset_all;
        private Button open_cold;
        private Button close_cold;
    }
}
