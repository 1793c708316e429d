#!/usr/bin/env python3
"""Remakes the game's static tables: Model/<I<Name>s>.json -> Model/<I<Name>s>.bytes.

Each .bytes file is the protobuf container I<Name>s {repeated I<Name> list = 1} that ProtoItemManager loads.
The field numbers and types are read from the game's own table classes ([ProtoMember] in src/**/*.cs), so a
row in the JSON is written under the names the classes use. Required fields missing from a row are written
with their empty value ("" / 0 / false), as the game's exporter did. A long written with a decimal point
(1.5) is a lockstep fixed-point value and is stored times 65536; a whole number is stored as it is.
Ids and shortIds must be unique over all tables (ProtoItemManager looks rows up in one map).
Usage: python3 src/StreamingAssets/make.py   (from anywhere; rewrites every table)
"""
import glob, json, os, re, struct

HERE = os.path.dirname(os.path.abspath(__file__))
SRC = os.path.dirname(HERE)
MEMBER = re.compile(r'ProtoMember\((\d+)([^\]]*)\)\]\s*(?:\[[^\]]*\]\s*)*public\s+([\w.:<>]+)\s+(\w+)')


def contracts():
    found = {}
    for path in glob.glob(os.path.join(SRC, '**', '*.cs'), recursive=True):
        if 'oldmodel' in path or not os.path.isfile(path):
            continue
        text = open(path, encoding='utf-8-sig').read()
        parts = re.split(r'ProtoContract\(\s*Name\s*=\s*@?"(\w+)"', text)
        for name, body in zip(parts[1::2], parts[2::2]):
            fields = {}
            for num, args, typ, prop in MEMBER.findall(body):
                m = re.search(r'Name\s*=\s*@?"(\w+)"', args)
                typ = re.sub(r'global::|System\.Collections\.Generic\.|[\w.]+\.(?=\w+>?$)', '', typ)
                fields[m.group(1) if m else prop] = (int(num), typ, 'IsRequired' in args and 'true' in args,
                                                     'FixedSize' in args)
            found.setdefault(name, fields)
    return found


def varint(n):
    n &= (1 << 64) - 1
    out = bytearray()
    while True:
        b = n & 0x7f
        n >>= 7
        if n:
            out.append(b | 0x80)
        else:
            out.append(b)
            return bytes(out)


def scalar(num, typ, fixed, value, types):
    if typ == 'string':
        data = str(value).encode('utf-8')
        return varint(num << 3 | 2) + varint(len(data)) + data
    if typ == 'float' or fixed:
        return varint(num << 3 | 5) + struct.pack('<f', float(value))
    if typ == 'bool':
        return varint(num << 3) + varint(1 if value else 0)
    if typ in ('int', 'long'):
        if isinstance(value, float) and typ == 'long':
            value = round(value * 65536)
        if isinstance(value, float):
            raise SystemExit('%s: an int is written without a decimal point' % value)
        return varint(num << 3) + varint(value)
    data = message(typ, value, types)
    return varint(num << 3 | 2) + varint(len(data)) + data


def message(name, row, types):
    fields = types[name]
    unknown = set(row) - set(fields)
    if unknown:
        raise SystemExit('%s has no field %s (row %s)' % (name, ', '.join(sorted(unknown)), row.get('id')))
    out = bytearray()
    for key, (num, typ, required, fixed) in sorted(fields.items(), key=lambda f: f[1][0]):
        if typ.startswith('List<'):
            for item in row.get(key, []):
                out += scalar(num, typ[5:-1], fixed, item, types)
        elif key in row:
            out += scalar(num, typ, fixed, row[key], types)
        elif required:
            out += scalar(num, typ, fixed, '' if typ == 'string' else False if typ == 'bool' else 0, types)
    return bytes(out)


if __name__ == '__main__':
    types = contracts()
    seen = {}
    for path in sorted(glob.glob(os.path.join(HERE, 'Model', '*.json'))):
        container = os.path.splitext(os.path.basename(path))[0]
        rows = json.load(open(path, encoding='utf-8'))
        for row in rows:  # ProtoItemManager keeps every row of every table in one map by id and by shortId
            for key in (row['id'], row['shortId']):
                if key in seen:
                    raise SystemExit('%s: %r is also in %s' % (container, key, seen[key]))
                seen[key] = container
        data = message(container, {'list': rows}, types)
        open(path[:-5] + '.bytes', 'wb').write(data)
        print('%s: %d rows, %d bytes' % (container, len(rows), len(data)))
