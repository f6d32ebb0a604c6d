#!/usr/bin/env python3
"""Stand-in for the field units on the RS-485 bus (devices this machine lacks).

Opens a pseudo-terminal, links its other end at a path (default /dev/ttyUSB0) and answers the
program's frames there as one unit per address given, keeping the state the requests change.
    python3 stubs/unit.py [--link PATH] [--lose N [--lose-times K]] [--not-rtub ADDR ...] ADDR ...
--lose N drops UD packet N the first K times (default once) each unit receives it; --not-rtub
makes units at those addresses answer ID as some other device. Each frame received is printed:
destination, command and the next two payload bytes in hex.
"""
import argparse
import os
import pty
import select
import signal
import struct
import sys
import tty
import zlib

BROADCAST = 0xFFFE
PIECE = 64


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xC9DA if crc & 1 else crc >> 1
    return crc


def crc8(data):
    """The 1-Wire ROM check byte (reflected polynomial 0x8C)."""
    crc = 0
    for b in data:
        for _ in range(8):
            crc = (crc >> 1) ^ 0x8C if (crc ^ b) & 1 else crc >> 1
            b >>= 1
    return crc


def packetize(data):
    out = b''
    for i in range(0, len(data), PIECE):
        piece = data[i:i + PIECE]
        out += piece + struct.pack('<H', crc16(piece))
    return out


def wire_size(length):
    return length + 2 * -(-length // PIECE)


class Unit:
    def __init__(self, addr, rtub):
        self.addr = addr
        self.rtub = rtub
        self.relays = 0
        self.cos = 0
        # cable, sensor, 1-Wire serial, degF, humidity %, pressure inH2O
        self.sensors = [[1, 1, 0x11A2B3C4D5E6, 72.5, 45.5, 3.5],
                        [1, 2, 0x22F0E1D2C3B4, 68.0, 51.0, 1.25],
                        [2, 1, 0x330102030405, 75.3, 38.2, 0.8]]
        self.packets = {}
        self.total = 0
        self.lost = 0

    def readings(self, width, second):
        out = bytes([len(self.sensors)])
        for s in self.sensors:
            out += bytes(s[:2]) + struct.pack('>H', round(s[3] * 10 + 2000))
            if width == 6:
                out += struct.pack('>H', round(second(s)))
        return out

    def record(self, index):
        cable, sensor, serial, temp, hum, _ = self.sensors[index]
        rom = struct.pack('<Q', serial)[:6]
        hum10 = round(hum * 10)
        temp_raw = round((temp + 200) * 10) & 0x3FFF
        return (bytes([0x28]) + rom + bytes([crc8(b'\x28' + rom), 1, cable, sensor])
                + struct.pack('>H', temp_raw | ((hum10 >> 8) << 14)) + b'\0\0' + bytes([hum10 & 0xFF]))

    def image(self):
        return b''.join(self.packets.get(i, b'') for i in range(self.total))

    def handle(self, data, extended, lose):
        cmd, arg = data[:2], data[2:]
        first = self.sensors[0]
        if cmd == b'ID':
            if extended:
                return struct.pack('>H', self.addr)
            return ('RTUB unit at %d' % self.addr if self.rtub else 'IO module %d' % self.addr).encode()
        if cmd == b'EV':
            return b'1-Wire Expander v1.0'
        if cmd == b'SE':
            return self.readings(4, None)
        if cmd == b'SH':
            return self.readings(6, lambda s: s[4] * 10)
        if cmd == b'SP':
            return self.readings(6, lambda s: s[5] * 100 + 2000)
        if cmd == b'WE':
            return b'\1' + struct.pack('>HH', round((first[3] - 32) * 5 / 9 * 256), round(first[4] * 10))
        if cmd == b'SG':
            return b'\1' + struct.pack('>HH', round(first[5] * 100 + 2000), round(first[3] * 10 + 2000))
        if cmd == b'SN':
            return b'\1' + struct.pack('>H', len(self.sensors))
        if cmd == b'SD':
            return bytes([0, (self.relays & 1) | (self.relays & 2) << 1 | (self.cos & 1) << 1 | (self.cos & 2) << 2])
        if cmd == b'CS':
            self.cos = 0
            return b'AK'
        if cmd == b'RS':
            return b'AK'
        if cmd == b'RW':
            relays = int(arg.decode()) & 3
            self.cos |= relays ^ self.relays
            self.relays = relays
            return b'RW' + bytes([relays])
        if cmd == b'TN':
            index = struct.unpack('>H', arg[:2])[0]
            return self.record(index) if index < len(self.sensors) else b''
        if cmd == b'CB':
            index = struct.unpack('>H', arg[:2])[0]
            if index >= len(self.sensors):
                return b'No sensor at index %d' % index
            taken = [i for i, s in enumerate(self.sensors) if s[:2] == list(arg[2:4]) and i != index]
            if taken:
                return b'Cable %d sensor %d is at index %d' % (arg[2], arg[3], taken[0])
            self.sensors[index][:2] = arg[2], arg[3]
            return b''
        if cmd == b'PC':
            return b'Map synced %d' % len(self.sensors)
        if cmd == b'WA':
            self.addr = struct.unpack('>H', arg[:2])[0]
            return b'AK'
        if cmd == b'WB':
            return b'AK'
        if cmd == b'US':
            self.packets, self.total = {}, 0
            return b'AK'
        if cmd == b'UD':
            num, left = struct.unpack('>HH', arg[:4])
            if num == lose[0] and self.lost < lose[1]:
                self.lost += 1
            else:
                self.packets[num] = arg[4:]
            self.total = num + left + 1
            return None
        if cmd == b'UV':
            num = struct.unpack('>H', arg[:2])[0]
            part = self.image() if num == 0xFFFF else self.packets.get(num, b'')
            return struct.pack('>I', zlib.crc32(part))
        if cmd == b'UC':
            return b'AK' if struct.unpack('>I', arg[:4])[0] == zlib.crc32(self.image()) else b'NK'
        return None


def frames(buf):
    """Yields (extended, destination, data) for each whole frame at the front of buf, dropping
    bytes that start no valid header."""
    while len(buf) >= 2:
        if buf[:2] not in (b'\x05\x64', b'\x05\x65'):
            del buf[0]
            continue
        extended = buf[1] == 0x65
        size = 11 if extended else 9
        if len(buf) < size:
            return
        if crc16(buf[:size - 2]) != struct.unpack('<H', buf[size - 2:size])[0]:
            del buf[0]
            continue
        length = struct.unpack('>H', buf[2:4])[0]
        end = size + wire_size(length)
        if len(buf) < end:
            return
        dest = struct.unpack('>H', buf[5:7])[0] if extended else buf[5]
        wire, data = bytes(buf[size:end]), b''
        del buf[:end]
        for i in range(0, len(wire), PIECE + 2):
            piece = wire[i:i + PIECE + 2]
            if crc16(piece[:-2]) != struct.unpack('<H', piece[-2:])[0]:
                break
            data += piece[:-2]
        else:
            yield extended, dest, data


def reply(extended, source, data):
    if extended:
        head = struct.pack('>HHBHH', 0x0565, len(data), 16, 0, source)
    else:
        head = struct.pack('>HHBBB', 0x0564, len(data), 16, 0, source)
    head += struct.pack('<H', crc16(head))
    return head + packetize(data)


def main():
    parser = argparse.ArgumentParser(description='Stand-in RS-485 units on a pseudo-terminal.')
    parser.add_argument('addresses', nargs='*', type=int, default=[1])
    parser.add_argument('--link', default='/dev/ttyUSB0')
    parser.add_argument('--lose', type=int, default=-1)
    parser.add_argument('--lose-times', type=int, default=1)
    parser.add_argument('--not-rtub', nargs='*', type=int, default=[])
    args = parser.parse_args()
    units = [Unit(a, True) for a in args.addresses] + [Unit(a, False) for a in args.not_rtub]

    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    print('units %s on %s' % (' '.join(str(u.addr) for u in units), args.link), flush=True)
    buf = bytearray()
    lose = (args.lose, args.lose_times)
    try:
        while True:
            select.select([master], [], [])
            buf += os.read(master, 4096)
            for extended, dest, data in frames(buf):
                print(dest, data[:2].decode('latin-1'), data[2:4].hex(), flush=True)
                if not extended and dest == BROADCAST & 0xFF:
                    for unit in units:
                        unit.handle(data, extended, lose)
                    continue
                if extended and dest == BROADCAST:
                    targets = units[:1]
                else:
                    targets = [u for u in units if (u.addr if extended else u.addr & 0xFF) == dest]
                for unit in targets:
                    answer = unit.handle(data, extended, lose)
                    if answer is not None:
                        os.write(master, reply(extended, dest, answer))
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.link)


if __name__ == '__main__':
    sys.exit(main())
