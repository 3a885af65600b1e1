#!/usr/bin/python3
# Stand-in for the instrument: the Modbus slave (a controller / recorder) that ProjectARC reads and writes.
# Modbus/TCP server on 127.0.0.1, port given as the argument, on Debian's python3-pymodbus (3.0.0).
# Every register and coil keeps what is written; the "wave"/"float"/"above" entries below move with time.
# Usage: stubs/modbus-slave/modbus_slave.py PORT
import asyncio
import logging
import math
import struct
import sys
import time

from pymodbus.datastore import ModbusSequentialDataBlock, ModbusServerContext, ModbusSlaveContext
from pymodbus.server import StartAsyncTcpServer

# Register map. Addresses are Modbus protocol addresses (reference no. = address + base of the DeviceFunction used:
# coil 1, discrete input 10001, input register 30001, holding register 40001; see DeviceFunction.cs).
#   area: "hr" holding register, "ir" input register, "co" coil, "di" discrete input
#   kind: "fixed" initial value (writes replace it)
#         "wave"  signed word = base + amplitude * sin(2 pi t / period), value x10
#         "float" 32-bit float, high word first, over address and address + 1: base + amplitude * sin(2 pi t / period)
#         "above" 1 while the word at (area, address) is above the limit, else 0
REGISTER_MAP = [
    # area, address, name,                        kind,    parameters
    ("hr",   0, "model identification",          "fixed", 1000),
    ("hr",   1, "software version",              "fixed", 0x0100),
    ("hr", 100, "measured value 1 (x10)",        "wave",  (250, 50, 60)),
    ("hr", 101, "measured value 2 (x10)",        "wave",  (500, 100, 90)),
    ("hr", 102, "measured value 3 (x10)",        "wave",  (0, 200, 120)),
    ("ir",   0, "measured value 1 (float)",      "float", (25.0, 5.0, 60)),
    ("di",   0, "measured value 1 upper alarm",  "above", (("hr", 100), 280)),
]

FUNCTION_OF_AREA = {"co": 1, "di": 2, "hr": 3, "ir": 4}


def words_of(kind, parameters, now):
    """Values the entry holds at the time now."""
    if kind == "fixed":
        return [parameters]
    base, amplitude, period = parameters
    value = base + amplitude * math.sin(2 * math.pi * now / period)
    if kind == "wave":
        return [int(round(value)) & 0xFFFF]
    return list(struct.unpack(">HH", struct.pack(">f", value)))


def update(slave, now):
    """Moves the measured entries."""
    for area, address, _name, kind, parameters in REGISTER_MAP:
        function = FUNCTION_OF_AREA[area]
        if kind == "above":
            (source_area, source_address), limit = parameters
            word = slave.getValues(FUNCTION_OF_AREA[source_area], source_address, 1)[0]
            signed = word - 0x10000 if word & 0x8000 else word
            slave.setValues(function, address, [1 if signed > limit else 0])
        elif kind != "fixed":
            slave.setValues(function, address, words_of(kind, parameters, now))


async def move(slave):
    while True:
        update(slave, time.time())
        await asyncio.sleep(0.2)


async def main(port):
    blocks = {area: ModbusSequentialDataBlock(0, [0] * 65536) for area in FUNCTION_OF_AREA}
    slave = ModbusSlaveContext(zero_mode=True, **blocks)
    for area, address, _name, kind, parameters in REGISTER_MAP:
        if kind == "fixed":
            slave.setValues(FUNCTION_OF_AREA[area], address, words_of(kind, parameters, 0))
    update(slave, time.time())
    asyncio.get_running_loop().create_task(move(slave))
    await StartAsyncTcpServer(context=ModbusServerContext(slaves=slave, single=True), address=("127.0.0.1", port))


if __name__ == "__main__":
    if len(sys.argv) != 2:
        sys.exit("usage: modbus_slave.py PORT")
    # pymodbus 3.0.0 logs every closed client connection as an error; ProjectARC closes TCP after each poll.
    logging.getLogger("pymodbus.server.async_io").setLevel(logging.CRITICAL)
    asyncio.run(main(int(sys.argv[1])))
