namespace LibSys
{
    /// <summary>
    /// Constants of the serial protocol and the state that the form's handlers share.
    /// </summary>
    public static class PSData
    {
        /// <summary>
        /// Caption of every error box.
        /// </summary>
        public const string errMark = "ошибка";

        /// <summary>
        /// The two kinds of number that calValue tells apart.
        /// </summary>
        public const int integerType = 1;
        public const int DecimalType = 2;
        /// <summary>
        /// Digits a range value may have; the range boxes take four characters.
        /// </summary>
        public const int maxNumLen = 4;

        /// <summary>
        /// Received bytes kept while no reply end (0xDA) is found, well above one 16-byte reply.
        /// </summary>
        public const int recvDataMaxLen = 256;
        /// <summary>
        /// How long, in milliseconds, a read request waits for its reply.
        /// </summary>
        public const int readInfoWaitTime = 2000;

        /// <summary>
        /// Setup frame: 16 bytes, 'S' first, then the channel (0x80 one, 0x81 two).
        /// </summary>
        public const int HRProtocolLen = 16;
        public const byte HRHeader = 0x53;
        public const byte HRFirstChannel = 0x80;
        public const byte HRSecondChannel = 0x81;

        /// <summary>
        /// Output calibration frame: 'S', the point to adjust (25, 50 or 75 %), 10, CRC16.
        /// </summary>
        public const int HHAdjustProtocolLen = 5;
        public const byte HHOutputZeroAdjustHeader = 0x53;
        public const byte HHoutput25AdjustFirst = 0x25;
        public const byte HHoutput50AdjustFirst = 0x50;
        public const byte HHoutput75AdjustFirst = 0x75;

        /// <summary>
        /// Which setup was last written (1 to 4), until the next settings reply; 0 when none.
        /// </summary>
        public static int setup_sequence = 0;
        /// <summary>
        /// The button whose delayed frame wait_1S_Tick starts next.
        /// </summary>
        public static string who_click = "";
        public static int delay_time_1s = 0;
        public static int delay_time = 0;
        /// <summary>
        /// 0 while the CJC temperature is polled, 1 when polling is stopped.
        /// </summary>
        public static int HTTempAdjust = 1;
    }
}
