/*
 * Decodes device replies that arrive as raw bytes in recvDataList and writes the settings they
 * carry into the form's controls. A timer tick handler takes the buffered bytes and looks for a
 * 0xDA terminator. Once it finds one, it logs the frame as hex text and scans the bytes before it
 * for reply headers. Channel settings replies fill the RTD or TC controls of whichever tab page is
 * selected, and cold-junction replies update the temperature boxes. Per-channel read flags let
 * each settings reply be applied once, and the buffer is emptied after a terminated frame, on
 * overflow and on any exception. Three helpers turn hex-formatted bytes plus a power byte into
 * scaled value text.
 */
using System;
using System.Windows.Forms;
using LibSys;
using System.IO.Ports;

namespace ConfigApp
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs when recvDataTimer fires and handles the bytes that have collected in recvDataList.
        /// It ends in one of three ways. If no 0xDA has arrived yet, it leaves the buffer alone. On
        /// overflow or on any exception, it drops everything. Otherwise it decodes the terminated
        /// frame, applies each reply it recognises to the controls and then empties the buffer.
        /// </summary>
        private void recvDataTimer_Tick(object sender, EventArgs e)
        {
            
            // Turning the timer off first makes each tick a single pass. This handler never turns
            // the timer back on, so the next check happens only when something re-enables it.
            recvDataTimer.Enabled = false;
            try
            {
                // Overflow guard: a buffer holding more than PSData.recvDataMaxLen bytes is thrown
                // away whole without looking for a frame, so a stream that never sends 0xDA cannot
                // grow the list without limit. A buffer of exactly recvDataMaxLen bytes still goes
                // on to be parsed.
                if (recvDataList.Count >PSData.recvDataMaxLen)
                {
                    recvDataList.Clear();
                    return;
                }

                // This first pass only asks whether a 0xDA terminator has arrived. If not, the
                // list is left untouched so that bytes arriving later can complete the frame on a
                // later tick.
                bool isFrame = false;
                for (int k = 0; k < recvDataList.Count; k++)
                {

                    // The first 0xDA anywhere in the buffer counts as the terminator; the loop
                    // stops there and nothing after it is examined.
                    if (0xda == recvDataList[k])
                    {
                        isFrame = true;
                        break;
                    }
                    // kn ends up as the index of the byte just before the first 0xDA. If 0xDA is
                    // the very first byte, kn keeps whatever it held before. It is not read in
                    // this method.
                    kn = k;
                }

                // Only a buffer that contains a terminator is processed, and every normal path
                // through this block ends with the buffer cleared.
                if (isFrame)
                {

                    UInt16 i = 0;
                    int len = 0;
                    // Starts as null; string concatenation treats null as empty, so the first +=
                    // simply yields the first byte's hex text.
                    string strRecvString = null;
                    // Builds the log text from every byte up to and including the first 0xDA, two
                    // uppercase hex digits each, with no separators. The bytes 35 53 80 ... DA
                    // become "355380...DA". The break leaves i on the 0xDA itself.
                    for (i = 0; i < recvDataList.Count; i++)
                    {

                        if (0xda == recvDataList[i])
                        {
                            strRecvString += recvDataList[i].ToString("X2");
                            break;
                        }
                        else
                        {
                            strRecvString += recvDataList[i].ToString("X2");
                        }


                    }
                    // len is the terminator's index, which equals the number of bytes before it;
                    // for 35 53 80 DA it is 3, so the header scan covers indexes 0 to 2.
                    len = i;

                    // Every position before the terminator is tested as a possible header. A
                    // handled reply does not move i past its fields, so later bytes, including
                    // ones inside those fields, are still tested as headers. The field reads index
                    // recvDataList directly and are not bounded by len, so they may reach bytes
                    // that came after the 0xDA.
                    for (i = 0; i < len; i++)
                    {
                        // A reply starts with 0x35. A second byte of 0x53 marks a channel settings
                        // reply, with byte i+2 selecting channel one (0x80) or channel two (0x81).
                        // A second byte of 0x33 marks a cold-junction reading. The fields are read
                        // at fixed offsets up to i+14, so a settings reply needs 15 bytes from the
                        // header. A shorter one throws, and the catch below clears the buffer.
                        if (0x35 == recvDataList[i])
                        {
                            if (0x53 == recvDataList[i + 1])
                            {
                                if (0x80 == recvDataList[i + 2])
                                {

                                    // Settings are applied only to the tab page that is showing:
                                    // tabPage2 receives them through the HR controls and tabPage3
                                    // through the HT controls. With any other page selected, or
                                    // with the page's read flag already false, the reply is
                                    // ignored and is still discarded when the buffer is cleared
                                    // after the loop.
                                    if (tabControl.SelectedTab == tabPage2)
                                    {
                                        // HRReadInfoFirst acts as a one-shot latch. It must be
                                        // true for the reply to be applied, and it is set false at
                                        // the end of this block, so repeated channel-one replies
                                        // are skipped until the flag is set true again.
                                        if (HRReadInfoFirst)
                                        {
                                            txtReceive.Text += strRecvString + "\r\n";
                                            txtReceive.Text += "связь установлена  \r\n";
                                            // Both branches reset PSData.setup_sequence to 0. Its
                                            // value only decides which status line is logged, with
                                            // a positive count getting the first message.
                                            if (PSData.setup_sequence > 0)
                                            {
                                                txtReceive.Text += "Настройка завершена \r\n";
                                                PSData.setup_sequence = 0;
                                            }
                                            else
                                            {
                                                txtReceive.Text += "данные переданы \r\n";
                                                PSData.setup_sequence = 0;
                                            }

                                            // The sensor type code in byte i+3 picks both the
                                            // radio button and the list entry, and the list index
                                            // equals the code: 0x00 to 0x0B map to items 0 to 11.
                                            // There is no else, so any other code leaves the
                                            // channel-one type controls as they were.
                                            if (0x00 == recvDataList[i + 3])
                                            {
                                                HRTypePT100First.Checked = true;
                                                // Setting the list's Text to the matching item's
                                                // text keeps the drop-down in step with the checked
                                                // radio button.
                                                RTD_list1.Text = RTD_list1.Items[0].ToString();
                                            }
                                            else if (0x01 == recvDataList[i + 3])
                                            {
                                                HRTypePT1000First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[1].ToString();
                                            }
                                            else if (0x02 == recvDataList[i + 3])
                                            {
                                                HRTypeCU50First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[2].ToString();
                                            }
                                            else if (0x03 == recvDataList[i + 3])
                                            {
                                                HRTypeG53First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[3].ToString();
                                            }
                                            else if (0x04 == recvDataList[i + 3])
                                            {
                                                HRTypeNi1000First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[4].ToString();
                                            }
                                            else if (0x05 == recvDataList[i + 3])
                                            {
                                                HRTypePT1000_R0First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[5].ToString();
                                            }
                                            else if (0x06 == recvDataList[i + 3])
                                            {
                                                HRTypePT100_R1First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[6].ToString();
                                            }
                                            else if (0x07 == recvDataList[i + 3])
                                            {
                                                HRTypeCU50_R0First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[7].ToString();
                                            }
                                            else if (0x08 == recvDataList[i + 3])
                                            {
                                                HRTypeCU50_R1First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[8].ToString();
                                            }
                                            else if (0x09 == recvDataList[i + 3])
                                            {
                                                HRTypeCU100_R0First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[9].ToString();
                                            }
                                            else if (0x0A == recvDataList[i + 3])
                                            {
                                                HRTypeCU100_R1First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[10].ToString();
                                            }
                                            else if (0x0B == recvDataList[i + 3])
                                            {
                                                HRTypeNi100_R0First.Checked = true;
                                                RTD_list1.Text = RTD_list1.Items[11].ToString();
                                            }

                                            // Low limit: bytes i+4 and i+5 are packed BCD and byte
                                            // i+6 selects the format. Each BCD byte becomes
                                            // decimal as high nibble times ten plus low nibble, so
                                            // 0x42 gives 4*10+2 = 42. The arithmetic is done in
                                            // int and only stored in a double.
                                            byte _dataL_H = recvDataList[i + 4];
                                            byte _dataL = recvDataList[i + 5];
                                            byte _dataL_P = recvDataList[i + 6];
                                            // result stays 0.0 when the format byte is none of the
                                            // four handled values.
                                            double result = 0.0;
                                            if (_dataL_P == 0x00)
                                            {
                                                // Format 0x00 is one positive BCD byte: i+4 = 0x75
                                                // gives 75, and byte i+5 is ignored.
                                                result = (_dataL_H / 16 * 10 + _dataL_H % 16);
                                            }
                                            else if (_dataL_P == 0x02)
                                            {
                                                // Format 0x02 is two BCD bytes, the high part times
                                                // 100 plus the low part: 0x12 and 0x34 give
                                                // 12*100+34 = 1234.
                                                result = (_dataL_H / 16 * 10 + _dataL_H % 16) * 100 + (_dataL / 16 * 10 + _dataL % 16);
                                            }
                                            
                                            else if (_dataL_P == 0x10)
                                            {
                                                // Format 0x10 is the one-byte form made negative:
                                                // 0x25 gives -25.
                                                result = 0.0-(_dataL_H / 16 * 10 + _dataL_H % 16);
                                            }
                                            else if (_dataL_P == 0x12)
                                            {
                                                // Format 0x12 is the negative two-byte form, but
                                                // here the high byte is multiplied by 100 as a plain
                                                // binary value, not decoded as BCD. For example,
                                                // 0x01 and 0x50 give -(100+50) = -150, while 0x12
                                                // and 0x34 give -(18*100+34) = -1834.
                                                result = 0.0 - ((_dataL_H * 100) + (_dataL / 16 * 10 + _dataL % 16));
                                            }

                                            // The same value goes into the main box and its _T
                                            // twin, and is appended to the log as LowT.
                                            HRInputZeroFirst.Text = result.ToString();
                                            HRInputZeroFirst_T.Text = result.ToString();
                                            txtReceive.Text += "\r\n" + "LowT=: " + result.ToString();

                                            // High limit: bytes i+7, i+8 and i+9 follow the same
                                            // format rules as the low limit, including the binary
                                            // high byte in the 0x12 case.
                                            double outResult = 0.0;
                                            byte uCode_H = recvDataList[i + 7];
                                            byte uCode = recvDataList[i + 8];
                                            byte uCode_P = recvDataList[i + 9];
                                            if (uCode_P == 0x00)
                                            {
                                                outResult = (uCode_H / 16 * 10 + uCode_H % 16);
                                            }
                                            else if (uCode_P == 0x02)
                                            {
                                                outResult = (uCode_H / 16 * 10 + uCode_H % 16) * 100 + (uCode / 16 * 10 + uCode % 16);
                                            }
                                            
                                            else if (uCode_P == 0x10)
                                            {
                                                outResult = 0.0 - (uCode_H / 16 * 10 + uCode_H % 16);
                                            }
                                            else if (uCode_P == 0x12)
                                            {
                                                outResult = 0.0 - ((uCode_H * 100) + (uCode / 16 * 10 + uCode % 16));
                                            }

                                            HRInputMaxFirst.Text = outResult.ToString();
                                            HRInputMaxFirst_T.Text = outResult.ToString();
                                            txtReceive.Text += "\r\n" + "HighT=: " + outResult.ToString();

                                            // Byte i+10 is shown as decimal by formatting it as
                                            // two hex digits and parsing those digits as a decimal
                                            // integer, so 0x25 gives "25" and then 25. A byte with
                                            // a hex letter, such as 0x2A, makes Int32.Parse throw
                                            // FormatException. That ends the pass through the
                                            // catch after the earlier controls have already been
                                            // updated.
                                            byte[] dataK = new byte[1];
                                            dataK[0] = recvDataList[i + 10];
                                            HRZeroChangeFirst.Text = Int32.Parse(BitConverter.ToString(dataK)).ToString();
                                            // A zero in byte i+10 disables two channel-one type
                                            // buttons. Nothing in this method enables them again,
                                            // so they stay disabled after a later non-zero reply.
                                            if (dataK[0] == 0)
                                            {
                                                HRTypeNi1000First.Enabled = false;
                                                HRTypePT1000First.Enabled = false;
                                            }
                                            // Byte i+11 goes through the same hex-text-to-decimal
                                            // read as byte i+10 and can throw in the same way.
                                            byte[] dataS = new byte[1];
                                            dataS[0] = recvDataList[i + 11];
                                            HRMaxChangeFirst.Text = Int32.Parse(BitConverter.ToString(dataS)).ToString();

                                            // Bytes i+12 and i+13 each select one of three output
                                            // buttons. Comparing the BitConverter text to "00",
                                            // "01" and "02" is the same as comparing the byte to
                                            // 0, 1 and 2. In this branch any other value checks
                                            // nothing and leaves the buttons as they were.
                                            byte[] dataOut0 = new byte[1];
                                            dataOut0[0] = recvDataList[i + 12];
                                            if (BitConverter.ToString(dataOut0) == "00") HRFirstOutput0First.Checked = true;
                                            else if (BitConverter.ToString(dataOut0) == "01") HRFirstOutput1First.Checked = true;
                                            else if (BitConverter.ToString(dataOut0) == "02") HRFirstOutput2First.Checked = true;


                                            byte[] dataOut1 = new byte[1];
                                            dataOut1[0] = recvDataList[i + 13];
                                            if (BitConverter.ToString(dataOut1) == "00") HRSecondOutput0First.Checked = true;
                                            else if (BitConverter.ToString(dataOut1) == "01") HRSecondOutput1First.Checked = true;
                                            else if (BitConverter.ToString(dataOut1) == "02") HRSecondOutput2First.Checked = true;


                                            // Byte i+14 selects the alarm mode among three
                                            // buttons; other values leave them unchanged.
                                            byte[] dataAlarm = new byte[1];
                                            dataAlarm[0] = recvDataList[i + 14];
                                            if (BitConverter.ToString(dataAlarm) == "00") HRNoAlarmFirst.Checked = true;
                                            else if (BitConverter.ToString(dataAlarm) == "01") HRLowAlarmFirst.Checked = true;
                                            else if (BitConverter.ToString(dataAlarm) == "02") HRHighAlarmFirst.Checked = true;

                                            // Clearing the latch only after every field has been
                                            // read means a reply that throws partway leaves it
                                            // set, so the next complete reply is still applied.
                                            HRReadInfoFirst = false;
                                        }
                                    }
                                    else if (tabControl.SelectedTab == tabPage3)
                                    {
                                        // Channel-one settings for tabPage3 use the HT controls
                                        // and the HTReadInfoFirst latch, which is armed and
                                        // cleared the same way as the HR latch.
                                        if (HTReadInfoFirst)
                                        {
                                            txtReceive.Text += strRecvString + "\r\n";
                                            txtReceive.Text += "связь установлена  \r\n";
                                            if (PSData.setup_sequence > 0)
                                            {
                                                txtReceive.Text += "Настройка завершена \r\n";
                                                PSData.setup_sequence = 0;
                                            }
                                            else
                                            {
                                                txtReceive.Text += "данные переданы \r\n";
                                                PSData.setup_sequence = 0;
                                            }
                                            // TC type codes start at 0x01: codes 0x01 to 0x09 map
                                            // to list items 0 to 8, so the item index is the code
                                            // minus one. Any other code, 0x00 included, falls back
                                            // to the first button and item 0.
                                            if (0x01 == recvDataList[i + 3])
                                            {
                                                HTTypeKFirst.Checked = true;
                                                TC_list1.Text = TC_list1.Items[0].ToString();
                                            }
                                            else if (0x02 == recvDataList[i + 3])
                                            {
                                                HTTypeSFirst.Checked = true;
                                                TC_list1.Text = TC_list1.Items[1].ToString();
                                            }
                                            else if (0x03 == recvDataList[i + 3])
                                            {
                                                HTTypeEFirst.Checked = true;
                                                TC_list1.Text = TC_list1.Items[2].ToString();
                                            }
                                            else if (0x04 == recvDataList[i + 3])
                                            {
                                                HTTypeJFirst.Checked = true;
                                                TC_list1.Text = TC_list1.Items[3].ToString();
                                            }
                                            else if (0x05 == recvDataList[i + 3])
                                            {
                                                HTTypeBFirst.Checked = true;
                                                TC_list1.Text = TC_list1.Items[4].ToString();
                                            }
                                            else if (0x06 == recvDataList[i + 3])
                                            {
                                                HTTypeTFirst.Checked = true;
                                                TC_list1.Text = TC_list1.Items[5].ToString();
                                            }
                                            else if (0x07 == recvDataList[i + 3])
                                            {
                                                HTTypeRFirst.Checked = true;
                                                TC_list1.Text = TC_list1.Items[6].ToString();
                                            }
                                            else if (0x08 == recvDataList[i + 3])
                                            {
                                                HTTypeNFirst.Checked = true;
                                                TC_list1.Text = TC_list1.Items[7].ToString();
                                            }
                                            else if (0x09 == recvDataList[i + 3])
                                            {
                                                HTTypeLFirst.Checked = true;
                                                TC_list1.Text = TC_list1.Items[8].ToString();
                                            }
                                            else
                                            {
                                                HTTypeKFirst.Checked = true;
                                                TC_list1.Text = TC_list1.Items[0].ToString();
                                            }

                                            // Low and high limits decode exactly as in the RTD
                                            // branch. They are BCD bytes in format 0x00, 0x02,
                                            // 0x10 or 0x12, the high byte is taken as binary in
                                            // the 0x12 case, and any other format gives 0.0.
                                            byte _dataL_H = recvDataList[i + 4];
                                            byte _dataL = recvDataList[i + 5];
                                            byte _dataL_P = recvDataList[i + 6];
                                            double result = 0.0;
                                            if (_dataL_P == 0x00)
                                            {
                                                result = (_dataL_H / 16 * 10 + _dataL_H % 16);
                                            }
                                            else if (_dataL_P == 0x02)
                                            {
                                                result = (_dataL_H / 16 * 10 + _dataL_H % 16) * 100 + (_dataL / 16 * 10 + _dataL % 16);
                                            }
                                            
                                            else if (_dataL_P == 0x10)
                                            {
                                                result = 0.0-(_dataL_H / 16 * 10 + _dataL_H % 16);
                                            }
                                            else if (_dataL_P == 0x12)
                                            {
                                                result = 0.0-((_dataL_H *100)+(_dataL / 16 * 10 + _dataL % 16));
                                            }
                                            HTInputZeroFirst.Text = result.ToString();
                                            HTInputZeroFirst_T.Text = result.ToString();
                                            txtReceive.Text += "\r\n" + "LowT=: " + result.ToString();

                                            double outResult = 0.0;
                                            byte _dataU_H = recvDataList[i + 7];
                                            byte _dataU_L = recvDataList[i + 8];
                                            byte _dataU_P = recvDataList[i + 9];

                                            if (_dataU_P == 0x00)
                                            {
                                                outResult = (_dataU_H / 16 * 10 + _dataU_H % 16);
                                            }
                                            else if (_dataU_P == 0x02)
                                            {
                                                outResult = (_dataU_H / 16 * 10 + _dataU_H % 16) * 100 + (_dataU_L / 16 * 10 + _dataU_L % 16);
                                            }
                                            
                                            else if (_dataU_P == 0x10)
                                            {
                                                outResult = 0.0 - (_dataU_H / 16 * 10 + _dataU_H % 16);
                                            }
                                            else if (_dataU_P == 0x12)
                                            {
                                                outResult = 0.0 - (_dataU_H * 100 + (_dataU_L / 16 * 10 + _dataU_L % 16));
                                            }
                                            HTInputMaxFirst.Text = outResult.ToString();
                                            HTInputMaxFirst_T.Text = outResult.ToString();
                                            txtReceive.Text += "\r\n" + "HighT=: " + outResult.ToString();

                                            // Same hex-text-to-decimal read as in the RTD branch,
                                            // but a zero here disables no type buttons.
                                            byte[] dataK = new byte[1];
                                            dataK[0] = recvDataList[i + 10];
                                            HTZeroChangeFirst.Text = Int32.Parse(BitConverter.ToString(dataK)).ToString();

                                            byte[] dataS = new byte[1];
                                            dataS[0] = recvDataList[i + 11];
                                            HTMaxChangeFirst.Text = Int32.Parse(BitConverter.ToString(dataS)).ToString();

                                            // Output selections in this branch fall back to the
                                            // first button for any byte other than 0, 1 or 2.
                                            byte[] dataOut0 = new byte[1];
                                            dataOut0[0] = recvDataList[i + 12];
                                            if (BitConverter.ToString(dataOut0) == "00") HTFirstOutput0First.Checked = true;
                                            else if (BitConverter.ToString(dataOut0) == "01") HTFirstOutput1First.Checked = true;
                                            else if (BitConverter.ToString(dataOut0) == "02") HTFirstOutput2First.Checked = true;
                                            else HTFirstOutput0First.Checked = true;

                                            byte[] dataOut1 = new byte[1];
                                            dataOut1[0] = recvDataList[i + 13];
                                            if (BitConverter.ToString(dataOut1) == "00") HTSecondOutput0First.Checked = true;
                                            else if (BitConverter.ToString(dataOut1) == "01") HTSecondOutput1First.Checked = true;
                                            else if (BitConverter.ToString(dataOut1) == "02") HTSecondOutput2First.Checked = true;
                                            else HTSecondOutput0First.Checked = true;

                                            // The alarm byte has no fallback here, so an unknown
                                            // value leaves the alarm buttons unchanged.
                                            byte[] dataAlarm = new byte[1];
                                            dataAlarm[0] = recvDataList[i + 14];
                                            if (BitConverter.ToString(dataAlarm) == "00") HTNoAlarmFirst.Checked = true;
                                            else if (BitConverter.ToString(dataAlarm) == "01") HTLowAlarmFirst.Checked = true;
                                            else if (BitConverter.ToString(dataAlarm) == "02") HTHighAlarmFirst.Checked = true;
                                            // Set only after all fields are read, so a reply that
                                            // throws partway leaves this latch armed.
                                            HTReadInfoFirst = false;
                                        }

                                    }
                                }
                                else if (0x81 == recvDataList[i + 2])
                                {
                                    // Channel two (0x81) follows the same tab selection, latch
                                    // rule and byte layout as channel one, using the Second
                                    // controls together with RTD_list2 or TC_list2.
                                    if (tabControl.SelectedTab == tabPage2)
                                    {
                                        if (HRReadInfoSecond)
                                        {
                                            txtReceive.Text += strRecvString + "\r\n";
                                            txtReceive.Text += "связь установлена  \r\n";
                                            // As in channel one, setup_sequence is zeroed either
                                            // way, and only the logged status text depends on
                                            // whether it was positive.
                                            if (PSData.setup_sequence > 0)
                                            {
                                                txtReceive.Text += "Настройка завершена \r\n";
                                                PSData.setup_sequence = 0;
                                            }
                                            else
                                            {
                                                
                                                txtReceive.Text += " учиться нормально \r\n";
                                                PSData.setup_sequence = 0;
                                            }

                                            // Same code-to-item mapping as channel one, with the
                                            // item index equal to the code. Unlike channel one, an
                                            // unknown code falls back to the first button and item
                                            // 0.
                                            if (0x00 == recvDataList[i + 3])
                                            {
                                                HRTypePT100Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[0].ToString();
                                            }
                                            else if (0x01 == recvDataList[i + 3])
                                            {
                                                HRTypePT1000Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[1].ToString();
                                            }
                                            else if (0x02 == recvDataList[i + 3])
                                            {
                                                HRTypeCU50Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[2].ToString();
                                            }
                                            else if (0x03 == recvDataList[i + 3])
                                            {
                                                HRTypeG53Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[3].ToString();
                                            }
                                            else if (0x04 == recvDataList[i + 3])
                                            {
                                                HRTypeNi1000Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[4].ToString();
                                            }
                                            else if (0x05 == recvDataList[i + 3])
                                            {
                                                HRTypePT1000_R0Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[5].ToString();
                                            }
                                            else if (0x06 == recvDataList[i + 3])
                                            {
                                                HRTypePT100_R1Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[6].ToString();
                                            }
                                            else if (0x07 == recvDataList[i + 3])
                                            {
                                                HRTypeCU50_R0Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[7].ToString();
                                            }
                                            else if (0x08 == recvDataList[i + 3])
                                            {
                                                HRTypeCU50_R1Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[8].ToString();
                                            }
                                            else if (0x09 == recvDataList[i + 3])
                                            {
                                                HRTypeCU100_R0Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[9].ToString();
                                            }
                                            else if (0x0A == recvDataList[i + 3])
                                            {
                                                HRTypeCU100_R1Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[10].ToString();
                                            }
                                            else if (0x0B == recvDataList[i + 3])
                                            {
                                                HRTypeNi100_R0Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[11].ToString();
                                            }
                                            else
                                            {
                                                HRTypePT100Second.Checked = true;
                                                RTD_list2.Text = RTD_list2.Items[0].ToString();
                                            }

                                            // Limits decode exactly as for channel one, including
                                            // the binary high byte in the 0x12 format and 0.0 for
                                            // an unknown format byte.
                                            byte _dataL_H = recvDataList[i + 4];
                                            byte _dataL = recvDataList[i + 5];
                                            byte _dataL_P = recvDataList[i + 6];
                                            double result = 0.0;
                                            if (_dataL_P == 0x00)
                                            {
                                                result = (_dataL_H / 16 * 10 + _dataL_H % 16);
                                            }
                                            else if (_dataL_P == 0x02)
                                            {
                                                result = (_dataL_H / 16 * 10 + _dataL_H % 16) * 100 + (_dataL / 16 * 10 + _dataL % 16);
                                            }
                                            
                                            else if (_dataL_P == 0x10)
                                            {
                                                result = 0.0 - (_dataL_H / 16 * 10 + _dataL_H % 16);
                                            }
                                            else if (_dataL_P == 0x12)
                                            {
                                                result = 0.0 - ((_dataL_H * 100) + (_dataL / 16 * 10 + _dataL % 16));
                                            }

                                            HRInputZeroSecond.Text = result.ToString();
                                            HRInputZeroSecond_T.Text = result.ToString();
                                            txtReceive.Text += "\r\n" + "LowT=: " + result.ToString();

                                            double outResult = 0.0;
                                            byte uCode_H = recvDataList[i + 7];
                                            byte uCode = recvDataList[i + 8];
                                            byte uCode_P = recvDataList[i + 9];
                                            if (uCode_P == 0x00)
                                            {
                                                outResult = (uCode_H / 16 * 10 + uCode_H % 16);
                                            }
                                            else if (uCode_P == 0x02)
                                            {
                                                outResult = (uCode_H / 16 * 10 + uCode_H % 16) * 100 + (uCode / 16 * 10 + uCode % 16);
                                            }
                                            
                                            else if (uCode_P == 0x10)
                                            {
                                                outResult = 0.0 - (uCode_H / 16 * 10 + uCode_H % 16);
                                            }
                                            else if (uCode_P == 0x12)
                                            {
                                                outResult = 0.0 - ((uCode_H * 100) + (uCode / 16 * 10 + uCode % 16));
                                            }

                                            HRInputMaxSecond.Text = outResult.ToString();
                                            HRInputMaxSecond_T.Text = outResult.ToString();
                                            txtReceive.Text += "\r\n" + "HighT=: " + outResult.ToString();

                                            // Bytes i+10 and i+11 use the hex-text-to-decimal
                                            // read, so a byte with a hex letter throws and ends
                                            // the pass. In this channel a zero disables no type
                                            // buttons.
                                            byte[] dataK = new byte[1];
                                            dataK[0] = recvDataList[i + 10];
                                            HRZeroChangeSecond.Text = Int32.Parse(BitConverter.ToString(dataK)).ToString();

                                            byte[] dataS = new byte[1];
                                            dataS[0] = recvDataList[i + 11];
                                            HRMaxChangeSecond.Text = Int32.Parse(BitConverter.ToString(dataS)).ToString();

                                            // Channel two reads only one output selection, from
                                            // byte i+12, and it drives the HRSecondOutput buttons.
                                            // Byte i+13 is not read in this branch, and values
                                            // other than 0, 1 or 2 fall back to the first button.
                                            byte[] dataOut1 = new byte[1];
                                            dataOut1[0] = recvDataList[i + 12];
                                            if (BitConverter.ToString(dataOut1) == "00") HRSecondOutput0Second.Checked = true;
                                            else if (BitConverter.ToString(dataOut1) == "01") HRSecondOutput1Second.Checked = true;
                                            else if (BitConverter.ToString(dataOut1) == "02") HRSecondOutput2Second.Checked = true;
                                            else HRSecondOutput0Second.Checked = true;

                                            // The alarm byte is still at i+14, so the reply must
                                            // reach that offset even though i+13 is skipped.
                                            // Unknown values fall back to the no-alarm button.
                                            byte[] dataAlarm = new byte[1];
                                            dataAlarm[0] = recvDataList[i + 14];
                                            if (BitConverter.ToString(dataAlarm) == "00") HRNoAlarmSecond.Checked = true;
                                            else if (BitConverter.ToString(dataAlarm) == "01") HRLowAlarmSecond.Checked = true;
                                            else if (BitConverter.ToString(dataAlarm) == "02") HRHighAlarmSecond.Checked = true;
                                            else HRNoAlarmSecond.Checked = true;
                                            // Cleared last, so a reply that throws partway leaves
                                            // channel two armed for the next one.
                                            HRReadInfoSecond = false;
                                        }
                                    }
                                    else if (tabControl.SelectedTab == tabPage3)
                                    {
                                        // tabPage3 on channel two has the same structure as the
                                        // channel-one HT branch, gated by the HTReadInfoSecond
                                        // latch.
                                        if (HTReadInfoSecond)
                                        {
                                            txtReceive.Text += strRecvString + "\r\n";
                                            txtReceive.Text += "связь установлена  \r\n";
                                            if (PSData.setup_sequence > 0)
                                            {
                                                txtReceive.Text += "Настройка завершена \r\n";
                                                PSData.setup_sequence = 0;
                                            }
                                            else
                                            {
                                                txtReceive.Text += "данные переданы \r\n";
                                                PSData.setup_sequence = 0;
                                            }
                                            // Type codes 0x01 to 0x09 map to TC_list2 items 0 to
                                            // 8; anything else selects the first button and item
                                            // 0.
                                            if (0x01 == recvDataList[i + 3])
                                            {
                                                HTTypeKSecond.Checked = true;
                                                TC_list2.Text = TC_list2.Items[0].ToString();
                                            }
                                            else if (0x02 == recvDataList[i + 3])
                                            {
                                                HTTypeSSecond.Checked = true;
                                                TC_list2.Text = TC_list2.Items[1].ToString();
                                            }
                                            else if (0x03 == recvDataList[i + 3])
                                            {
                                                HTTypeESecond.Checked = true;
                                                TC_list2.Text = TC_list2.Items[2].ToString();
                                            }
                                            else if (0x04 == recvDataList[i + 3])
                                            {
                                                HTTypeJSecond.Checked = true;
                                                TC_list2.Text = TC_list2.Items[3].ToString();
                                            }
                                            else if (0x05 == recvDataList[i + 3])
                                            {
                                                HTTypeBSecond.Checked = true;
                                                TC_list2.Text = TC_list2.Items[4].ToString();
                                            }
                                            else if (0x06 == recvDataList[i + 3])
                                            {
                                                HTTypeTSecond.Checked = true;
                                                TC_list2.Text = TC_list2.Items[5].ToString();
                                            }
                                            else if (0x07 == recvDataList[i + 3])
                                            {
                                                HTTypeRSecond.Checked = true;
                                                TC_list2.Text = TC_list2.Items[6].ToString();
                                            }
                                            else if (0x08 == recvDataList[i + 3])
                                            {
                                                HTTypeNSecond.Checked = true;
                                                TC_list2.Text = TC_list2.Items[7].ToString();
                                            }
                                            else if (0x09 == recvDataList[i + 3])
                                            {
                                                HTTypeLSecond.Checked = true;
                                                TC_list2.Text = TC_list2.Items[8].ToString();
                                            }
                                            else
                                            {
                                                HTTypeKSecond.Checked = true;
                                                TC_list2.Text = TC_list2.Items[0].ToString();
                                            }

                                            // Limits decode as in every other settings branch: BCD
                                            // by nibble, a format byte chosen from 0x00, 0x02,
                                            // 0x10 and 0x12, and 0.0 otherwise.
                                            byte _dataL_H = recvDataList[i + 4];
                                            byte _dataL = recvDataList[i + 5];
                                            byte _dataL_P = recvDataList[i + 6];
                                            double result = 0.0;
                                            if (_dataL_P == 0x00)
                                            {
                                                result = (_dataL_H / 16 * 10 + _dataL_H % 16);
                                            }
                                            else if (_dataL_P == 0x02)
                                            {
                                                result = (_dataL_H / 16 * 10 + _dataL_H % 16) * 100 + (_dataL / 16 * 10 + _dataL % 16);
                                            }
                                            
                                            else if (_dataL_P == 0x10)
                                            {
                                                result = 0.0 - (_dataL_H / 16 * 10 + _dataL_H % 16);
                                            }
                                            else if (_dataL_P == 0x12)
                                            {
                                                result = 0.0 - ((_dataL_H * 100) + (_dataL / 16 * 10 + _dataL % 16));
                                            }
                                            HTInputZeroSecond.Text = result.ToString();
                                            HTInputZeroSecond_T.Text = result.ToString();
                                            txtReceive.Text += "\r\n" + "LowT=: " + result.ToString();

                                            double outResult = 0.0;
                                            byte _dataU_H = recvDataList[i + 7];
                                            byte _dataU_L = recvDataList[i + 8];
                                            byte _dataU_P = recvDataList[i + 9];
                                            if (_dataU_P == 0x00)
                                            {
                                                outResult = (_dataU_H / 16 * 10 + _dataU_H % 16);
                                            }
                                            else if (_dataU_P == 0x02)
                                            {
                                                outResult = (_dataU_H / 16 * 10 + _dataU_H % 16) * 100 + (_dataU_L / 16 * 10 + _dataU_L % 16);
                                            }
                                            
                                            else if (_dataU_P == 0x10)
                                            {
                                                outResult = 0.0 - (_dataU_H / 16 * 10 + _dataU_H % 16);
                                            }
                                            else if (_dataU_P == 0x12)
                                            {
                                                outResult = 0.0 - (_dataU_H * 100 + (_dataU_L / 16 * 10 + _dataU_L % 16));
                                            }
                                            HTInputMaxSecond.Text = outResult.ToString();
                                            HTInputMaxSecond_T.Text = outResult.ToString();
                                            txtReceive.Text += "\r\n" + "HighT=: " + outResult.ToString();

                                            // Same hex-text-to-decimal read for bytes i+10 and
                                            // i+11; a hex letter throws into the catch.
                                            byte[] dataK = new byte[1];
                                            dataK[0] = recvDataList[i + 10];
                                            HTZeroChangeSecond.Text = Int32.Parse(BitConverter.ToString(dataK)).ToString();

                                            byte[] dataS = new byte[1];
                                            dataS[0] = recvDataList[i + 11];
                                            HTMaxChangeSecond.Text = Int32.Parse(BitConverter.ToString(dataS)).ToString();

                                            // As on the RTD page for channel two, only byte i+12
                                            // is read as an output selection. It drives the
                                            // HTSecondOutput buttons and falls back to the first
                                            // button.
                                            byte[] dataOut0 = new byte[1];
                                            dataOut0[0] = recvDataList[i + 12];
                                            if (BitConverter.ToString(dataOut0) == "00") HTSecondOutput0Second.Checked = true;
                                            else if (BitConverter.ToString(dataOut0) == "01") HTSecondOutput1Second.Checked = true;
                                            else if (BitConverter.ToString(dataOut0) == "02") HTSecondOutput2Second.Checked = true;
                                            else HTSecondOutput0Second.Checked = true;

                                            // Alarm mode comes from byte i+14 and falls back to
                                            // the no-alarm button for unknown values.
                                            byte[] dataAlarm = new byte[1];
                                            dataAlarm[0] = recvDataList[i + 14];
                                            if (BitConverter.ToString(dataAlarm) == "00") HTNoAlarmSecond.Checked = true;
                                            else if (BitConverter.ToString(dataAlarm) == "01") HTLowAlarmSecond.Checked = true;
                                            else if (BitConverter.ToString(dataAlarm) == "02") HTHighAlarmSecond.Checked = true;
                                            else HTNoAlarmSecond.Checked = true;
                                            HTReadInfoSecond = false;
                                        }
                                    }
                                }

                            }
                            else if (0x33 == recvDataList[i + 1])
                            {


                                // Cold-junction reply: it is handled only while
                                // PSData.HTTempAdjust is 0, with no tab check and no latch, so
                                // every such reply in a frame updates the boxes. Bytes i+2 and i+3
                                // are not read. The reading comes from i+4 to i+6, so this reply
                                // needs 7 bytes from the header, or it throws into the catch.
                                if (PSData.HTTempAdjust == 0)
                                {
                                    byte _dataL_H = recvDataList[i + 4];
                                    byte _dataL = recvDataList[i + 5];
                                    byte _dataL_P = recvDataList[i + 6];

                                    // Both bytes are packed BCD: i+4 holds the whole part and i+5
                                    // the hundredths. For 0x23 and 0x50 this gives 23 + 50/100 =
                                    // 23.5, which the "0.0" format shows as "23.5", rounding to
                                    // one decimal place.
                                    double cjcInteger = (_dataL_H / 16 * 10 + _dataL_H % 16);
                                    double cjcHundredths = (_dataL / 16 * 10 + _dataL % 16);
                                    double cjcTemp = cjcInteger + cjcHundredths / 100;

                                    // Byte i+6 carries the sign: 0xAA shows the value with a plus
                                    // sign, 0xFA with a minus sign, and any other value updates
                                    // nothing. The sign is only added to the text; cjcTemp itself
                                    // is never negative.
                                    if (0xAA == _dataL_P)
                                    {

                                        // Both inner branches under each sign do the same thing,
                                        // so whether byte i+5 is zero changes nothing that is
                                        // shown.
                                        if (0x00 == _dataL)
                                        {

                                            Temp_box.Text = "+" + cjcTemp.ToString("0.0");
                                            Temp_box_T.Text = "+" + cjcTemp.ToString("0.0");
                                            txtReceive.Text += "\r\n" + " CJC Temp: +" + cjcTemp.ToString("0.0");

                                        }
                                        else
                                        {


                                            Temp_box.Text = "+" + cjcTemp.ToString("0.0");
                                            Temp_box_T.Text = "+" + cjcTemp.ToString("0.0");
                                            txtReceive.Text += "\r\n" + " CJC Temp: +" + cjcTemp.ToString("0.0");

                                        }
                                    }
                                    else if (0xFA == _dataL_P)
                                    {
                                        if (0x00 == _dataL)
                                        {


                                            // Only negative readings also append the raw frame hex
                                            // to the log.
                                            txtReceive.Text += strRecvString + "\r\n";
                                            Temp_box.Text = "-" + cjcTemp.ToString("0.0");
                                            Temp_box_T.Text = "-" + cjcTemp.ToString("0.0");
                                            txtReceive.Text += "\r\n" + " CJC Temp: -" + cjcTemp.ToString("0.0");

                                        }
                                        else
                                        {

                                            txtReceive.Text += strRecvString + "\r\n";
                                            Temp_box.Text = "-" + cjcTemp.ToString("0.0");
                                            Temp_box_T.Text = "-" + cjcTemp.ToString("0.0");
                                            txtReceive.Text += "\r\n" + " CJC Temp: -" + cjcTemp.ToString("0.0");

                                        }
                                    }

                                }
                            }
                        }
                    }
                    // The whole buffer is emptied after a terminated frame, whether or not any
                    // reply in it was applied, so bytes that arrived after the 0xDA are discarded
                    // too.
                    recvDataList.Clear();

                    // Moving the caret to the end of the text and scrolling to it keeps the newest
                    // log lines in view.
                    txtReceive.Select(this.txtReceive.TextLength, 0);
                    txtReceive.ScrollToCaret();
                }
            }
            catch (Exception)
            {
                // Any exception drops the whole buffer, such as a read past the end of a short
                // reply or a failed hex-to-decimal parse. Control changes made before the throw
                // are kept, and the latch of the branch that threw stays set.
                recvDataList.Clear();
            }
        }

        /// <summary>
        /// Turns a value byte array and a power byte array into scaled text. Each array is rendered
        /// as hex digits by BitConverter, and those digits are parsed as decimal, so 0x25 means 25.
        /// With 0x25 and power 0x02 the result is "2500" and bigValue false; with power 0x04 it is
        /// 25*10 = "250" and bigValue true. A hex letter in either byte makes the parse throw, and
        /// nothing here catches it.
        /// </summary>
        private string parseHZValue(byte[] dataI, byte[] dataP, ref bool bigValue)
        {
            double realResult = 0.0;
            string strOriginalI = BitConverter.ToString(dataI);
            string strOriginalP = BitConverter.ToString(dataP);
            realResult = Double.Parse(strOriginalI);
            double phz = Int32.Parse(strOriginalP);
            // A power below 3 scales by 10 to that power and reports false. A power of 3 or more
            // drops three from the exponent and reports true through bigValue.
            if (phz < 3)
            {
                realResult *= Math.Pow(10, phz);
                bigValue = false;
            }
            else
            {
                realResult *= Math.Pow(10, phz - 3);
                bigValue = true;
            }
            // The power is never negative in either branch, so whole-number input gives
            // whole-number text. ToString uses the current culture, which would only show if a
            // fraction appeared.
            return realResult.ToString();
        }

        /// <summary>
        /// Same hex-text-as-decimal parse as parseHZValue, but with three ranges reported as a byte
        /// code. Powers 0 to 2 scale by 10^power and give 1. Powers 3 to 6 scale by 10^(power-3)
        /// and give 2. Powers of 7 or more scale by 10^(power-6) and give 3. For 0x25, power 0x05
        /// yields "2500" with code 2, and power 0x07 yields "250" with code 3.
        /// </summary>
        private string parsemHZValue(byte[] dataI, byte[] dataP, ref byte bigValue)
        {
            double realResult = 0.0;
            string strOriginalI = BitConverter.ToString(dataI);
            string strOriginalP = BitConverter.ToString(dataP);
            realResult = Double.Parse(strOriginalI);
            double phz = Int32.Parse(strOriginalP);
            if (phz < 3)
            {
                realResult *= Math.Pow(10, phz);
                bigValue = 1;
            }
            else if (phz <= 6 && phz >= 3)
            {
                realResult *= Math.Pow(10, phz - 3);
                bigValue = 2;
            }
            else
            {
                realResult *= Math.Pow(10, phz - 6);
                bigValue = 3;
            }
            return realResult.ToString();
        }

        /// <summary>
        /// Four-digit variant: the hex texts of dataH and dataL are joined before parsing, so 0x12
        /// and 0x34 become "1234" and then 1234. The power byte then scales the value as in
        /// parseHZValue: 0x05 gives 1234*100 = "123400" with bigValue true, and 0x01 gives "12340"
        /// with bigValue false.
        /// </summary>
        private string parseFourHZValue(byte[] dataH, byte[] dataL, byte[] dataP, ref bool bigValue)
        {
            string strCur = null;
            double realResult = 0.0;
            string _strOriginalH = BitConverter.ToString(dataH);
            string _strOriginalL = BitConverter.ToString(dataL);
            string _strOriginalP = BitConverter.ToString(dataP);
            // Joining works digit by digit because a one-byte array gives exactly two characters.
            // A leading 0x00 in dataH just vanishes in the parse, so 0x00 and 0x42 give 42.
            strCur = _strOriginalH + _strOriginalL;
            realResult = Double.Parse(strCur);
            // The power is read the same way as the value, so 0x10 means a power of 10, not 16,
            // and a hex letter in the power byte throws.
            double phz = Int32.Parse(_strOriginalP);
            if (phz < 3)
            {
                realResult *= Math.Pow(10, phz);
                bigValue = false;
            }
            else
            {
                realResult *= Math.Pow(10, phz - 3);
                bigValue = true;
            }
            return realResult.ToString();
        }

    }
}
