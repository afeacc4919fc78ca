// Stand-in for the two-channel temperature transmitter: it opens the far end of a virtual serial
// port and answers the frames that ConfigApp sends, as the device would. Not the device's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

static class Transmitter
{
    // Setup bytes 2-13 of each channel: type, low bound (3 bytes), high bound (3 bytes), zero
    // change, max change, output one, output two, alarm. A bound is two packed-decimal pairs and
    // a code.
    static readonly Dictionary<byte, byte[]> settings = new Dictionary<byte, byte[]>
    {
        { 0x80, new byte[] { 0x00, 0x50, 0x00, 0x10, 0x01, 0x50, 0x02, 0, 0, 0, 0, 0 } },  // Pt100, -50…150
        { 0x81, new byte[] { 0x01, 0x00, 0x00, 0x00, 0x04, 0x00, 0x02, 0, 0, 1, 0, 1 } },  // Pt1000, 0…400
    };
    static bool compensation = true;

    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: Transmitter PORT [CJC-TEMPERATURE]");
            return 2;
        }
        string cjcText = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("TRANSMITTER_CJC") ?? "23.45";
        decimal cjc = decimal.Parse(cjcText, CultureInfo.InvariantCulture);
        using (var port = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
        {
            Console.WriteLine("transmitter on " + args[0] + ", CJC " + cjc.ToString(CultureInfo.InvariantCulture));
            var buf = new List<byte>();
            var chunk = new byte[256];
            int n;
            while ((n = port.Read(chunk, 0, chunk.Length)) > 0)
            {
                buf.AddRange(chunk.Take(n));
                while (buf.Count > 0)
                {
                    int used = Take(buf, port, cjc);
                    if (used == 0)
                        break;
                    buf.RemoveRange(0, used);
                }
            }
        }
        return 0;
    }

    // Handles the frame at the start of buf; returns the bytes it used, 0 to wait for more.
    static int Take(List<byte> buf, Stream port, decimal cjc)
    {
        if (buf[0] == 'S' && buf.Count > 1 && buf[1] == 'R')
        {
            if (buf.Count < 5)
                return 0;
            if (CrcMatches(buf, 3))
            {
                Read(buf[2], port, cjc);
                return 5;
            }
        }
        else if (buf[0] == 'S' && (buf.Count == 1 || settings.ContainsKey(buf[1])))
        {
            if (buf.Count < 16)
                return 0;
            if (CrcMatches(buf, 14))
            {
                settings[buf[1]] = buf.Skip(2).Take(12).ToArray();
                Console.WriteLine("setup 0x" + buf[1].ToString("X2") + ": " + Hex(settings[buf[1]]));
                return 16;
            }
        }
        Console.WriteLine("skip " + buf[0].ToString("X2"));
        return 1;
    }

    static void Read(byte cmd, Stream port, decimal cjc)
    {
        byte[] reply = null;
        if (settings.ContainsKey(cmd))
            reply = new byte[] { 0x35, 0x53, cmd }.Concat(settings[cmd]).Concat(new byte[] { 0xDA }).ToArray();
        else if (cmd == 0x66)
        {
            decimal a = Math.Abs(cjc);
            int whole = (int)a, hundredths = (int)((a - whole) * 100);
            reply = new byte[] { 0x35, 0x33, 0x00, 0x00, Packed(whole), Packed(hundredths), (byte)(cjc < 0 ? 0xFA : 0xAA), 0xDA };
        }
        else if (cmd == 0x11 || cmd == 0x00)
        {
            compensation = cmd == 0x11;
            Console.WriteLine("CJC compensation " + (compensation ? "on" : "off"));
            return;
        }
        if (reply == null)
        {
            Console.WriteLine("read 0x" + cmd.ToString("X2") + ": unknown, no reply");
            return;
        }
        port.Write(reply, 0, reply.Length);
        port.Flush();
        Console.WriteLine("read 0x" + cmd.ToString("X2") + ": " + Hex(reply));
    }

    static byte Packed(int value)
    {
        return (byte)(value / 10 % 10 * 16 + value % 10);
    }

    // The Modbus CRC16 over the first len bytes must equal the two bytes after them, low first.
    static bool CrcMatches(List<byte> buf, int len)
    {
        int crc = 0xFFFF;
        for (int i = 0; i < len; i++)
        {
            crc ^= buf[i];
            for (int j = 0; j < 8; j++)
                crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
        }
        return buf[len] == (crc & 0xFF) && buf[len + 1] == (crc >> 8);
    }

    static string Hex(IEnumerable<byte> bytes)
    {
        return string.Join(" ", bytes.Select(b => b.ToString("X2")));
    }
}
