/*
 * Runs a Python Modbus TCP stub as a child process on a free loopback port, and waits until it
 * accepts connections before the constructor returns. Write and Read reach its registers through
 * the program's own Ethernet and ModbusTCP classes, opening one connection per call. Dispose kills
 * the process if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NorroRio.Communication;
using NorroRio.Communication.Protocol;
using NorroRio.ProjectARC.Operation.Communication;

namespace ProjectARC.Tests
{
    /// <summary>
    /// The instrument stand-in (stubs/modbus-slave) on a free port of 127.0.0.1, with direct register access.
    /// </summary>
    internal sealed class ModbusSlave : IDisposable
    {
        private readonly Process _process;

        public int Port { get; private set; }

        public ModbusSlave()
        {
            // Port 0 makes the OS pick a free port; the listener is stopped again so the stub can
            // bind to that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            // Starting from the test output folder, each parent is tried until one holds the stub
            // script; that folder becomes the working directory for the relative script path.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs/modbus-slave/modbus_slave.py")))
            {
                dir = dir.Parent;
            }

            _process = Process.Start(new ProcessStartInfo("/usr/bin/python3", "stubs/modbus-slave/modbus_slave.py " + Port)
            {
                UseShellExecute = false,
                WorkingDirectory = dir.FullName,
            });
            // The connection is polled every 100 ms. A successful connect returns, and a
            // SocketException is swallowed only during the first 15 s; after that the filter fails
            // and the exception leaves the constructor.
            for (var watch = Stopwatch.StartNew(); ; Thread.Sleep(100))
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        return;
                    }
                }
                catch (SocketException) when (watch.ElapsedMilliseconds < 15000)
                {
                }
            }
        }

        public void Write(int referenceNo, short value)
        {
            // The value is sent high byte first; for example, -2 (0xFFFE) is sent as 0xFF, 0xFE.
            Transfer(DeviceFunction.WriteMemory, referenceNo, new[] { (byte)(value >> 8), (byte)value });
        }

        public short Read(int referenceNo)
        {
            var reply = Transfer(DeviceFunction.ReadHoldRegister, referenceNo, new byte[0]);
            // Bytes 3 and 4 of the reply are joined, high byte first, into the register value.
            return (short)(reply[3] << 8 | reply[4]);
        }

        private byte[] Transfer(DeviceFunction function, int referenceNo, byte[] data)
        {
            // Each transfer opens its own connection and disposes it before returning.
            using (var comm = new Ethernet(new ModbusTCPProtocol(), "127.0.0.1", Port, 2000, 2))
            {
                comm.Open(false);
                // CreateCommand builds the commands for unit 1; Single requires that exactly one
                // command results.
                return comm.CommProcess(CommandBuilder.CreateCommand(1, function, new[] { new CommandCode(referenceNo, data) }).Single(), 8);
            }
        }

        /// <summary>
        /// Stops the stand-in, as a test may before its end to see the instrument gone.
        /// </summary>
        public void Dispose()
        {
            // The HasExited check lets Dispose run twice, for example once inside a test and again
            // when its using block ends.
            if (!_process.HasExited)
            {
                _process.Kill();
                _process.WaitForExit();
            }
        }
    }
}
