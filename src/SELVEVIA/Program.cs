using System;
using System.Linq;
using SELVEVIA.Modules;


namespace SELVEVIA
{
    class Program
    {
        /// <summary>
        /// No arguments: lists the serial ports. PORT [BYTE...]: sends the bytes (hex) to PORT
        /// and prints the reply.
        /// </summary>
        static void Main(string[] args)
        {
            Serial serial = new Serial();

            if (args.Length == 0)
            {
                serial.GetAvailablePorts();
                return;
            }

            if (!serial.Connect(args[0]))
            {
                return;
            }

            byte[] buffer_out = args.Skip(1).Select(b => Convert.ToByte(b, 16)).ToArray();
            string[] buffer_hex = serial.SendSerialData(buffer_out);

            if (buffer_hex != null)
            {
                Console.WriteLine(string.Join(" ", buffer_hex));
            }

            serial.Disconnect();
        }

    }

}
