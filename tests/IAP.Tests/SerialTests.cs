/*
 * Checks the Serial module both through the program's Main and by direct calls. Each test captures
 * console output by replacing Console.Out, and the port-listing test also supplies one newline on
 * Console.In. The exchange test starts device.py with a fresh temporary path and waits for that
 * path to appear before running against it. Afterward it kills the process and deletes the path,
 * even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using SELVEVIA.Modules;
using Xunit;


namespace SELVEVIA.Tests
{
    public class SerialTests
    {
        private static StringWriter RedirectOutput()
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            return output;
        }

        // Starts the program as a user does, through its Main.
        private static void Start(params string[] args)
        {
            // Args is wrapped in an object array because Invoke would otherwise take each string
            // as a separate argument to the single-parameter Main.
            typeof(Serial).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void GetAvailablePortsPrintsEveryPortAndWaitsForALine()
        {
            StringWriter output = RedirectOutput();
            StringReader input = new StringReader("\n");
            Console.SetIn(input);

            Start();
            // A Peek of -1 shows that the supplied line was consumed.
            Assert.Equal(-1, input.Peek());

            Assert.StartsWith("The following serial ports were found:", output.ToString());
            foreach (string port in SerialPort.GetPortNames())
            {
                Assert.Contains(port + Environment.NewLine, output.ToString());
            }
        }

        [Fact]
        public void ExchangesBytesWithTheDeviceAndClosesThePort()
        {
            string path = Path.Combine(Path.GetTempPath(), "ttyIAP-" + Guid.NewGuid().ToString("N"));
            Process device = Process.Start("python3", new[] { Path.Combine(AppContext.BaseDirectory, "device.py"), path });
            try
            {
                // Polls at most 100 times at 50 ms each, about five seconds, then continues
                // whether or not the path exists.
                for (int n = 0; n < 100 && !File.Exists(path); n++)
                {
                    Thread.Sleep(50);
                }
                StringWriter output = RedirectOutput();
                Start(path, "01", "AB", "10");
                // Replies have 50 entries: here, the three sent bytes followed by 47 zeros.
                Assert.Equal("01 AB 10" + string.Concat(Enumerable.Repeat(" 00", 47)) + Environment.NewLine, output.ToString());

                Serial serial = new Serial();
                Assert.True(serial.Connect(path));
                string[] reply = serial.SendSerialData(new byte[] { 0x01, 0xAB, 0x10 });
                Assert.Equal(new[] { "01", "AB", "10" }.Concat(Enumerable.Repeat("00", 47)), reply);

                Assert.True(serial.Connect(path));
                Assert.Equal("02", serial.SendSerialData(new byte[] { 0x02 })[0]);

                // A 60-byte send is expected to return null, while the one-byte send after it
                // still returns 50 entries.
                Assert.Null(serial.SendSerialData(new byte[60]));
                Assert.Equal(new[] { "04" }.Concat(Enumerable.Repeat("00", 49)), serial.SendSerialData(new byte[] { 0x04 }));

                Assert.False(serial.Disconnect());
                Assert.Null(serial.SendSerialData(new byte[] { 0x03 }));
            }
            finally
            {
                device.Kill();
                device.WaitForExit();
                File.Delete(path);
            }
        }

        [Fact]
        public void StartingOnAMissingPortFailsAndSendsNothing()
        {
            StringWriter output = RedirectOutput();

            Start(Path.Combine(Path.GetTempPath(), "no-such-port"), "01");
            // Only the error line may appear, because Main returns as soon as Connect fails and
            // prints no reply.
            Assert.Equal("Erro conexão serial" + Environment.NewLine, output.ToString());
        }

    }

}
