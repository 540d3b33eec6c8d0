#!/usr/bin/env python3
"""Writes the test backups in the layout of PWGBACKUPDEFS.PWGSTRUCTURE and the device stand-in:
backup.bin (engine and gearbox data, originals, SWPC, an engine MOD1, a gearbox MOD1 and their
pairing), modify.bin (engine data in data-bank "modify" mode without its original, and a MOD1
that the device holds in its data bank), diff.bin (the same mode with a diff in slot 2),
compressed.bin (compressed engine sections with a MOD3) and the originals ori.bin and
ori_tcm.bin."""
import hashlib, random, struct, zlib

rnd = random.Random(7)
ORI = bytes(rnd.randrange(256) for _ in range(256))
ORI_TCM = bytes(rnd.randrange(256) for _ in range(128))

def desc(text):
    t = text.encode()
    return bytes([len(t)]) + t + bytes(31 - len(t))

def data(ori, cal, dbdiff_last=0, protocol=42):
    d = bytes.fromhex('0011223344556677') + b'CUST01'.ljust(8, b'\0')
    d += bytes([1, 0x1A, 5, 0]) + struct.pack('>HHHHI', 0x0100, 0x0102, 0x0101, protocol, len(ori))
    d += hashlib.md5(ori[0:64]).digest() + bytes(7) + bytes([dbdiff_last]) + struct.pack('>II', 0, 0)
    for t in ('EDC17C46', '0281018000', '1037510000', cal, 'WVWZZZ1KZAW000001', '', ''):
        d += desc(t)
    return d + bytes([1]) + struct.pack('>II', 0, 64) + bytes([1]) + struct.pack('>II', 64, len(ori) - 64)

def mod(ori, name, changes):
    m = bytearray(ori)
    for at, value in changes:
        m[at] = value
    return desc(name) + bytes(m)

def packed(payload, keep=0):
    return payload[:keep] + struct.pack('>I', len(payload) - keep) + zlib.compress(payload[keep:])

def container(sections, compressed=0):
    head = b'UNIQ' + bytes(8) + struct.pack('>HH', len(sections), compressed)
    body = b''
    for sid, payload in sections:
        head += bytes([sid, 0, 0, 0]) + struct.pack('>II', len(payload), zlib.crc32(payload)) + bytes(4)
        body += payload
    return head + body

mod1 = mod(ORI, 'stage1.bin', [(100, 0x55), (101, 0x66)])
mod1_tcm = mod(ORI_TCM, 'shift.bin', [(90, 0x11)])
md5_ecm = hashlib.md5(mod1[32:][0:64]).digest()
md5_tcm = hashlib.md5(mod1_tcm[32:][0:64]).digest()
associate = bytes([0x80, 1, 0x20, 40]) + md5_ecm + md5_tcm + bytes(34 * 4)
open('backup.bin', 'wb').write(container([
    (0, data(ORI, 'CAL123')), (1, ORI), (2, bytes([0])), (6, associate),
    (16, data(ORI_TCM, 'TCM456')), (17, ORI_TCM), (18, bytes([0])),
    (0x20, mod1), (0x28, mod1_tcm)]))
open('modify.bin', 'wb').write(container([
    (0, data(ORI, 'CAL123', dbdiff_last=1)), (1, b''), (2, bytes([1])), (0x30, b'DB stage 1')]))
open('diff.bin', 'wb').write(container([
    (0, data(ORI, 'CAL123', dbdiff_last=1)), (1, b''), (2, bytes([1])),
    (0x41, desc('tune.bin') + struct.pack('>II', 1, 120) + bytes([0x44]))]))
open('compressed.bin', 'wb').write(container([
    (0, packed(data(ORI, 'CAL789'))), (1, packed(ORI)), (2, packed(bytes([0]))),
    (0x22, packed(mod(ORI, 'stage3.bin', [(150, 0x33)]), 32))], 1))
open('ori.bin', 'wb').write(ORI)
open('ori_tcm.bin', 'wb').write(ORI_TCM)
