#!/usr/bin/env python3
"""Packs tables.txt into LOCTo, the raw deflate resource that EmbeddedData.ResourceTables.Load reads."""
import os, struct, zlib

here = os.path.dirname(os.path.abspath(__file__))
tables = {"int": {}, "long": {}, "float": {}, "double": {}}
for line in open(os.path.join(here, "tables.txt")):
    parts = line.split()
    if parts and not line.startswith("#"):
        tables[parts[0]][int(parts[1])] = parts[2]

def table(kind, count_key, fmt, convert, value_key=None):
    values = tables[kind]
    count = max(values) + 1 if values else 0
    data = struct.pack("<i", count ^ count_key)
    for i in reversed(range(count)):  # Load fills each table from its last index to its first
        v = convert(values.get(i, "0"))
        data += struct.pack(fmt, v ^ value_key if value_key is not None else v)
    return data

raw = (table("int", 777938219, "<i", int, 1517084053) + table("long", 189459705, "<q", int, 18002070)
       + table("float", 188779665, "<f", float) + table("double", 1847213986, "<d", float))
packer = zlib.compressobj(9, zlib.DEFLATED, -15)
open(os.path.join(here, "LOCTo"), "wb").write(packer.compress(raw) + packer.flush())
