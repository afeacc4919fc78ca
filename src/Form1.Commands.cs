/*
 * Handles the form's serial-port commands: button clicks and timer ticks build short byte frames,
 * write them to serialport and pass each written frame to send_data, while three parse helpers
 * turn reply bytes into numbers by reading their hex digits as decimal digits. Setup and read
 * requests on the RTD and thermocouple tabs run in three stages: a button stores a request name in
 * PSData.who_click and starts wait_1S, whose tick starts the matching one-shot delay_timer, and
 * that timer's tick builds and sends the frame. Many senders raise a pending flag with a start
 * time, which readInfoWatchDog_Tick lowers once PSData.readInfoWaitTime milliseconds have passed.
 * Setup and adjust frames end in a CRC-16/MODBUS from crc16, low byte first. Timer_tick_Flash runs
 * a separate loop that repeats a temperature read while tabPage3 is shown and
 * PSData.setup_sequence is 0.
 */
using System;
using System.Globalization;
// Для работы с СОМ портом
using System.IO.Ports;
using System.Linq;
// Необходимо для отображения всплывающих форм
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using LibSys;

namespace ConfigApp
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Decodes a value sent as three byte arrays: integer digits, fraction digits and a
        /// position code, each read as the decimal digits of its hex text. A position of 10 or more
        /// makes the value negative and leaves position minus 10 as the power of ten; bigValue
        /// reports whether that power was 3 or more, in which case the result is scaled down by
        /// 1000. For example {0x12}, {0x34}, {0x04} gives "12.34", power 4, result 123.4 with
        /// bigValue true; with {0x11} as position it gives -123.4 with bigValue false.
        /// </summary>
        private String parseAVValue(byte[] dataI, byte[] dataD, byte[] dataP, ref Boolean bigValue)
        {
            String IntData = null;
            String DotData = null;
            String PosData = null;
            Double setValue = 0;
            // BitConverter.ToString writes each byte as two uppercase hex digits, with a hyphen
            // between bytes, so a single byte 0x25 becomes "25" and the parses below read it as
            // twenty-five.
            IntData = BitConverter.ToString(dataI);
            DotData = BitConverter.ToString(dataD);
            PosData = BitConverter.ToString(dataP);

            // int.Parse reads the hex text as decimal, so a position byte holding a digit A to F
            // (0x1A gives "1A") throws FormatException out of this method.
            if ((int.Parse(PosData)) >= 10)
            {
                IntData = "-" + IntData + "." + DotData;
            }else{
                IntData = IntData + "." + DotData;
                
            }
            // The "." joined above is read as the decimal point whatever the current culture.
            setValue = Double.Parse(IntData, CultureInfo.InvariantCulture);

            if ((int.Parse(PosData)) >= 10)
            {
                Double subV = int.Parse(PosData) - 10;
                // Powers 0 to 2 are applied in full; from 3 up only subV minus 3 is applied and
                // bigValue is set, so the caller gets the value in thousands. Example: 1.5 with
                // power 5 returns 150 and bigValue true, meaning 150000.
                if (subV < 3)
                {
                    setValue = setValue * Math.Pow(10, subV);
                    bigValue = false;
                }
                else
                {
                    setValue = setValue * Math.Pow(10, subV - 3);
                    bigValue = true;
                }

            }
            else
            {
                // Non-negative codes use the position itself as the power, split at 3 the same way
                // as the negative branch.
                Double subV = int.Parse(PosData);
                if (subV < 3)
                {
                    setValue = setValue * Math.Pow(10, subV);
                    bigValue = false;
                }
                else
                {
                    setValue = setValue * Math.Pow(10, subV - 3);
                    bigValue = true;
                }
                
            }

            return setValue.ToString();
           
        }
        /// <summary>
        /// Decodes the same three-array layout as parseAVValue but applies the whole power of ten,
        /// with no thousands split. Example: {0x12}, {0x34}, {0x04} gives 12.34 × 10^4 = 123400;
        /// with position {0x12} it gives -12.34 × 100 = -1234.
        /// </summary>
        private String parseValue(byte[] dataI, byte[] dataD, byte[] dataP)
        {
            String IntData = null;
            String DotData = null;
            String PosData = null;
            Double setValue = 0;
            IntData = BitConverter.ToString(dataI);
            DotData = BitConverter.ToString(dataD);
            PosData = BitConverter.ToString(dataP);

            if ((int.Parse(PosData)) >= 10)
            {
                IntData = "-" + IntData + "." + DotData;
            }else{
                IntData = IntData + "." + DotData;
                
            }
            setValue = Double.Parse(IntData, CultureInfo.InvariantCulture);

            if ((int.Parse(PosData)) >= 10)
            {
                setValue = setValue * Math.Pow(10, int.Parse(PosData) - 10);
            }else{
                setValue = setValue * Math.Pow(10, int.Parse(PosData));
            }

            return setValue.ToString();
        }



        /// <summary>
        /// Decodes integer and fraction digits with no sign or scaling: {0x23} and {0x50} give
        /// "23.50", returned as the number 23.5.
        /// </summary>
        private String parseValue_Temp(byte[] dataI, byte[] dataD)
        {
            String IntData = null;
            String DotData = null;

            Double setValue = 0;
            IntData = BitConverter.ToString(dataI);
            DotData = BitConverter.ToString(dataD);

            IntData = IntData + "." + DotData;
            
            setValue = Double.Parse(IntData, CultureInfo.InvariantCulture);

            return setValue.ToString();
        }

        /// <summary>
        /// First stage of the RTD channel-one setup: it only records the request and starts
        /// wait_1S; the frame itself is built later by delay_timer2_Tick once wait_1S_Tick matches
        /// who_click. A nonzero setup_sequence also stops the Timer_tick_Flash polling loop at its
        /// next tick.
        /// </summary>
        private void btnHRSendFirst_Click(object sender, EventArgs e)
        {
             if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }
             PSData.setup_sequence = 1; 
             txtReceive.Text = "";
             command_finish.Text="";
             wait_1S.Enabled = true;
             PSData.delay_time_1s = 1;
             PSData.who_click = "btnHRSendFirst";
        }

      
        /// <summary>
        /// Same as btnHRSendFirst_Click with sequence 2; wait_1S_Tick maps "btnHRSendSecond" to
        /// delay_timer4, which sends channel two's setup.
        /// </summary>
        private void btnHRSendSecond_Click(object sender, EventArgs e)
        {
             if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }
             PSData.setup_sequence = 2; 
             txtReceive.Text = "";
             wait_1S.Enabled = true;
             command_finish.Text="";
             PSData.delay_time_1s = 1;
             PSData.who_click = "btnHRSendSecond";
        }
        
         /// <summary>
         /// Sequence 3; its name leads wait_1S_Tick to delay_timer6, the thermocouple channel-one
         /// setup.
         /// </summary>
         private void btnHTSendFirst_Click(object sender, EventArgs e)
        {
             if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }
             PSData.setup_sequence = 3; 
             txtReceive.Text = "";
             wait_1S.Enabled = true;
             command_finish.Text="";
             PSData.delay_time_1s = 1;
             PSData.who_click = "btnHTSendFirst";
        }
         /// <summary>
         /// Writes a fixed five-byte frame straight away, outside the stage chain; a
         /// TimeoutException from Write is dropped without a message, other errors are shown.
         /// </summary>
         private void btnUnavailTemp_Click(object sender, EventArgs e)
         {
             
             if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }
             
             try
             {
                  byte[] data = new byte[5];
                  data[0] = (byte)'S';
                  data[1] = (byte)'R';
                  data[2] = 0;
                  data[3] = 188;
                  data[4] = 177;
                  serialport.Write(data, 0, data.Length);
             }
             
             
             // 超时
             catch (TimeoutException)
             {
                 
             }
             catch (Exception ex)
             {
                  MessageBox.Show(ex.Message, PSData.errMark);
             }
         
         }
         /// <summary>
         /// Same shape as btnUnavailTemp_Click with a different fixed frame; send_data runs only
         /// after Write returns, so a failed write is not echoed.
         /// </summary>
         private void btnAvailTemp_Click(object sender, EventArgs e)
         {
             
             if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }
             
             try
             {
                  byte[] data = new byte[5];
                  data[0] = (byte)'S';
                  data[1] = (byte)'R';
                  data[2] = 17;
                  data[3] = 124;
                  data[4] = 189;
                  serialport.Write(data, 0, data.Length);
                  send_data(data.Length,data);
             }
             
             
             // 超时
             catch (TimeoutException)
             {
                 
             }
             catch (Exception ex)
             {
                  MessageBox.Show(ex.Message, PSData.errMark);
             }
         
         }
        /// <summary>
        /// Sequence 4; its name leads wait_1S_Tick to delay_timer8 for thermocouple channel two.
        /// </summary>
        private void btnHTSendSecond_Click(object sender, EventArgs e)
        {
             if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }
             PSData.setup_sequence = 4; 
             txtReceive.Text = "";
             wait_1S.Enabled = true;
             command_finish.Text="";
             PSData.delay_time_1s = 1;
             PSData.who_click = "btnHTSendSecond";
        }
         /// <summary>
         /// Sends a fixed request with no open-port check; on a closed port SerialPort.Write throws
         /// InvalidOperationException, which the catch shows as a message. btnHRReadInfo_Click and
         /// btnHTReadInfo_Click send the same five bytes.
         /// </summary>
         private void btnAAReadInfo_Click(object sender, EventArgs e)
         {
             try
             {
                  byte[] data = new byte[5];
                  data[0] = (byte)'S';
                  data[1] = (byte)'R';
                  data[2] = 0;
                  data[3] = 82;
                  data[4] = 187;
                  serialport.Write(data, 0, data.Length);
                  send_data(data.Length,data);
             }
             catch (Exception ex)
             {
                 // 其他错误
                  MessageBox.Show(ex.Message, PSData.errMark);
             }
         }
         /// <summary>
         /// Same frame and error handling as btnAAReadInfo_Click; which of these buttons is enabled
         /// is chosen in tabControl_SelectedIndexChanged.
         /// </summary>
         private void btnHRReadInfo_Click(object sender, EventArgs e)
         {
             try
             {
                  byte[] data = new byte[5];
                  data[0] = (byte)'S';
                  data[1] = (byte)'R';
                  data[2] = 0;
                  data[3] = 82;
                  data[4] = 187;
                  serialport.Write(data, 0, data.Length);
                  send_data(data.Length,data);
             }
             catch (Exception ex)
             {
                 // 其他错误
                  MessageBox.Show(ex.Message, PSData.errMark);
             }
         }

         /// <summary>
         /// Enables only the read button that belongs to the newly selected tab; selecting any tab
         /// other than these two leaves the four buttons as they were.
         /// </summary>
         private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
         {
             if (tabControl.SelectedTab == tabPage2)
             {
                 btnAAReadInfo.Enabled = false;
                 btnHRReadInfo.Enabled = true;
                 btnHTReadInfo.Enabled = false;
                 btnHAReadInfo.Enabled = false;
             }else if (tabControl.SelectedTab == tabPage3)
             {
                 btnAAReadInfo.Enabled = false;
                 btnHRReadInfo.Enabled = false;
                 btnHTReadInfo.Enabled = true;
                 btnHAReadInfo.Enabled = false;
             }
         }

         private void btnHTReadInfo_Click(object sender, EventArgs e)
         {
             try
              {
                   byte[] data = new byte[5];
                  data[0] = (byte)'S';
                  data[1] = (byte)'R';
                  data[2] = 0;
                  data[3] = 82;
                  data[4] = 187;
                  serialport.Write(data, 0, data.Length);
                  send_data(data.Length,data);
             }
              catch (Exception ex)
              {
                  // 其他错误
                   MessageBox.Show(ex.Message, PSData.errMark);
              }
         }

         private void btnAHReadInfo_Click(object sender, EventArgs e)
         {
         }

         /// <summary>
         /// Sends the channel-one read frame that delay_timer1_Tick also sends, but raises no
         /// pending flag, so readInfoWatchDog_Tick has nothing to time for it.
         /// </summary>
         private void btnHAReadInfo_Click(object sender, EventArgs e)
         {
             try
             {
                  byte[] data = new byte[5];
                  data[0] = (byte)'S';
                  data[1] = (byte)'R';
                  data[2] = PSData.HRFirstChannel;
                  data[3] = 189;
                  data[4] = 17;
                  serialport.Write(data, 0, data.Length);
                  send_data(data.Length,data);
             }
             catch (Exception ex)
             {
                 // 其他错误
                  MessageBox.Show(ex.Message, PSData.errMark);
             }
         }

         /// <summary>
         /// Same channel-one frame; it raises AAReadInfoFirst and records the time, and
         /// readInfoWatchDog_Tick lowers the flag after PSData.readInfoWaitTime ms. The flag is set
         /// only after a write that did not throw.
         /// </summary>
         private void btnAAReadInfoFirst_Click(object sender, EventArgs e)
         {
             try
             {
                 byte[] data = new byte[5];
                 data[0] = (byte)'S';
                 data[1] = (byte)'R';
                 data[2] = PSData.HRFirstChannel;
                 data[3] = 189;
                 data[4] = 17;
                 serialport.Write(data, 0, data.Length);
                 send_data(data.Length,data);
                 AAReadInfoFirst = true;
                 AAStartDTFirst = DateTime.Now;
             }
             catch (Exception ex)
             {
                 // 其他错误
                 MessageBox.Show(ex.Message, PSData.errMark);
             }
         }

         /// <summary>
         /// Channel-two counterpart, with the second channel number and its own fixed trailing
         /// bytes, timed through AAReadInfoSecond and AAStartDTSecond.
         /// </summary>
         private void btnAAReadInfoSecond_Click(object sender, EventArgs e)
         {
             try
             {
                 byte[] data = new byte[5];
                 data[0] = (byte)'S';
                 data[1] = (byte)'R';
                 data[2] = PSData.HRSecondChannel;
                 data[3] = 124;
                 data[4] = 209;
                 serialport.Write(data, 0, data.Length);
                 send_data(data.Length,data);
                 AAReadInfoSecond = true;
                 AAStartDTSecond = DateTime.Now;
             }
             catch (Exception ex)
             {
                 // 其他错误
                 MessageBox.Show(ex.Message, PSData.errMark);
             }
         }
         

         /// <summary>
         /// Unlike the other read buttons it first writes a four-byte frame and waits through
         /// Delay(10) before starting the stage chain. who_click holds "ReadFirstHR" only during
         /// that wait; wait_1S_Tick matches none of its names against it, and the final value
         /// routes to delay_timer1.
         /// </summary>
         private void btnHRReadInfoFirst_Click(object sender, EventArgs e)
         {
             if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }
             
             byte[] dataT = new byte[5]{175, 175, 175, 175, 0};
                serialport.Write(dataT, 0, dataT.Length);

             PSData.who_click = "ReadFirstHR";

             Delay(10);
            // Clears channel one's range fields and RTD_list1 before the new read goes out.
            HRInputMaxFirst_T.Text = "";
            HRInputZeroFirst_T.Text = "";
            RTD_list1.Text="";
            
            txtReceive.Text = "";
            wait_1S.Enabled = true;
            command_finish.Text = "";
            PSData.delay_time_1s = 1;
            PSData.who_click = "btnHRReadInfoFirst";
            
 
         }

         /// <summary>
         /// Channel-two read: clears its range fields and RTD_list2 and routes through wait_1S to
         /// delay_timer3.
         /// </summary>
         private void btnHRReadInfoSecond_Click(object sender, EventArgs e)
         {
             if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }
            HRInputMaxSecond_T.Text = "";
            HRInputZeroSecond_T.Text = "";
            RTD_list2.Text = "";
             
             txtReceive.Text = "";
             wait_1S.Enabled = true;
             command_finish.Text = "";
             PSData.delay_time_1s = 1;
             PSData.who_click = "btnHRReadInfoSecond";
         
         }

        /// <summary>
        /// Thermocouple channel-one read routed to delay_timer5; its range fields and TC_list1 are
        /// cleared first.
        /// </summary>
        private void btnHTReadInfoFirst_Click(object sender, EventArgs e)
        {
             if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }

            HTInputMaxFirst_T.Text = "";
            HTInputZeroFirst_T.Text = "";

            txtReceive.Text = "";
            wait_1S.Enabled = true;
            command_finish.Text = "";
            TC_list1.Text = "";
            PSData.delay_time_1s = 1;
            PSData.who_click = "btnHTReadInfoFirst";
            
        }

        /// <summary>
        /// Thermocouple channel-two read routed to delay_timer7, clearing its range fields and
        /// TC_list2.
        /// </summary>
        private void btnHTReadInfoSecond_Click(object sender, EventArgs e)
        {
             if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }
            HTInputMaxSecond_T.Text = "";
            HTInputZeroSecond_T.Text = "";

            txtReceive.Text = "";
            wait_1S.Enabled = true;
            command_finish.Text = "";
            TC_list2.Text = "";
            PSData.delay_time_1s = 1;
            PSData.who_click = "btnHTReadInfoSecond";
        }

        /// <summary>
        /// Lowers each pending read flag once PSData.readInfoWaitTime milliseconds have passed
        /// since its start time was stored. A flag therefore stays raised for at least that long
        /// and at most that long plus one tick interval; a flag raised again by a later send has
        /// its start time restarted.
        /// </summary>
        private void readInfoWatchDog_Tick(object sender, EventArgs e)
        {
            if (AAReadInfoFirst)
            {
                if ((DateTime.Now - AAStartDTFirst).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    AAReadInfoFirst = false;
                }
            }

            if (AAReadInfoSecond)
            {
                if ((DateTime.Now - AAStartDTSecond).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    AAReadInfoSecond = false;
                }
            }
            if (HRReadInfoFirst)
            {
                if ((DateTime.Now - HRStartDTFirst).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    HRReadInfoFirst = false;
                }
            }
            if (HRReadInfoSecond)
            {
                if ((DateTime.Now - HRStartDTSecond).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    HRReadInfoSecond = false;
                }
            }
            if (HTReadInfoFirst)
            {
                if ((DateTime.Now - HTStartDTFirst).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    HTReadInfoFirst = false;
                }
            }
            if (HTReadInfoSecond)
            {
                if ((DateTime.Now - HTStartDTSecond).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    HTReadInfoSecond = false;
                }
            }
            if (AHReadInfoFirst)
            {
                if ((DateTime.Now - AHStartDTFirst).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    AHReadInfoFirst = false;
                }
            }
            if (HAReadInfoFirst)
            {
                if ((DateTime.Now - HAStartDTFirst).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    HAReadInfoFirst = false;
                }
            }
            if (HAReadInfoSecond)
            {
                if ((DateTime.Now - HAStartDTSecond).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    HAReadInfoSecond = false;
                }
            }
            if (AAAReadInfoFirst)
            {
                if ((DateTime.Now - AAAStartDTFirst).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    AAAReadInfoFirst = false;
                }
            }
            if (HHReadInfoFirst)
            {
                if ((DateTime.Now - HHStartDTFirst).TotalMilliseconds >= PSData.readInfoWaitTime)
                {
                    HHReadInfoFirst = false;
                }
            }

        }

         /// <summary>
         /// Another channel-one read, timed through AHReadInfoFirst and AHStartDTFirst once Write
         /// has not thrown.
         /// </summary>
         private void btnAHReadInfoFirst_Click(object sender, EventArgs e)
         {
             try
             {
                 byte[] data = new byte[5];
                 data[0] = (byte)'S';
                 data[1] = (byte)'R';
                 data[2] = PSData.HRFirstChannel;
                 data[3] = 189;
                 data[4] = 17;
                 serialport.Write(data, 0, data.Length);
                 send_data(data.Length, data);
                 AHReadInfoFirst = true;
                 AHStartDTFirst = DateTime.Now;
             }
             catch (Exception ex)
             {
                 // 其他错误
                 MessageBox.Show(ex.Message, PSData.errMark);
             }
         }

         /// <summary>
         /// Channel-one read timed through HAReadInfoFirst and HAStartDTFirst.
         /// </summary>
         private void btnHAReadInfoFirst_Click(object sender, EventArgs e)
         {
             try
             {
                 byte[] data = new byte[5];
                 data[0] = (byte)'S';
                 data[1] = (byte)'R';
                 data[2] = PSData.HRFirstChannel;
                 data[3] = 189;
                 data[4] = 17;
                 serialport.Write(data, 0, data.Length);
                 send_data(data.Length, data);
                 HAReadInfoFirst = true;
                 HAStartDTFirst = DateTime.Now;
             }
             catch (Exception ex)
             {
                 // 其他错误
                 MessageBox.Show(ex.Message, PSData.errMark);
             }
         }

        /// <summary>
        /// Computes CRC-16/MODBUS over the first len bytes of data: start value 0xFFFF, reflected
        /// polynomial 0xA001, each byte folded in low bit first. Returns two bytes, low byte first,
        /// the order the frames place them in. With len 0 the loop does not run and the result is
        /// {0xFF, 0xFF}; len larger than data.Length throws IndexOutOfRangeException.
        /// </summary>
        private byte[] crc16(byte[] data, int len)
        {
            byte[] lRetbuf = new byte[2];
            int wCrc = 0xffff;
            int i, j;
            int wPolynom = 0xA001;
            int wChar;
            for (i = 0; i < len; i++)
            {
                wChar = data[i];
                wCrc ^= wChar;
                // Eight shifts per byte: whenever the bit shifted out is 1, the polynomial is
                // XORed in.
                for (j = 0; j < 8; j++)
                {
                    int wCarry = wCrc & 1;
                    wCrc >>= 1;
                    if (wCarry == 1)
                        wCrc ^= wPolynom;
                }
            }
            lRetbuf[0] = (byte)(wCrc & 0xFF);
            lRetbuf[1] = (byte)(wCrc >> 8);
            return lRetbuf;
        }

         // Convert Negative Numbers to an Hex String   
        string NegativeToHexString(int iNumber)
        {
            string sResult = string.Empty;

            // Non-negative numbers return plain lowercase hex (255 gives "ff"); negative ones
            // return the uppercase two's complement of their magnitude.
            if (iNumber >= 0)
                sResult = Convert.ToString(iNumber, 16);
            else
            {
                iNumber = -iNumber;
                string sBin = string.Empty;
                // The magnitude's binary text is padded to at least 8 digits, then each digit is
                // flipped and 1 added. Example: -5 gives "00000101", flipped "11111010" = 250,
                // plus 1 = 251, "FB"; -1 gives "FF". Magnitudes above 255 keep their full bit
                // width instead of 8.
                char[] cArray = Convert.ToString(iNumber, 2).PadLeft(8, '0').ToArray();
                foreach (char ch in cArray)
                {
                    // 48 is the character code of '0', so zeros become ones and ones become zeros.
                    if (Convert.ToInt32(ch) == 48)
                    {
                        sBin += "1";
                    }
                    else
                    {
                        sBin += "0";
                    }
                }
                int iFinalNumber = Convert.ToInt32(sBin, 2) + 1;
                sResult = Convert.ToString(iFinalNumber, 16).ToUpper();
            }

            return sResult;
        }

       

        private void groupBox24_Enter(object sender, EventArgs e)
        {

        }

        private void tabPage5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// CheckedChanged also fires when this button becomes unchecked, so the rate is set to 9600
        /// then too.
        /// </summary>
        private void radioButton9_CheckedChanged(object sender, EventArgs e)	
        {
             serialport.BaudRate = 9600;
        }

        /// <summary>
        /// The two baud handlers both run when the selection moves between the buttons, since each
        /// fires on check and on uncheck.
        /// </summary>
        private void radioButton10_CheckedChanged(object sender, EventArgs e)
        {
            serialport.BaudRate = 57600;
        }

        private void clearSendData_Click(object sender, EventArgs e)
        {
            sendToUart.Text = "";
            
        }

        private void sendToUart_TextChanged(object sender, EventArgs e)
        {

        }

        private void HRTypePT100First_1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks the port first, then sends the channel-one read and times it through
        /// HHReadInfoFirst; the flag is raised only after Write succeeds.
        /// </summary>
        private void btnHHReadInfoFirst_Click(object sender, EventArgs e)
        {
            if (!serialport.IsOpen)
             {
                 MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                 return;
             }
            
            try
            {
                 byte[] data = new byte[5];
                  data[0] = (byte)'S';
                  data[1] = (byte)'R';
                  data[2] = PSData.HRFirstChannel;
                  data[3] = 189;
                  data[4] = 17;
                 serialport.Write(data, 0, data.Length);
                 send_data(data.Length, data);
                 HHReadInfoFirst = true;
                 HHStartDTFirst = DateTime.Now;
            }
            catch (Exception ex)
            {
                // 其他错误
                MessageBox.Show(ex.Message, PSData.errMark);
            }

        }

        /// <summary>
        /// Builds a five-byte adjust frame: PSData.HHOutputZeroAdjustHeader,
        /// PSData.HHoutput25AdjustFirst, a fixed 10 in byte 2, and the CRC of bytes 0 to 2 in bytes
        /// 3 and 4, low byte first. Timeouts are dropped silently, other errors are shown.
        /// </summary>
        private void HHoutput25SendFirst_Click(object sender, EventArgs e)
        {
            if (!serialport.IsOpen)
            {
                MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                return;
            }
            try
            {
                // Bytes 0 to 4 are written, so PSData.HHAdjustProtocolLen must be at least 5; any
                // extra bytes stay 0 and are sent after the CRC.
                byte[] data = new byte[PSData.HHAdjustProtocolLen];
                data[0] = PSData.HHOutputZeroAdjustHeader;
                data[1] = PSData.HHoutput25AdjustFirst;

                data[2] = 10;
                byte[] crcvalue;
                // The CRC covers exactly the three bytes set above.
                crcvalue = crc16(data, 3);
                data[3] = crcvalue[0];
                data[4] = crcvalue[1];
                serialport.Write(data, 0, data.Length);
                send_data(data.Length, data);
            }
            // 超时
            catch (TimeoutException)
            {

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, PSData.errMark);
            }
        }

        /// <summary>
        /// Same frame with PSData.HHoutput50AdjustFirst in byte 1; the CRC changes with it.
        /// </summary>
        private void HHoutput50SendFirst_Click(object sender, EventArgs e)
        {
            if (!serialport.IsOpen)
            {
                MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                return;
            }
            try
            {
                byte[] data = new byte[PSData.HHAdjustProtocolLen];
                data[0] = PSData.HHOutputZeroAdjustHeader;
                data[1] = PSData.HHoutput50AdjustFirst;

                data[2] = 10;
                byte[] crcvalue;
                crcvalue = crc16(data, 3);
                data[3] = crcvalue[0];
                data[4] = crcvalue[1];
                serialport.Write(data, 0, data.Length);
                send_data(data.Length, data);
            }
            // 超时
            catch (TimeoutException)
            {

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, PSData.errMark);
            }
        }

        /// <summary>
        /// Same frame with PSData.HHoutput75AdjustFirst in byte 1.
        /// </summary>
        private void HHoutput75SendFirst_Click(object sender, EventArgs e)
        {
            if (!serialport.IsOpen)
            {
                MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                return;
            }
            try
            {
                byte[] data = new byte[PSData.HHAdjustProtocolLen];
                data[0] = PSData.HHOutputZeroAdjustHeader;
                data[1] = PSData.HHoutput75AdjustFirst;

                data[2] = 10;
                byte[] crcvalue;
                crcvalue = crc16(data, 3);
                data[3] = crcvalue[0];
                data[4] = crcvalue[1];
                serialport.Write(data, 0, data.Length);
                send_data(data.Length, data);
            }
            // 超时
            catch (TimeoutException)
            {

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, PSData.errMark);
            }
        }


        private void AAASignalPersist2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Channel-one read timed through AAAReadInfoFirst and AAAStartDTFirst.
        /// </summary>
        private void btnAAAReadInfoFirst_Click(object sender, EventArgs e)
        {
            try
            {
                byte[] data = new byte[5];
                data[0] = (byte)'S';
                data[1] = (byte)'R';
                data[2] = PSData.HRFirstChannel;
                data[3] = 189;
                data[4] = 17;
                serialport.Write(data, 0, data.Length);
                send_data(data.Length, data);
                AAAReadInfoFirst = true;
                AAAStartDTFirst = DateTime.Now;
            }
            catch (Exception ex)
            {
                // 其他错误
                MessageBox.Show(ex.Message, PSData.errMark);
            }
        }

        private void label106_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Channel-two read, timed through HAReadInfoSecond and HAStartDTSecond.
        /// </summary>
        private void btnHAReadInfoSecond_Click(object sender, EventArgs e)
        {
            try
            {
                byte[] data = new byte[5];
                data[0] = (byte)'S';
                data[1] = (byte)'R';
                data[2] = PSData.HRSecondChannel;
                data[3] = 124;
                data[4] = 209;
                serialport.Write(data, 0, data.Length);
                send_data(data.Length, data);
                HAReadInfoSecond = true;
                HAStartDTSecond = DateTime.Now;
            }
            catch (Exception ex)
            {
                // 其他错误
                MessageBox.Show(ex.Message, PSData.errMark);
            }
        }

        private void HAinputZeroVSecond_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void AHZeroOutputmhzFirst_CheckedChanged(object sender, EventArgs e)
        {

        }

         /// <summary>
         /// Fixed frame whose second byte is 0x19 rather than 'R'; with no open-port check, a
         /// closed port shows Write's exception through the catch.
         /// </summary>
         private void FlashSecu_Click(object sender, EventArgs e)
        {
             try
             {
                 byte[] data = new byte[5];
                 data[0] = (byte)'S';
                 data[1] = 0x19;
                 data[2] = 85;
                 data[3] = 74;
                 data[4] = 126;
                 serialport.Write(data, 0, data.Length);
                 send_data(data.Length, data);
             }
             catch (Exception ex)
             {
                 // 其他错误
                 MessageBox.Show(ex.Message, PSData.errMark);
             }           
        }

        /// <summary>
        /// Same frame shape as FlashSecu_Click with different trailing bytes.
        /// </summary>
        private void FlashUnsecu_Click(object sender, EventArgs e)
        {
             try
             {
                 byte[] data = new byte[5];
                 data[0] = (byte)'S';
                 data[1] = 0x19;
                 data[2] = 163;
                 data[3] = 202;
                 data[4] = 56;
                 serialport.Write(data, 0, data.Length);
                 send_data(data.Length, data);
             }
             catch (Exception ex)
             {
                 // 其他错误
                 MessageBox.Show(ex.Message, PSData.errMark);
             }   
        }

        private void Timer_tcick_Flash_Tick(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Starts the temperature polling loop: one read goes out at once, then Timer_tick_Flash
        /// repeats it on each tick. Both boxes show "NA" until something else writes them;
        /// Stop_flash_Click and the tick's stop paths put "-----" there instead.
        /// </summary>
        private void Timer_flash_Click(object sender, EventArgs e)
        {
            if (!serialport.IsOpen)
            {
                MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                return;
            }
            byte[] data = new byte[5];
            data[0] = (byte)'S';
            data[1] = (byte)'R';
            data[2] = 102;
            data[3] = 60;
            data[4] = 0x9B;
            serialport.Write(data, 0, data.Length);
            send_data(data.Length, data);
            HTReadInfoFirst = true;
            HTStartDTFirst = DateTime.Now;

            PSData.HTTempAdjust = 0;	// active polling adjust temperature
            Timer_tick_Flash.Enabled = true;
            Temp_box.Text = "NA";
            Temp_box_T.Text = "NA";
        }

        /// <summary>
        /// One polling step: it repeats the read only while tabPage3 is selected and
        /// PSData.setup_sequence is 0; otherwise it stops the loop, so switching tab or starting a
        /// setup sequence ends polling at the next tick.
        /// </summary>
        private void Timer_tick_Flash_Tick(object sender, EventArgs e)
        {

            try
            {

                // The timer is disabled before the message box, so ticks arriving while the modal
                // box pumps messages cannot stack further boxes.
                if (!serialport.IsOpen)
                {
                    // pc and dev no connection
                    
                    Timer_tick_Flash.Enabled = false;
                    PSData.HTTempAdjust = 1;
                    Temp_box.Text = "-----";

                    Temp_box_T.Text = "-----";
                    MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                    return;

                }
                if ((this.tabControl.SelectedTab == this.tabPage3) && (PSData.setup_sequence == 0))
                {
                    // pc and dev connection is an ok
                  
                    byte[] data = new byte[5];
                    data[0] = (byte)'S';
                    data[1] = (byte)'R';
                    data[2] = 102;
                    data[3] = 60;
                    data[4] = 0x9B;
                    serialport.Write(data, 0, data.Length);
                    send_data(data.Length, data);
                    // Each sent read restarts HTStartDTFirst, so the watchdog keeps
                    // HTReadInfoFirst raised while ticks come faster than PSData.readInfoWaitTime.
                    HTReadInfoFirst = true;
                    HTStartDTFirst = DateTime.Now;
                    PSData.HTTempAdjust = 0;	// active polling adjust temperature
                }
                else
                {
                    // Same stop state as Stop_flash_Click, without a message.
                    Timer_tick_Flash.Enabled = false;
                    PSData.HTTempAdjust = 1;

                    Temp_box.Text = "-----";
                    Temp_box_T.Text = "-----";

                }
            }
            catch (Exception ex)
            {
                // A failed write stops the polling as the stop button does.
                Stop_flash_Click(sender, e);
                MessageBox.Show(ex.Message, PSData.errMark);
            }
            
            
        }

       
         /// <summary>
         /// Shared stop state for polling; the tick's catch calls it too, passing its own sender
         /// and arguments, which this method does not use.
         /// </summary>
         private void Stop_flash_Click(object sender, EventArgs e)
        {
            Timer_tick_Flash.Enabled = false;
            PSData.HTTempAdjust = 1;
            Temp_box.Text = "-----";
            Temp_box_T.Text = "-----";
        }

        private void groupBox9_Enter(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Environment.Exit ends the process at once with code 0; the form's closing handlers do
        /// not run.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }

        private void register_Tick(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Model 1 disables groupBox6 and groupBox14 and hides the second-output choice of both
        /// channel-one setups, so delay_timer2 and delay_timer6 send whatever those hidden buttons
        /// hold. CheckedChanged also fires on uncheck, so the model handlers can all run as the
        /// selection moves.
        /// </summary>
        private void dev_model1_CheckedChanged(object sender, EventArgs e)
        {
            groupBox6.Enabled = false;
            label46.Visible = false;
            HRSecondOutput0First.Visible = false;
            HRSecondOutput1First.Visible = false;
            HRSecondOutput2First.Visible = false;

            groupBox14.Enabled = false;
            label62.Visible = false;
            HTSecondOutput0First.Visible = false;
            HTSecondOutput1First.Visible = false;
            HTSecondOutput2First.Visible = false;
        }

        /// <summary>
        /// Model 2 shows the channel-one second-output buttons that fill byte 12 of the channel-one
        /// setup frames, and keeps groupBox6 and groupBox14 disabled.
        /// </summary>
        private void dev_model2_CheckedChanged(object sender, EventArgs e)
        {
            groupBox6.Enabled = false;
            label46.Visible = true;
            HRSecondOutput0First.Visible = true;
            HRSecondOutput1First.Visible = true;
            HRSecondOutput2First.Visible = true;
            
            groupBox14.Enabled = false;
            label62.Visible = true;
            HTSecondOutput0First.Visible = true;
            HTSecondOutput1First.Visible = true;
            HTSecondOutput2First.Visible = true;
        }

        /// <summary>
        /// Model 3 enables groupBox6 and groupBox14 and hides the channel-one second-output buttons
        /// again.
        /// </summary>
        private void dev_model3_CheckedChanged(object sender, EventArgs e)
        {
            groupBox6.Enabled = true;
            label46.Visible = false;
            HRSecondOutput0First.Visible = false;
            HRSecondOutput1First.Visible = false;
            HRSecondOutput2First.Visible = false;
            
            groupBox14.Enabled = true;
            label62.Visible = false;
            HTSecondOutput0First.Visible = false;
            HTSecondOutput1First.Visible = false;
            HTSecondOutput2First.Visible = false;
        }

        /// <summary>
        /// Second stage of the request chain: a one-shot step that hands off to the delay timer
        /// named by PSData.who_click. Names compare by exact, case-sensitive equality; any other
        /// value, or null, starts no timer, but wait_1S stops and delay_time_1s is cleared in every
        /// case.
        /// </summary>
        private void wait_1S_Tick(object sender, EventArgs e)
        {
          

            // Disabling first keeps this tick from repeating while the chosen delay timer waits.
            wait_1S.Enabled = false;
            if (PSData.who_click == "btnHRReadInfoFirst")
                delay_timer1.Enabled = true;
            else if (PSData.who_click == "btnHRSendFirst")
                delay_timer2.Enabled = true;
            else if (PSData.who_click == "btnHRReadInfoSecond")
                delay_timer3.Enabled = true;
            else if (PSData.who_click == "btnHRSendSecond")
                delay_timer4.Enabled = true;
            else if (PSData.who_click == "btnHTReadInfoFirst")
                delay_timer5.Enabled = true;
            else if (PSData.who_click == "btnHTSendFirst")
                delay_timer6.Enabled = true;
            else if (PSData.who_click == "btnHTReadInfoSecond")
                delay_timer7.Enabled = true;
            else if (PSData.who_click == "btnHTSendSecond")
                delay_timer8.Enabled = true;
            
            // The buttons set delay_time_1s to 1 when the chain starts; it returns to 0 at
            // hand-off.
            PSData.delay_time_1s = 0;


        }

        private void delay_counter_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Third stage for the RTD channel-one read: sends the channel-one request and raises
        /// HRReadInfoFirst for the watchdog. There is no open-port check; a closed port surfaces as
        /// Write's exception in the message box.
        /// </summary>
        private void delay_timer1_Tick(object sender, EventArgs e)
        {
            // PSData.delay_time is reset before anything else, also when the write then fails.
            PSData.delay_time = 0;
            delay_timer1.Enabled = false;
            try
            {
                byte[] data = new byte[5];
                data[0] = (byte)'S';
                data[1] = (byte)'R';
                data[2] = PSData.HRFirstChannel;
                data[3] = 189;
                data[4] = 17;

                serialport.Write(data, 0, data.Length);
                send_data(data.Length, data);
                HRReadInfoFirst = true;
                HRStartDTFirst = DateTime.Now;
            }
            catch (Exception ex)
            {
                // 其他错误
                MessageBox.Show(ex.Message, PSData.errMark);
            }
        }

        /// <summary>
        /// Builds the 16-byte channel setup frame. 0 is the header, 1 the channel, 2 the sensor
        /// type (0 to 11), 3 to 5 the zero point, 6 to 8 the full-scale point, 9 the zero change,
        /// 11 and 12 the output modes, 13 the alarm mode, and 14 to 15 the CRC. Index 10 is never
        /// written here and stays 0 from the array allocation. PSData.HRProtocolLen must be at
        /// least 16.
        /// </summary>
        private void delay_timer2_Tick(object sender, EventArgs e)
        {
            // Disabling at entry makes this a one-shot tick even when a check below returns early
            // or a message box is open.
            delay_timer2.Enabled = false;
            if (!serialport.IsOpen)
            {
                delay_timer2.Enabled = false;
                MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                return;
            }
             try
             {
                byte[] data = new byte[PSData.HRProtocolLen];
                data[0] = PSData.HRHeader;
                data[1] = PSData.HRFirstChannel;

                // If no type button is checked, byte 2 keeps its 0 from allocation, the same code
                // as PT100.
                if (HRTypePT100First.Checked){
                    data[2] = 0;
                }
                else if (HRTypePT1000First.Checked) {
                    data[2] = 1;
                }
                else if (HRTypeCU50First.Checked) {
                    data[2] = 2;
                }
                else if (HRTypeG53First.Checked) {
                    data[2] = 3;
                }
                else if (HRTypeNi1000First.Checked) {
                    data[2] = 4;
                }
                else if (HRTypePT1000_R0First.Checked) {
                    data[2] = 5;
                }
                else if (HRTypePT100_R1First.Checked) {
                    data[2] = 6;
                }
                else if (HRTypeCU50_R0First.Checked) {
                    data[2] = 7;
                }
                else if (HRTypeCU50_R1First.Checked) {
                    data[2] = 8;
                }
                else if (HRTypeCU100_R0First.Checked) {
                    data[2] = 9;
                }
                else if (HRTypeCU100_R1First.Checked) {
                    data[2] = 10;
                }
                else if (HRTypeNi100_R0First.Checked) {
                    data[2] = 11;
                 }
                // Text starting with "-" skips this range check and goes straight to calValue.
                // Non-numeric text makes int.Parse throw; the catch below shows the error, and
                // nothing is sent.
                if (!HRInputZeroFirst_T.Text.StartsWith("-"))
                {
                    if (int.Parse(HRInputZeroFirst_T.Text) < 0 || int.Parse(HRInputZeroFirst_T.Text) > 9999)
                    {
                        MessageBox.Show("数字范围0-9999", PSData.errMark);
                        return;
                    }
                }
                // calValue fills these outputs; when it returns false the method returns and
                // nothing is sent.
                String HRInputZeroFirstC1 = "0";
                String HRInputZeroFirstC0 = "0";
                Int32 HRInputZeroFirstPosition = 0;
                if (!calValue(HRInputZeroFirst_T.Text, ref HRInputZeroFirstC1, ref HRInputZeroFirstC0, ref HRInputZeroFirstPosition)) return;
                // The two digit strings from calValue are read as hex, so "12" becomes 0x12, while
                // the position goes in as a plain number through Convert.ToByte, which throws
                // OverflowException above 255.
                data[3] = Convert.ToByte(HRInputZeroFirstC1, 16);
                data[4] = Convert.ToByte(HRInputZeroFirstC0, 16);
                data[5] = Convert.ToByte(HRInputZeroFirstPosition);

                // The full-scale bound goes through the same check and encoding into bytes 6 to 8.
                if (!HRInputMaxFirst_T.Text.StartsWith("-"))
                {
                    if (int.Parse(HRInputMaxFirst_T.Text) < 0 || int.Parse(HRInputMaxFirst_T.Text) > 9999)
                    {
                        MessageBox.Show("数字范围0-9999", PSData.errMark);
                        return;
                    }
                }
                String HRInputMaxFirstC1 = "0";
                String HRInputMaxFirstC0 = "0";
                Int32 HRInputMaxFirstPosition = 0;
                if (!calValue(HRInputMaxFirst_T.Text, ref HRInputMaxFirstC1, ref HRInputMaxFirstC0, ref HRInputMaxFirstPosition)) return;

                data[6] = Convert.ToByte(HRInputMaxFirstC1, 16);
                data[7] = Convert.ToByte(HRInputMaxFirstC0, 16);
                data[8] = Convert.ToByte(HRInputMaxFirstPosition);
                 
                // Zero change must pass isIntegerNumberic and lie in 0 to 99 before it is encoded.
                if (!isIntegerNumberic(HRZeroChangeFirst.Text))
                {
                    MessageBox.Show("必须为正整数", PSData.errMark);
                    return;
                }
                if (int.Parse(HRZeroChangeFirst.Text) < 0 || int.Parse(HRZeroChangeFirst.Text) > 99)
                {
                    MessageBox.Show("数字范围0-99", PSData.errMark);
                    return;
                }
                // The decimal digits are read as hex, so "25" becomes 0x25 (37) and "99" becomes
                // 0x99, the same digit form the parse helpers read from replies.
                data[9] = Convert.ToByte(HRZeroChangeFirst.Text, 16);
                
                // Output and alarm bytes stay 0 when none of their buttons is checked.
                if (HRFirstOutput0First.Checked)
                {
                    data[11] = 0;
                }
                else if (HRFirstOutput1First.Checked)
                {
                    data[11] = 1;
                }
                else if (HRFirstOutput2First.Checked)
                {
                    data[11] = 2;
                }

                if (HRSecondOutput0First.Checked)
                {
                    data[12] = 0;
                }
                else if (HRSecondOutput1First.Checked)
                {
                    data[12] = 1;
                }
                else if (HRSecondOutput2First.Checked)
                {
                    data[12] = 2;
                }

                if (HRNoAlarmFirst.Checked)
                {
                    data[13] = 0;
                }
                else if (HRLowAlarmFirst.Checked)
                {
                    data[13] = 1;
                }
                else if (HRHighAlarmFirst.Checked)
                {
                    data[13] = 2;
                }
                // The CRC covers bytes 0 to 13, including the unwritten byte 10, and fills bytes
                // 14 and 15 low byte first; any bytes past 15 stay 0.
                byte[] crcvalue;
                crcvalue = crc16(data, 14);
                data[14] = crcvalue[0];
                data[15] = crcvalue[1];
                
                serialport.Write(data, 0, data.Length);
                send_data(data.Length, data);

             }
             // 超时
             catch (TimeoutException)
             {
                 
             }
             catch (Exception ex)
             {
                 MessageBox.Show(ex.Message, PSData.errMark);
             }
        }

        /// <summary>
        /// Third stage for the RTD channel-two read: checks the port, then sends the channel-two
        /// request and raises HRReadInfoSecond for the watchdog.
        /// </summary>
        private void delay_timer3_Tick(object sender, EventArgs e)
        {
            delay_timer3.Enabled = false;
            if (!serialport.IsOpen)
            {
                delay_timer3.Enabled = false;
                MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                return;
            }
            try
            {
                byte[] data = new byte[5];
                data[0] = (byte)'S';
                data[1] = (byte)'R';
                data[2] = PSData.HRSecondChannel;
                data[3] = 124;
                data[4] = 209;

                serialport.Write(data, 0, data.Length);
                send_data(data.Length, data);
                HRReadInfoSecond = true;
                HRStartDTSecond = DateTime.Now;
            }
            catch (Exception ex)
            {
                // 其他错误
                MessageBox.Show(ex.Message, PSData.errMark);
            }
        }

        /// <summary>
        /// Writes channel two on the RTD tab; its single output goes in byte 11.
        /// </summary>
        private void delay_timer4_Tick(object sender, EventArgs e)
        {
            // The type code is the index of the checked button among those HRTypesSecond returns,
            // 0 when none is; byte 12 is fixed at 0.
            delay_timer4.Enabled = false;
            sendSetup(PSData.HRSecondChannel, checkedCode(HRTypesSecond()), HRInputZeroSecond_T, HRInputMaxSecond_T, HRZeroChangeSecond,
                checkedCode(HRSecondOutput0Second, HRSecondOutput1Second, HRSecondOutput2Second), 0,
                checkedCode(HRNoAlarmSecond, HRLowAlarmSecond, HRHighAlarmSecond));
        }

        /// <summary>
        /// Reads thermocouple channel one, as delay_timer1_Tick reads the RTD one.
        /// </summary>
        private void delay_timer5_Tick(object sender, EventArgs e)
        {
            // No port check here: a closed port reaches sendRead as Write's exception, and the
            // pending flag is raised only when sendRead returns true.
            PSData.delay_time = 0;
            delay_timer5.Enabled = false;
            if (sendRead(new byte[5] { (byte)'S', (byte)'R', PSData.HRFirstChannel, 189, 17 }))
            {
                HTReadInfoFirst = true;
                HTStartDTFirst = DateTime.Now;
            }
        }

        /// <summary>
        /// Writes thermocouple channel one. Its type code is the checked button's index among those
        /// HTTypesFirst returns plus 1, so the third button gives 3 and no checked button gives 1.
        /// Both output bytes come from channel one's buttons.
        /// </summary>
        private void delay_timer6_Tick(object sender, EventArgs e)
        {
            delay_timer6.Enabled = false;
            sendSetup(PSData.HRFirstChannel, (byte)(checkedCode(HTTypesFirst()) + 1), HTInputZeroFirst_T, HTInputMaxFirst_T, HTZeroChangeFirst,
                checkedCode(HTFirstOutput0First, HTFirstOutput1First, HTFirstOutput2First),
                checkedCode(HTSecondOutput0First, HTSecondOutput1First, HTSecondOutput2First),
                checkedCode(HTNoAlarmFirst, HTLowAlarmFirst, HTHighAlarmFirst));
        }

        /// <summary>
        /// Reads thermocouple channel two, as delay_timer3_Tick reads the RTD one.
        /// </summary>
        private void delay_timer7_Tick(object sender, EventArgs e)
        {
            // Unlike delay_timer5_Tick this one checks the port before sending, so a closed port
            // shows the short open-port message rather than Write's exception.
            delay_timer7.Enabled = false;
            if (!serialport.IsOpen)
            {
                MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                return;
            }
            if (sendRead(new byte[5] { (byte)'S', (byte)'R', PSData.HRSecondChannel, 124, 209 }))
            {
                HTReadInfoSecond = true;
                HTStartDTSecond = DateTime.Now;
            }
        }

        /// <summary>
        /// Writes one frame and echoes it; returns false after showing any exception's message, so
        /// callers mark a request pending only when the write did not throw. Timeouts are shown
        /// like other errors.
        /// </summary>
        private bool sendRead(byte[] data)
        {
            try
            {
                serialport.Write(data, 0, data.Length);
                send_data(data.Length, data);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, PSData.errMark);
                return false;
            }
        }

        /// <summary>
        /// Writes thermocouple channel two; its single output goes in byte 11.
        /// </summary>
        private void delay_timer8_Tick(object sender, EventArgs e)
        {
            // Type code plus 1 as in delay_timer6_Tick; byte 12 is 0.
            delay_timer8.Enabled = false;
            sendSetup(PSData.HRSecondChannel, (byte)(checkedCode(HTTypesSecond()) + 1), HTInputZeroSecond_T, HTInputMaxSecond_T, HTZeroChangeSecond,
                checkedCode(HTSecondOutput0Second, HTSecondOutput1Second, HTSecondOutput2Second), 0,
                checkedCode(HTNoAlarmSecond, HTLowAlarmSecond, HTHighAlarmSecond));
        }

        /// <summary>
        /// The index of the checked button, 0 when none is.
        /// </summary>
        private byte checkedCode(params RadioButton[] radios)
        {
            // FindIndex gives -1 when no button is checked and Max turns that into 0, so no
            // selection and the first button both give 0. Example: (a, b, c) with c checked gives
            // 2. The argument order therefore sets the codes.
            return (byte)Math.Max(0, Array.FindIndex(radios, r => r.Checked));
        }

        /// <summary>
        /// Builds and sends the 16-byte setup frame with the checks of delay_timer2_Tick.
        /// </summary>
        private void sendSetup(byte channel, byte type, RichTextBox zeroBox, RichTextBox maxBox, TextBox zeroChange, byte output1, byte output2, byte alarm)
        {
            // Shared by delay_timer4, 6 and 8; it returns without sending on the first failed
            // check, with a message for each.
            if (!serialport.IsOpen)
            {
                MessageBox.Show("Сначала откройте последовательный порт!", PSData.errMark);
                return;
            }
            try
            {
                byte[] data = new byte[PSData.HRProtocolLen];
                data[0] = PSData.HRHeader;
                data[1] = channel;
                data[2] = type;
                // The zero bound is encoded before the full-scale bound is checked; if the second
                // fails, nothing is written to the port.
                if (!setBound(zeroBox.Text, data, 3) || !setBound(maxBox.Text, data, 6))
                    return;
                if (!isIntegerNumberic(zeroChange.Text))
                {
                    MessageBox.Show("必须为正整数", PSData.errMark);
                    return;
                }
                // Only the upper limit is tested here; the 0 to 99 range holds only if
                // isIntegerNumberic rejects negative text.
                if (int.Parse(zeroChange.Text) > 99)
                {
                    MessageBox.Show("数字范围0-99", PSData.errMark);
                    return;
                }
                // Same hex reading of decimal digits as delay_timer2_Tick: "25" is sent as 0x25.
                data[9] = Convert.ToByte(zeroChange.Text, 16);
                data[11] = output1;
                data[12] = output2;
                data[13] = alarm;
                byte[] crcvalue = crc16(data, 14);
                data[14] = crcvalue[0];
                data[15] = crcvalue[1];
                serialport.Write(data, 0, data.Length);
                send_data(data.Length, data);
            }
            catch (Exception ex)
            {
                // Every exception, timeouts included, is shown here, whereas delay_timer2_Tick
                // drops TimeoutException silently.
                MessageBox.Show(ex.Message, PSData.errMark);
            }
        }

        /// <summary>
        /// Puts one range bound into data[at] to data[at + 2] as calValue encodes it.
        /// </summary>
        private bool setBound(string text, byte[] data, int at)
        {
            // Text starting with "-" skips the 0 to 9999 check; other text is parsed, and
            // non-numeric text throws FormatException to sendSetup's catch. The && keeps int.Parse
            // from running on negative text.
            if (!text.StartsWith("-") && (int.Parse(text) < 0 || int.Parse(text) > 9999))
            {
                MessageBox.Show("数字范围0-9999", PSData.errMark);
                return false;
            }
            String c1 = "0";
            String c0 = "0";
            Int32 position = 0;
            if (!calValue(text, ref c1, ref c0, ref position))
                return false;
            // data must hold at least at + 3 bytes; sendSetup passes 3 and 6, filling bytes 3 to
            // 8.
            data[at] = Convert.ToByte(c1, 16);
            data[at + 1] = Convert.ToByte(c0, 16);
            data[at + 2] = Convert.ToByte(position);
            return true;
        }
    }
}
