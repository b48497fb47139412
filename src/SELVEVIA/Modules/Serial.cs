/*
 * Wraps one shared SerialPort for a console app: it lists port names, opens a named port at 9600
 * baud, no parity, one stop bit and no handshake, closes it, and exchanges raw byte frames.
 * Connect must succeed before SendSerialData. SendSerialData writes a frame, waits, then reads
 * whatever has arrived into a fixed 50-entry hex string array. Errors are written to the console
 * and reported as false or null rather than thrown.
 */
using System;
using System.IO.Ports;
using System.Threading;


namespace SELVEVIA.Modules
{
    class Serial
    {
        /// <summary>
        /// Every method shares this one instance. Connect configures it and SendSerialData reads
        /// and writes through it.
        /// </summary>
        private SerialPort serial_port = new SerialPort();

        public void GetAvailablePorts()
        {
            string[] availablePorts = SerialPort.GetPortNames();

            // Display available ports
            Console.WriteLine("The following serial ports were found:");
            foreach (string port in availablePorts)
            {
                Console.WriteLine(port);
            }

            // Keep the console window open.
            Console.ReadLine();
        }

        public bool Connect(string serial)
        {
            try
            {

                if (serial_port.IsOpen)
                {
                    // An already open port is closed first so the new name and settings can be
                    // applied before reopening.
                    serial_port.Close();
                    serial_port.PortName = serial;
                    serial_port.BaudRate = 9600;
                    serial_port.Parity = Parity.None;
                    serial_port.StopBits = StopBits.One;
                    serial_port.Handshake = Handshake.None;
                    serial_port.ReadTimeout = 3000;
                    serial_port.WriteTimeout = 3000;
                    serial_port.Open();
                    return true;
                }
                serial_port.PortName = serial;
                serial_port.BaudRate = 9600;
                serial_port.Parity = Parity.None;
                serial_port.StopBits = StopBits.One;
                serial_port.Handshake = Handshake.None;
                serial_port.ReadTimeout = 3000;
                serial_port.WriteTimeout = 3000;
                serial_port.Open();
                return true;


            }
            catch (Exception)
            {
                Console.WriteLine("Erro conexão serial");
                return false;
            }

        }
        public bool Disconnect()
        {
            try
            {

                if (serial_port.IsOpen)
                {
                    serial_port.Close();
                    return false;
                }

                // Returns false in every path, whether or not a port was open.
                return false;


            }
            catch (Exception)
            {
                Console.WriteLine("Erro conexão serial");
                return false;
            }

        }
        public string[] SendSerialData(byte[] buffer_out)
        {
         
                byte[] buffer_in = new byte[50];
                string[] buffer_hex = new string[50];
            try
            {
                if (serial_port.IsOpen)
                {

                    serial_port.Write(buffer_out, 0, buffer_out.Length);

                }

                // Gives the device 200 ms to answer, so the read takes only what arrived within
                // that window.
                Thread.Sleep(200);

                // A reply longer than 50 bytes makes Read throw, and the method discards it and
                // returns null.
                int bytes = serial_port.BytesToRead;

                // If the port is closed, the write above was skipped and BytesToRead throws, so
                // the catch returns null.
                serial_port.Read(buffer_in, 0, bytes);

                // All 50 slots are converted, so unfilled ones read "00": a 3-byte reply 0x01 0x02
                // 0x03 gives "01", "02", "03" followed by 47 "00".
                for (int n = 0; n < buffer_in.Length; n++)
                {
                    buffer_hex[n] = buffer_in[n].ToString("X2");
                }

                return buffer_hex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error found: SendSerialData()\n" + ex);
                if (serial_port.IsOpen)
                {
                    serial_port.DiscardInBuffer();
                }
                return null;
            }

        }

    }

}
