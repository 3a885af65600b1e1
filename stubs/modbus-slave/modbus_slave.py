#!/usr/bin/python3
# Stand-in for the instrument: the Modbus slave (a controller / recorder) that ProjectARC reads and writes.
# Modbus/TCP server on 127.0.0.1, port given as the argument, on Debian's python3-pymodbus (3.0.0).
# Every register and coil keeps what is written; the "wave"/"float"/"alarm" entries below move with time.
# Usage: stubs/modbus-slave/modbus_slave.py PORT
import asyncio
import logging
import math
import struct
import sys
import time

from pymodbus.datastore import ModbusServerContext, ModbusSlaveContext
from pymodbus.server import StartAsyncTcpServer

# Register map: the registers the device-model stand-in (stubs/DeviceModel, a PR1000-3R) reads and writes.
# Addresses are Modbus protocol addresses (reference no. = address + base of the DeviceFunction used:
# coil 1, discrete input 10001, input register 30001, holding register 40001; see DeviceFunction.cs).
#   area: "hr" holding register, "ir" input register
#   kind: "fixed" initial value (writes replace it); a string: its ASCII bytes, two a word
#         "wave"  signed word = base + amplitude * sin(2 pi t / period), value x10
#         "float" 32-bit float, high word first, over address and address + 1: base + amplitude * sin(2 pi t / period)
#         "alarm" 1 while the signed word at value address is above (type word 1) or below (type word 2) the set value
#                 word, else 0; parameters: the addresses of the value, the type and the set value
REGISTER_MAP = [
    # area, address, name,                        kind,    parameters
    ("hr",   0, "series identification",         "fixed", 1000),
    ("hr",   1, "software version",              "fixed", 0x0100),
    ("hr",   2, "input points",                  "fixed", 3),
    ("hr",   3, "output type (0 R, 1 V, 2 I)",   "fixed", 0),
    ("hr", 100, "PV1 (x10)",                     "wave",  (250, 50, 60)),
    ("hr", 101, "PV2 (x10)",                     "wave",  (500, 100, 90)),
    ("hr", 102, "PV3 (x10)",                     "wave",  (0, 200, 120)),
    ("hr", 110, "PV1 status (0 normal)",         "fixed", 0),
    ("hr", 111, "PV2 status",                    "fixed", 0),
    ("hr", 112, "PV3 status",                    "fixed", 0),
    ("hr", 120, "alarm 1 occurring",             "alarm", (100, 130, 140)),
    ("hr", 121, "alarm 2 occurring",             "alarm", (101, 131, 141)),
    ("hr", 122, "alarm 3 occurring",             "alarm", (102, 132, 142)),
    ("hr", 130, "alarm 1 type (0 none, 1 upper, 2 lower)", "fixed", 1),
    ("hr", 131, "alarm 2 type",                  "fixed", 1),
    ("hr", 132, "alarm 3 type",                  "fixed", 2),
    ("hr", 140, "alarm 1 set value (x10)",       "fixed", 280),
    ("hr", 141, "alarm 2 set value (x10)",       "fixed", 550),
    ("hr", 142, "alarm 3 set value (x10)",       "fixed", -150 & 0xFFFF),
    ("hr", 150, "SV (x10)",                      "fixed", 250),
    ("hr", 151, "run mode (0 stop, 1 run)",      "fixed", 0),
    ("hr", 152, "proportional cycle (s)",        "fixed", 30),
    ("hr", 153, "tag name (8 characters)",       "fixed", "PR1000  "),
    ("hr", 160, "input 1 type (0 K, 1 J, 2 Pt100, 3 4-20mA)", "fixed", 0),
    ("hr", 161, "input 2 type",                  "fixed", 0),
    ("hr", 162, "input 3 type",                  "fixed", 2),
    ("hr", 400, "program pattern no.",           "fixed", 1),
    ("hr", 410, "program step 1-8 SV (x10)",     "fixed", [500, 1000, 1000, 300, 0, 0, 0, 0]),
    ("hr", 420, "program step 1-8 time (min)",   "fixed", [30, 60, 30, 0, 0, 0, 0, 0]),
    ("ir",   0, "MV (float, %)",                 "float", (50.0, 30.0, 45)),
]

FUNCTION_OF_AREA = {"hr": 3, "ir": 4}


def words_of(kind, parameters, now):
    """Values the entry holds at the time now."""
    if kind == "fixed":
        if isinstance(parameters, str):
            return list(struct.unpack(">%dH" % (len(parameters) // 2), parameters.encode("ascii")))
        return parameters if isinstance(parameters, list) else [parameters]
    base, amplitude, period = parameters
    value = base + amplitude * math.sin(2 * math.pi * now / period)
    if kind == "wave":
        return [int(round(value)) & 0xFFFF]
    return list(struct.unpack(">HH", struct.pack(">f", value)))


def signed(word):
    return word - 0x10000 if word & 0x8000 else word


def update(slave, now):
    """Moves the measured entries."""
    for area, address, _name, kind, parameters in REGISTER_MAP:
        function = FUNCTION_OF_AREA[area]
        if kind == "alarm":
            value, alarm_type, set_value = (signed(slave.getValues(function, r, 1)[0]) for r in parameters)
            slave.setValues(function, address, [1 if (alarm_type == 1 and value > set_value) or (alarm_type == 2 and value < set_value) else 0])
        elif kind != "fixed":
            slave.setValues(function, address, words_of(kind, parameters, now))


async def move(slave):
    while True:
        update(slave, time.time())
        await asyncio.sleep(0.2)


async def main(port):
    slave = ModbusSlaveContext(zero_mode=True)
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
