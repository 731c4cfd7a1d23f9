#!/usr/bin/env python3
"""Writes Assets/StreamingAssets/<Name>.bytes from every sheet Assets/Tables/<Name>.tsv.

A sheet is tab-separated UTF-8: the first line names the columns as "Name:type", then one row per
line in the order the table's LoadSync reads the fields. Types: int (int32), long (int64),
short (int16), float (float32), bool (1 byte; 1/0/true/false), str (int16 byte length + UTF-8;
enum columns hold the member name). All little-endian, as DSFile reads them.
A .bytes file is: int32 column-blob length (0, no blob), int32 row count, the rows field by field.
"""
import os
import struct
import sys

HERE = os.path.dirname(os.path.abspath(__file__))
OUT = os.path.join(os.path.dirname(HERE), "StreamingAssets")


def pack(kind, text):
    if kind == "int":
        return struct.pack("<i", int(text))
    if kind == "long":
        return struct.pack("<q", int(text))
    if kind == "short":
        return struct.pack("<h", int(text))
    if kind == "float":
        return struct.pack("<f", float(text))
    if kind == "bool":
        return b"\x01" if text.strip().lower() in ("1", "true") else b"\x00"
    if kind == "str":
        raw = text.encode("utf-8")
        return struct.pack("<h", len(raw)) + raw
    raise ValueError("unknown column type " + kind)


def build(path):
    with open(path, encoding="utf-8") as f:
        lines = [l.rstrip("\r\n") for l in f if l.strip("\r\n")]
    kinds = [col.rsplit(":", 1)[1] for col in lines[0].split("\t")]
    body = bytearray()
    for n, line in enumerate(lines[1:], 2):
        cells = line.split("\t")
        if len(cells) != len(kinds):
            sys.exit("%s:%d: %d cells, %d columns" % (path, n, len(cells), len(kinds)))
        for kind, cell in zip(kinds, cells):
            body += pack(kind, cell)
    return struct.pack("<ii", 0, len(lines) - 1) + bytes(body), len(lines) - 1


def main():
    os.makedirs(OUT, exist_ok=True)
    for name in sorted(os.listdir(HERE)):
        if name.endswith(".tsv"):
            data, rows = build(os.path.join(HERE, name))
            with open(os.path.join(OUT, name[:-4] + ".bytes"), "wb") as f:
                f.write(data)
            print("%-16s %3d rows" % (name[:-4], rows))


if __name__ == "__main__":
    main()
