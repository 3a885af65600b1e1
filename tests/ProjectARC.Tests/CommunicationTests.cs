/*
 * Exercises the Modbus communication layer. CommandBuilder turns register codes into request
 * frames, the Ethernet channel sends them with a timeout and retries, and the RTU and ASCII
 * protocol objects frame requests and check replies. One test runs against the ModbusSlave server.
 * Another uses a TCP listener thread made in the test, which answers with nothing or with a bad
 * checksum. The rest check frame bytes directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NorroRio.Communication;
using NorroRio.Communication.Protocol;
using NorroRio.ProjectARC.Operation.Communication;
using Xunit;

namespace ProjectARC.Tests
{
    public class CommunicationTests
    {
        [Fact]
        public void CommandBuiltRequestThroughEthernetReadsBackWhatWasWritten()
        {
            using (var slave = new ModbusSlave())
            using (var comm = new Ethernet(new ModbusTCPProtocol(), "127.0.0.1", slave.Port, 2000, 2))
            {
                // Register 40201 becomes zero-based offset 200 in the request; one code yields one
                // frame, and Single asserts that.
                var write = CommandBuilder.CreateCommand(1, DeviceFunction.WriteMemory, new[] { new CommandCode(40201, new byte[] { 0x12, 0x34 }) }).Single();
                var read = CommandBuilder.CreateCommand(1, DeviceFunction.ReadHoldRegister, new[] { new CommandCode(40201, new byte[0]) }).Single();

                comm.Open(false);
                // Reply to write multiple registers (0x10): slave, function, start 200, quantity
                // 1; only these six bytes are compared, not the trailing two.
                Assert.Equal(new byte[] { 1, 0x10, 0, 200, 0, 1 }, comm.CommProcess(write, 8).Take(6));
                // The channel is disposed between requests and opened again, so the read goes over
                // a new connection.
                comm.Dispose();

                comm.Open(false);
                // Expected length is 3 + 2 + 2 = 7: slave, function and byte count, then two data
                // bytes and two CRC bytes.
                var reply = comm.CommProcess(read, 3 + 2 + 2);
                // Even over Modbus TCP the reply comes back in RTU form with a CRC appended.
                Assert.Equal(ModbusRTUProtocol.AppendCrc(new byte[] { 1, 0x03, 2, 0x12, 0x34 }), reply);
            }
        }

        [Fact]
        public void CommandsSplitAtGapsAndEveryDataDivideSpan()
        {
            var codes = Enumerable.Range(40001, 40).Concat(new[] { 40100 }).Select(r => new CommandCode(r, new byte[0]));
            // Forty-one codes: 40001..40040 in one run, then 40100 after a gap.
            var frames = CommandBuilder.CreateCommand(7, DeviceFunction.ReadHolding, codes).ToList();

            // Start offsets are 0, then 32 once the first frame is full, then 99 for 40100.
            Assert.Equal(new[] { 0, 32, 99 }, frames.Select(r => r[2] << 8 | r[3]));
            // The 40 contiguous registers split into 32 and 8, so one frame holds at most 32 here;
            // the lone register makes the third frame.
            Assert.Equal(new[] { 32, 8, 1 }, frames.Select(r => r[4] << 8 | r[5]));
            var floatRead = CommandBuilder.CreateCommand(7, DeviceFunction.ReadMemoryFloat, new[] { new CommandCode(40011, new byte[0]) }).Single();
            // A float read of 40011 asks for two registers from offset 10 with function 0x03.
            Assert.Equal(new byte[] { 7, 0x03, 0, 10, 0, 2 }, floatRead);
        }

        [Fact]
        public void MissingOrCorruptedReplyEndsInCommErrorAfterTheRetries()
        {
            var read = CommandBuilder.CreateCommand(1, DeviceFunction.ReadHolding, new[] { new CommandCode(40001, new byte[0]) }).Single();
            // Two device behaviours: never reply, or reply with CRC bytes that do not match.
            foreach (var answer in new Func<byte[], byte[]>[] { request => null, request => new byte[] { 1, 0x03, 2, 0, 5, 0xAA, 0xBB } })
            {
                // Port 0 lets the system choose a free port, which is read back from
                // LocalEndpoint.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int received = 0;
                // The device thread reads until the client closes and counts the request bytes;
                // the count is read only after Join.
                var device = new Thread(() =>
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var buffer = new byte[256];
                        int count;
                        while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            received += count;
                            var reply = answer(buffer.Take(count).ToArray());
                            if (reply != null)
                            {
                                stream.Write(reply, 0, reply.Length);
                            }
                        }
                    }
                });
                device.Start();

                // Timeout 300 ms and last argument 2; the byte count below shows three sends in
                // all.
                using (var comm = new Ethernet(new ModbusRTUProtocol(), "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 300, 2))
                {
                    comm.Open(false);
                    // Both behaviours end in CommErrorException once the retries are used up.
                    Assert.Throws<CommErrorException>(() => comm.CommProcess(read, 7));
                }

                // Disposing the channel closes the connection, which ends the device thread's read
                // loop so that Join returns.
                device.Join();
                listener.Stop();
                // Each RTU request is 8 bytes (6 command bytes plus 2 CRC), sent three times.
                Assert.Equal(3 * 8, received);
            }
        }

        [Fact]
        public void RtuAndAsciiFramesCarryAndCheckTheirChecksums()
        {
            var command = new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A };
            var rtu = new ModbusRTUProtocol();
            var sent = rtu.CreateFrame(command);
            // RTU appends two CRC bytes to the six command bytes.
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD }, sent);
            var reply = ModbusRTUProtocol.AppendCrc(new byte[] { 0x01, 0x03, 0x02, 0x12, 0x34 });
            Assert.Equal(reply, rtu.GetReply(sent, reply));
            // From slave, function and byte count 2 the frame length works out to 3 + 2 + 2 = 7.
            Assert.Equal(reply.Length, rtu.GetFrameLength(reply.Take(3).ToList()));
            // Flipping a data byte breaks the CRC, so the reply is refused.
            reply[3] ^= 0xFF;
            Assert.Throws<CommErrorException>(() => rtu.GetReply(sent, reply));
            // 0x83 is the exception reply to function 0x03 and is refused even with a good CRC.
            Assert.Throws<CommErrorException>(() => rtu.GetReply(sent, ModbusRTUProtocol.AppendCrc(new byte[] { 0x01, 0x83, 0x02 })));

            var ascii = new ModbusASCIIProtocol();
            sent = ascii.CreateFrame(command);
            // Colon, command bytes as hex, LRC, CR LF; the LRC is the two's complement of
            // 01+03+00+00+00+0A = 0x0E, which is F2.
            Assert.Equal(":01030000000AF2\r\n", Encoding.ASCII.GetString(sent));
            // The ASCII reply is checked against its LRC (01+03+02+12+34 = 0x4C gives B4) and
            // returned as binary with an RTU CRC.
            Assert.Equal(ModbusRTUProtocol.AppendCrc(new byte[] { 0x01, 0x03, 0x02, 0x12, 0x34 }), ascii.GetReply(sent, Encoding.ASCII.GetBytes(":0103021234B4\r\n")));
            // B5 fails the LRC check.
            Assert.Throws<CommErrorException>(() => ascii.GetReply(sent, Encoding.ASCII.GetBytes(":0103021234B5\r\n")));
        }
    }
}
