#!/usr/bin/env python3
"""Writes the game's placeholder content under ../Content (standard library only).

- Textures: one single-colour PNG per name in placeholders.txt (see its header).
- Sounds and songs: a silent .wav for every .wav that ../Content/Content.mgcb builds
  (SongProcessor entries: 1 s, 44.1 kHz stereo; others: 0.1 s, 44.1 kHz mono).
Usage: make_placeholders.py [--list]   (--list prints "Type<TAB>name" for every asset instead)
"""
import os, re, struct, sys, zlib

HERE = os.path.dirname(os.path.abspath(__file__))
CONTENT = os.path.join(HERE, "..", "Content")


def expand(s):
    m = re.search(r"\{([^{}]*)\}", s)
    if not m:
        return [s]
    return [r for part in m.group(1).split(",") for r in expand(s[:m.start()] + part + s[m.end():])]


def textures():
    for line in open(os.path.join(HERE, "placeholders.txt")):
        line = line.split("#", 1)[0].split()
        if not line:
            continue
        w, h = map(int, line[0].split("x"))
        col = line[1]
        for spec in line[2:]:
            for name in expand(spec):
                yield name, w, h, col.rstrip("+"), col.endswith("+")


def png(w, h, hexcol, border):
    rgba = bytes.fromhex(hexcol.ljust(8, "f"))
    dark = bytes(int(c * 0.6) for c in rgba[:3]) + rgba[3:]
    frame = h if w % h == 0 else w      # square frames for strips, else the whole image
    edge = (b"\0" + dark * w) if border else None
    inner = bytearray(rgba * w)
    if border:
        for x in range(0, w, frame):
            inner[4 * x:4 * x + 4] = dark
            inner[4 * (x + frame - 1):4 * (x + frame)] = dark
    inner = b"\0" + bytes(inner)
    raw = b"".join(edge if border and y in (0, h - 1) else inner for y in range(h))

    def chunk(t, d):
        return struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw, 9)) + chunk(b"IEND", b""))


def wav(seconds, channels, rate=44100):
    data = b"\0" * (int(rate * seconds) * channels * 2)
    return (b"RIFF" + struct.pack("<I", 36 + len(data)) + b"WAVEfmt "
            + struct.pack("<IHHIIHH", 16, 1, channels, rate, rate * channels * 2, channels * 2, 16)
            + b"data" + struct.pack("<I", len(data)) + data)


def mgcb_entries():
    """(source path, processor) for each /build in Content.mgcb."""
    proc = None
    for line in open(os.path.join(CONTENT, "Content.mgcb")):
        line = line.strip()
        if line.startswith("/processor:"):
            proc = line.split(":", 1)[1]
        elif line.startswith("/build:"):
            yield line.split(":", 1)[1], proc


def write(rel, data):
    path = os.path.join(CONTENT, rel)
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, "wb") as f:
        f.write(data)


def main():
    kinds = {"FontDescriptionProcessor": "SpriteFont", "SoundEffectProcessor": "SoundEffect",
             "SongProcessor": "Song"}
    if sys.argv[1:] == ["--list"]:
        for src, proc in mgcb_entries():
            print(kinds[proc] + "\t" + os.path.splitext(src)[0])
        for name, *_ in textures():
            print("Texture2D\t" + name)
        return
    n = 0
    for name, w, h, col, border in textures():
        write(name + ".png", png(w, h, col, border))
        n += 1
    for src, proc in mgcb_entries():
        if src.endswith(".wav"):
            write(src, wav(1.0, 2) if proc == "SongProcessor" else wav(0.1, 1))
            n += 1
    print("wrote", n, "files under", os.path.normpath(CONTENT))


if __name__ == "__main__":
    main()
